/*
 * Fires raycast shots at a target and reports to the owning character through weponCall with
 * action codes. Code 0 is sent when the shot count reaches the clip size, 1 when a target first
 * comes within range, 5 when the target is killed or inactive, and 6 when a non-Rat target first
 * comes closer than 2.5. InitWepon must run first to find the gun tip, flash and audio and to set
 * range, clip size and damage. changeTarget then points the gun and clears the per-target flags,
 * updateInWepon takes the current target distance, and Attack fires one shot.
 */
using UnityEngine;

public class WeponData
{
    public float damage;
    public int whoIsUsing;
    public int clipSize;
    public int typeOfWepon;
    public GameObject gunObj;
}

public class Wepon : MonoBehaviour
{

    public delegate int WeponCall(int value);
    public event WeponCall weponCall;
    public LineRenderer lineRender;
    /// <summary>
    /// Raycasts hit every layer except 2, 15 and 17; layer 2 is Unity's built-in Ignore Raycast
    /// layer.
    /// </summary>
    int layerMask = ~(1 << 2 | 1 << 15 | 1 << 17);
    Transform gunTip;
    GameObject gunFlash;
    GameObject targetObj;
    GameObject sraightLook;
    float gunDamage;
    float _attackTime;
    float weaponRange;
    int animStautus;
    int enemyInRange;
    int closeRange;
    int clipSize;
    int shootCount;
    int targetKilled;
    int userType;
    int weponType;
    AudioSource gunAudio;
    public WeponData data;
    


    /// <summary>
    /// Once set, targetKilled blocks further shots and range reports until changeTarget clears it.
    /// </summary>
    void checkTargetKilled()
    {
        targetKilled = 1;
        connectToChar(5);
    }

    void connectToChar(int action)
    {
       if(weponCall != null)
        {
            weponCall(action);
        }
    }


    Vector3 getTargetPoint()
    {
        // Aims half a unit above the target's position, falling back to sraightLook when there is
        // no target.
        Vector3 finalTarget = new Vector3(sraightLook.transform.position.x, sraightLook.transform.position.y + 0.5f, sraightLook.transform.position.z);
        if (targetObj != null)
        {
            finalTarget = new Vector3(targetObj.transform.position.x, targetObj.transform.position.y + 0.5f, targetObj.transform.position.z);
        }


        return finalTarget;
    }


    void ShotEffect(int isFromShot)
    {
        if (targetObj != null && targetKilled != 1)
        {
            if (targetObj.activeSelf)
            {
                // updateInWepon reads this time to hide the tracer line shortly after the shot.
                _attackTime = Time.time;
                shootCount++;
                // With clipSize 4, the fourth shot with option 0 raises action 0 and resets the
                // count; shots with a nonzero option still count up but never reset it here.
                if (shootCount >= clipSize && isFromShot == 0)
                {
                    connectToChar(0);
                    shootCount = 0;
                }
                lineRender.SetPosition(0, gunTip.position);
                RaycastHit shootHit;
                Vector3 targetPos = getTargetPoint() - gunTip.position;
                // Perform the raycast against gameobjects on the shootable layer and if it hits something...
                if (Physics.Raycast(gunTip.position, targetPos, out shootHit, weaponRange, layerMask))
                {
                    if (isFromShot == 0)
                    {
                        // Set the second position of the line renderer to the point the raycast hit.
                        lineRender.SetPosition(1, shootHit.point);
                    }

                    // Damage applies on the first and second shot of each count cycle, or on any
                    // shot while closeRange is 1. Example: at 3 damage per hit, a target starting
                    // at 50 health needs 17 damaging hits.
                    if (shootCount == 1 || shootCount == 2 || closeRange == 1)// make sure only 2 or 3 au times can kill a player
                    {// Try and get the Health component of the gameobject that was hit.
                        // Looking on the root lets a hit on any child collider damage the whole
                        // character.
                        Health EnDhealth = shootHit.collider.transform.root.GetComponent<Health>();
                        // If the Health component exist...
                        if (EnDhealth != null)
                        {
                            // ... the enemy should take damage.
                            if (EnDhealth.Damage(gunDamage, -shootHit.normal,0,true) <= 0)
                            {
                                checkTargetKilled();
                            }
                        }
                    }
                }
                // If the raycast didn't hit anything on the shootable layer...
                else if (isFromShot == 0)
                {
                    // ... set the second position of the line renderer to the fullest extent of the gun's range.
                    lineRender.SetPosition(1, gunTip.position + targetPos.normalized * weaponRange);
                }

                // Sound, tracer and flash play only for option 0 shots at a target that is still
                // alive.
                if (targetKilled != 1 && isFromShot == 0)
                {
                    gunAudio.Play();
                    lineRender.enabled = true;
                    // Switching the flash off first re-enables it even when it is still active
                    // from the previous shot.
                    gunFlash.SetActive(false);
                    gunFlash.SetActive(true);
                }
            }
            else
            {
                // A target that has been deactivated is treated as killed.
                checkTargetKilled();
            }
        }
    }

    void checkRangenNStart(float dist)
    {
        // Action 6 is sent only once, since animStautus stays 1 until initGunObj sets it back to
        // 0.
        if (dist < 2.5f && animStautus == 0 && gameObject.activeSelf && targetObj != null && !targetObj.CompareTag("Rat"))
        {
            connectToChar(6);
            animStautus = 1;
        }
        // Distances under 5 set closeRange, which lets every hit deal damage regardless of the
        // shot count.
        if(dist < 5)
        {
            closeRange = 1;
        }

        // Action 1 is sent once a target, when it first comes within range; changeTarget clears
        // enemyInRange.
        if(targetKilled != 1 && dist <= weaponRange && enemyInRange == 0 && targetObj!= null && targetObj.activeSelf)
        {
            enemyInRange = 1;
            connectToChar(1);
        }
    }

    public void Attack(int option)
    {
        ShotEffect(option);
    }


    public void updateInWepon(float distance)
    {
        checkRangenNStart(distance);
        if (lineRender != null)
        {
            if (gunTip != null)
            {
                lineRender.SetPosition(0, gunTip.position);
            }

            // The tracer stays visible for 0.07 seconds after the last shot.
            if (Time.time - _attackTime > 0.07f)
            {
                lineRender.enabled = false;
            }
            
        }
    }

    public void changeTarget(GameObject targetObject)
    {
        sraightLook = targetObject;
        targetObj = targetObject;
        // A new target starts with closeRange set, so hits on it deal damage from the first shot
        // regardless of the count cycle.
        closeRange = 1;
        targetKilled = 0;
        enemyInRange = 0;
    }

    void initGunObj(GameObject gun)
    {
        // The result includes the gun itself; if several objects share a tag, the last one found
        // is kept.
        Transform[] gunComponents = gun.GetComponentsInChildren<Transform>();
        foreach (Transform gunCom in gunComponents)
        {
            if (gunCom.CompareTag("Weapon"))
            {
                gunTip = gunCom;
            }

            if (gunCom.CompareTag("GunFlash"))
            {
                gunFlash = gunCom.gameObject;
            }
        }


        gunAudio = gun.GetComponentInChildren<AudioSource>();

        animStautus = 0;
        enemyInRange = 0;
        weaponRange = 130;
        clipSize = 4;
        gunDamage = 3f;
    }

    /// <summary>
    /// Only gunObj is read from the passed data; damage, clip size and range come from the fixed
    /// values in initGunObj.
    /// </summary>
    public void InitWepon(WeponData data)
    {
        initGunObj(data.gunObj);
    }
}
