/*
 * A shotgun pellet that gets a small random pitch and yaw spread on Start, is pushed forward once,
 * and is destroyed after eight seconds. When it enters a trigger while isEnemyInRange is set, it
 * picks the damage component that matches the hit object's tag, mostly looked up on the hit
 * transform's root. It deals shotGunDamage with gunCaliber to that component. When the returned
 * value is zero or below, it reports a kill through the SquadEvent on parentSquad, so parentSquad
 * must be assigned.
 */
using UnityEngine;

public class ShotGunBulletScript : MonoBehaviour
{
    [HideInInspector]
    public int range;
    [HideInInspector]
    public Rigidbody rb;
    [HideInInspector]
    public bool isEnemyInRange;
    public GameObject parentSquad;
    public float shotGunDamage = 5f;
    [HideInInspector]
    public int rotXVar = 1, rotYVar = 1, rotZVar = 1;
    /// <summary>
    /// Passed as the caliber to each Damage call except the rat branch, which passes its own
    /// values.
    /// </summary>
    int gunCaliber = 11;

    // Start is called before the first frame update
    void Start()
    {
        // The int overload excludes its maximum, so rotXVar = 1 gives an angle of -1 or 0 degrees.
        float rotXAngle = UnityEngine.Random.Range(-rotXVar, rotXVar);
        float rotYAngle = UnityEngine.Random.Range(-rotYVar, rotYVar);
        // Random.Range(0, 0) returns 0, so the pellet never rolls.
        float rotZAngle = UnityEngine.Random.Range(0, 0);

        transform.Rotate(rotXAngle, rotYAngle, rotZAngle);

        // The body is looked up here, replacing any value set beforehand, and the force is applied
        // only this once.
        rb = transform.GetComponent<Rigidbody>();
        rb.AddForce(transform.forward * 2000);

        // The pellet is removed after eight seconds whether or not it hits anything.
        Destroy(gameObject, 8f);
    }

    /// <summary>
    /// Fallback lookup that searches the root object and all its children for an EnemyEvent.
    /// </summary>
    EnemyEvent checkWhenStillParentCtrls(GameObject rootObj)
    {
        EnemyEvent enemyCtrl = rootObj.GetComponentInChildren<EnemyEvent>();
        return enemyCtrl;
    }

    void OnTriggerEnter(Collider other)
    {
        if (isEnemyInRange)
        {
            // EnemyEvent is sought in this order: first on the root, then on the collider's own
            // object, then anywhere under the root.
            if (other.gameObject.tag == "EnemyObj" || other.gameObject.tag == "Heavy")
            {
                EnemyEvent enemyCtrl = other.transform.root.GetComponent<EnemyEvent>();
                if(enemyCtrl != null) {
                    //@@ caliber setup and damage num
                    if (enemyCtrl.Damage(shotGunDamage, Vector3.zero, gunCaliber, transform.position) <= 0) {
                        SquadEvent squadEvent = parentSquad.GetComponent<SquadEvent>();
                        squadEvent.ShotGunKillCount();
                    }
                } else {
                    enemyCtrl = other.gameObject.GetComponent<EnemyEvent>();

                    if(enemyCtrl == null) {
                        // Reached only when neither the root nor the hit object itself carries an
                        // EnemyEvent.
                        enemyCtrl = checkWhenStillParentCtrls(other.transform.root.gameObject);
                    }

                    //@@ caliber setup and damage num
                    if (enemyCtrl != null && enemyCtrl.Damage(shotGunDamage, Vector3.zero, gunCaliber, other.transform.position) <= 0)
                    {
                        SquadEvent squadEvent = parentSquad.GetComponent<SquadEvent>();
                        squadEvent.ShotGunKillCount();
                    } else {
                        // This branch also runs when an EnemyEvent was found and damaged but its
                        // returned value stayed above zero. In that case a ZEnEvent on the root
                        // takes a second hit from the same pellet.
                        ZEnEvent enemyZEnControl = other.transform.root.GetComponent<ZEnEvent>();
                        //@@ caliber setup and damage num
                        if (enemyZEnControl != null && enemyZEnControl.Damage(shotGunDamage, Vector3.zero, gunCaliber, other.transform.position) <= 0) {
                            SquadEvent squadEvent = parentSquad.GetComponent<SquadEvent>();
                            squadEvent.ShotGunKillCount();
                        }
                    }
                }
            } else if (other.gameObject.tag == "TankBlocker" || other.gameObject.tag == "BarbWire") {
                //nothing to do with bullet GET OUT
            } else if (other.gameObject.tag == "MudGolem") {
                // Mud golem hits deal damage, but a result of zero or below is not reported as a
                // kill here.
                MudGolem mudGolemCtrl = other.transform.root.GetComponent<MudGolem>();
                //@@ caliber setup and damage num
                if (mudGolemCtrl != null && mudGolemCtrl.Damage(shotGunDamage, 0, transform.position, gunCaliber) <= 0) {
                    
                }
            } else if (other.gameObject.tag == "LeechObj") {
                // Destroy takes effect at the end of the frame, so the rest of this branch still
                // runs and transform.position is still valid.
                if(gameObject) {
                    Destroy(gameObject);
                }
                MudGolem mudGolemCtrl = other.transform.root.GetComponent<MudGolem>();
                //@@ caliber setup and damage num
                if (mudGolemCtrl != null && mudGolemCtrl.Damage(shotGunDamage, 0, transform.position, gunCaliber) <= 0) {
                    SquadEvent squadEvent = parentSquad.GetComponent<SquadEvent>();
                    squadEvent.ShotGunKillCount();
                }
            } else if (other.gameObject.tag == "Bose") {
                VehicleEvent vehicleCtrl = other.transform.root.GetComponent<VehicleEvent>();
                //@@ caliber setup and damage num
                if (vehicleCtrl != null && vehicleCtrl.Damage(shotGunDamage, transform.position, gunCaliber) <= 0) {
                    SquadEvent squadEvent = parentSquad.GetComponent<SquadEvent>();
                    squadEvent.ShotGunKillCount();
                }
            } else if (other.gameObject.tag == "Rat") {
                RatEvents ratCtrl = other.transform.root.GetComponent<RatEvents>();
                // Passes fixed arguments 1 and 9 rather than gunCaliber, and does not report a
                // kill.
                if (ratCtrl != null && ratCtrl.Damage(shotGunDamage, 1, Vector3.zero, 9) <= 0) {
                    
                }
            } else if (other.gameObject.tag == "WingedHorror") {
                // Like the leech, golem-type bosses and star branch, the pellet is removed on
                // contact. The other branches leave it flying until its timed destroy.
                if(gameObject) {
                    Destroy(gameObject);
                }
                WingedHorrorController wingedHorrorCtrl = other.transform.root.GetComponent<WingedHorrorController>();
                //@@ caliber setup and damage num
                if (wingedHorrorCtrl != null && wingedHorrorCtrl.Damage(shotGunDamage, 0, transform.position, gunCaliber) <= 0) {
                    SquadEvent squadEvent = parentSquad.GetComponent<SquadEvent>();
                    squadEvent.ShotGunKillCount();
                }
            } else if (other.gameObject.tag == "ElderGod") {
                if(gameObject) {
                    Destroy(gameObject);
                }
                ElderGodController eldergodCtrl = other.transform.root.GetComponent<ElderGodController>();
                //@@ caliber setup and damage num
                if (eldergodCtrl != null && eldergodCtrl.Damage(shotGunDamage, 0, transform.position, gunCaliber) <= 0) {
                    SquadEvent squadEvent = parentSquad.GetComponent<SquadEvent>();
                    squadEvent.ShotGunKillCount();
                }
            } else if(other.gameObject.tag == "StarVamire") {
                if(gameObject) {
                    Destroy(gameObject);
                }
                StarVampireController starCtrl = other.transform.root.GetComponent<StarVampireController>();
                //@@ caliber setup and damage num
                if (starCtrl != null && starCtrl.Damage(shotGunDamage, 0, transform.position, gunCaliber) <= 0) {
                    SquadEvent squadEvent = parentSquad.GetComponent<SquadEvent>();
                    squadEvent.ShotGunKillCount();
                }
            }
        }
    }
}
