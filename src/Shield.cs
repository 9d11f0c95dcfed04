/*
 * Absorbs hits and disables its collider once its 20 hit power is spent, so three hits of 8 leave
 * 12, 4, then -4; reduse false restores both.
 */
using UnityEngine;

public class Shield : MonoBehaviour {
    float hitPower = 20;
    void setCollider ( bool value)
    {
        Collider collider = gameObject.GetComponent<Collider>() as Collider;
        collider.enabled = value;
    }
    public void setHitWithDamage (float damage,bool reduse)
    {
        if (reduse)
        {
            
            hitPower -= damage;
            if (hitPower <= 0)
            {
                setCollider(false);
            }
        }
        else
        {
            hitPower = 20;
            setCollider(true);
        }
       
     
    }

}
