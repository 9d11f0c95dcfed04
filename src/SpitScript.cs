/*
 * Turns a projectile to face a target point every frame. When it enters a floor, squad, player,
 * hand or close-combat trigger, it stops, spawns a particle effect near floor height and
 * deactivates itself. Every accepted tag leads to the same effect. The only difference is that,
 * when the projectile targets the player or has already fired an effect, the effect is shifted
 * back 1 unit along z.
 */
using UnityEngine;

public class SpitScript : MonoBehaviour
{
    public Vector3 target;
    public GameObject particleEffects; //Prefabs of a particle we need to add when bullet hits player or surface.
    public bool isTargetingPlayer;
    private bool once = false;

    private float grenadeDamage = 10.0f;

    void Update()
    {
        // LookAt only rotates the object; nothing in this script moves it.
        this.transform.LookAt(target);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "FloorGround" || other.tag == "Squad" || other.tag == "Player" || other.tag == "PHand")
        {
            CreateAcidEffect();
        }
        else if (other.tag == "BayonetCQCStart")
        {
            CreateAcidEffect();
        }
        else if (other.tag == "cqc")
        {
            CreateAcidEffect();
        }
    }

    void CreateAcidEffect()
    {
        // Velocity is zeroed first so the projectile does not keep drifting before it is
        // deactivated.
        GetComponent<Rigidbody>().velocity = Vector3.zero;
        // This branch needs both a non-player target and no earlier effect; any other case falls
        // to the branch with the z offset.
        if (!isTargetingPlayer && !once)
        {
            GameObject hitEffect = (GameObject)Instantiate(particleEffects, transform.position, Quaternion.identity);
            // Only the height is fixed at 0.938; x and z follow the hit point, so the effect sits
            // on the ground under the impact.
            hitEffect.transform.position = new Vector3(transform.position.x, 0.938f, transform.position.z);
            hitEffect.transform.rotation = Quaternion.Euler(new Vector3(-90, 0, 0));
            // The effect removes itself after 2 seconds, independent of this projectile.
            Destroy(hitEffect, 2.0f);
            once = true;
            this.gameObject.SetActive(false);
        }
        else
        {
            GameObject hitEffect = (GameObject)Instantiate(particleEffects, transform.position, Quaternion.identity );
            hitEffect.transform.position = new Vector3(transform.position.x, 0.938f, transform.position.z-1.0f);
            hitEffect.transform.rotation = Quaternion.Euler(new Vector3(-90, 0, 0));
            Destroy(hitEffect, 2.0f);
            once = true;
            this.gameObject.SetActive(false);
        }
    }
    GameObject findPlayer(GameObject charRoot)
    {
        Transform[] ts = charRoot.GetComponentsInChildren<Transform>();

        foreach (Transform t in ts)
        {
            if (t.gameObject.name == "Player")
            {
                return t.gameObject;
            }
        }
        return null;
    }
}
