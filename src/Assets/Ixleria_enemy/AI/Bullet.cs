/*
 * Sets up a grenade object and launches it as a ballistic projectile. The constructor copies the
 * damage and radius values onto the grenade's Grenade component, picks an aim point near the
 * target, and places the grenade at the spawn transform's position and rotation. It then gets a
 * launch velocity from GrenadeVel, and deactivates the grenade if any velocity component is NaN.
 */
using UnityEngine;

namespace Assets.Ixleria_enemy.AI
{
    public class Bullet
    {
        public Bullet(Vector3 myTarget, float shootAngle, Transform dummyGrenade, GameObject grenade,int onTarget,float innerdamage ,float outerDamage ,float radius)
        {

            grenade.name = "Ixleria";
            Grenade gr = grenade.GetComponent<Grenade>();
            gr.grenadeDamage = innerdamage;
            gr.grenadeOuterDamage = outerDamage;
            gr.radiusValue = radius;

            float randomOffset=0.1f;
            float xRandom = Random.Range(myTarget.x - randomOffset, myTarget.x + randomOffset);
            // The random offset spans ±0.1 on x, but on y it only reaches up to 0.1 below the
            // target.
            float yRandom = Random.Range(myTarget.y - randomOffset, myTarget.y);
            float zRandom = Random.Range(myTarget.z + 0.25f, myTarget.z + 0.75f);
            zRandom = myTarget.z;
            Vector3 randomise = new Vector3(xRandom, yRandom, zRandom);
            // When onTarget is 1, the random offset is discarded and the grenade aims exactly at
            // the target.
            if(onTarget == 1)
            {
                randomise = myTarget;
                
            }
           
            grenade.transform.position = dummyGrenade.position;
            grenade.transform.eulerAngles = new Vector3(dummyGrenade.eulerAngles.x, dummyGrenade.eulerAngles.y, dummyGrenade.eulerAngles.z);
            Vector3 velocity = GrenadeVel(randomise, shootAngle, dummyGrenade);
            // A NaN velocity comes from a negative value inside the square root, for example a
            // target too high to reach at this angle.
            if (!float.IsNaN(velocity.x) && !float.IsNaN(velocity.y) && !float.IsNaN(velocity.z))
            {
                grenade.GetComponent<Rigidbody>().velocity = velocity;

            }
            else
            {
                grenade.SetActive(false);
            }
        }

        Vector3 GrenadeVel(Vector3 target, float angle,Transform gunTp)
        {
            Vector3 direction = target - gunTp.position;
            float h = direction.y;
            direction.y = 0;
            float distance = direction.magnitude;
            float tangent = angle * Mathf.Deg2Rad;
            // This tilts the flat direction up by the launch angle, so that at 45° the vertical
            // part equals the horizontal distance.
            direction.y = distance * Mathf.Tan(tangent);
            // This adjusts the level-ground range for the height difference h.
            distance += h / Mathf.Tan(tangent);

            //calc velocity
            float velocity = Mathf.Sqrt(distance * Physics.gravity.magnitude / Mathf.Sin(2 * tangent));
            // For example, at 45° with a flat distance of 10 and h = 0, the speed is sqrt(10 ×
            // 9.81 / 1), about 9.9.
            return velocity * direction.normalized;
        }


    }
}
