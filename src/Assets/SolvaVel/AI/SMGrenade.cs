/*
 * Throws a grenade for a squadmate. The constructor copies the damage and radius values onto the
 * grenade's Grenade component, puts the grenade at dummyGrenade's position and rotation, picks a
 * target point and sets the Rigidbody velocity from GrenadeVel. When AttackMyTarget is 0, the
 * target is jittered around myTarget. Otherwise it is taken as given with its z clamped, and only
 * this second path passes the target to the Grenade component.
 */
using UnityEngine;
namespace Assets.SolvaVel.AI
{
    public class SMGrenade
    {
        /// <summary>
        /// All the work happens here and the instance keeps no fields, so constructing one is what
        /// throws. The grenade must carry Grenade and Rigidbody components, and shootAngle is in
        /// degrees.
        /// </summary>
        public SMGrenade(Vector3 myTarget, float shootAngle, Transform dummyGrenade, GameObject grenade, int onTarget, float innerdamage,float outerDamage,float radius)
        {
            Grenade grenadeScript = grenade.GetComponent<Grenade>();
            grenadeScript.grenadeDamage= innerdamage;
            grenadeScript.grenadeOuterDamage = outerDamage;
            grenadeScript.radiusValue = radius;
            grenade.name = "Robin";
            
            // With AttackMyTarget at 0 the throw aims a little past the target: in the first fight
            // a z under 3 becomes 3 and one past 15 becomes 10; after it one past 15 becomes 15.
            if (PlayerPrefs.GetInt("AttackMyTarget") == 0)
            {
                float randomOfset = 0.1f;
                // Random.Range on floats includes both ends. So x lands within 0.1 either side, y
                // up to 0.1 below, and z 1.25 to 1.75 past the target: a target z of 8 gives 9.25
                // to 10.75 before the clamps.
                float randomXPos = Random.Range(myTarget.x - randomOfset, myTarget.x + randomOfset);
                float randomYPos = Random.Range(myTarget.y - randomOfset, myTarget.y);
                float randomZPos = Random.Range(myTarget.z + 1.25f, myTarget.z + 1.75f);

                if (PlayerPrefs.GetInt("GamePlayTut") == 0)
                {
                    if (randomZPos > 15)
                    {
                        randomZPos = 10;
                    }
                    else if (randomZPos < 3)
                    {
                        randomZPos = 3;
                    }
                }
                else
                {
                    if (randomZPos > 15)
                    {
                        randomZPos = 15;
                    }
                }

                Vector3 targetVec3 = new Vector3(randomXPos, randomYPos, randomZPos);
                grenade.transform.position = dummyGrenade.position;
                grenade.transform.eulerAngles = new Vector3(dummyGrenade.eulerAngles.x, dummyGrenade.eulerAngles.y, dummyGrenade.eulerAngles.z);

                Vector3 projectileXZPos = GrenadeVel(targetVec3,shootAngle,dummyGrenade);
                grenade.GetComponent<Rigidbody>().velocity = projectileXZPos;
            }
            else
            {
                // Player-ordered throw: target z is clamped to 3..15, e.g. 20 becomes 15. The
                // velocity is then computed toward the clamped target.
                float randomYPos = 0;
                float xPos = myTarget.x;
                float yPos = myTarget.y;
                float zPos = myTarget.z;
                if (zPos > 15)
                {
                    zPos = 15;
                }
                else if (zPos < 3)
                {
                    zPos = 3;
                }
                Vector3 targetVec3 = new Vector3(xPos, yPos, zPos);
                grenade.transform.position = dummyGrenade.position;
                grenade.transform.eulerAngles = new Vector3(dummyGrenade.eulerAngles.x, dummyGrenade.eulerAngles.y, dummyGrenade.eulerAngles.z);
                grenadeScript.targetMyEnemyGrenade(targetVec3);
                Vector3 projectileXZPos = GrenadeVel(targetVec3, shootAngle, dummyGrenade);
                grenade.GetComponent<Rigidbody>().velocity = projectileXZPos;
            }

           
        }

        /// <summary>
        /// Flattens the offset to get the horizontal distance x and tilts the direction up by the
        /// angle. It then adds y / tan(angle) to x for the height difference and applies the
        /// level-ground range formula v = sqrt(x·g / sin 2θ).
        /// </summary>
        private Vector3 GrenadeVel(Vector3 target, float angle, Transform gunTp) {
            Vector3 direction = target - gunTp.position;
            float y = direction.y;
            //change in x-z
            direction.y = 0;
            float x = direction.magnitude;
            float angleInRadians = angle * Mathf.Deg2Rad;
            direction.y = x * Mathf.Tan(angleInRadians);
            // At 45° tan is 1, so a target 2 units above the dummy adds 2 to the distance used for
            // the speed.
            x += y / Mathf.Tan(angleInRadians);

            // calculate initial speed required to land the projectile on the target object
            float v = Mathf.Sqrt((x * Physics.gravity.magnitude) / Mathf.Sin(2 * angleInRadians));
            // direction.y was set before x was adjusted, so the normalized vector points at the
            // launch angle and v scales it to the velocity.
            return v * direction.normalized;
        }
   
    }

}
