using UnityEngine;

namespace Assets.SolvaVel.AI
{
    /// <summary>
    /// One squad member's fighting behaviour: it aims at the target SquadCtrl hands it, shoots it
    /// when the member's animation fires (SquadEvent.ShootNow comes back as squadstatus(1, option)),
    /// reloads after a clip, throws grenades, fights close in with bayonet or pistol and takes the
    /// player's orders. SquadEvent plays the animations; this class decides and deals the damage.
    /// </summary>
    public class SquadBehavior : ISquadAI
    {
        GameObject smObj;
        GameObject targetObj;
        GameObject cqcTarget;
        GameObject pistolTarget;
        /// <summary>
        /// The slot's enemy start point: the member looks and throws there while it has no target.
        /// </summary>
        GameObject sraightLook;
        Transform gunTip;
        AudioSource gunAudio;
        LineRenderer lineRender;
        SquadEvent eventScript;
        SquadWepon weponScript;

        int gunIndex;
        int clipSize;
        float accuracy;
        float weaponRange;
        float gunDamage;
        float[] itemValues;
        float[] pistolValues;
        int shootCount;
        int pistolShootCount;
        int killCount;
        int statusValue = 1;
        bool isShooting;
        bool isTargetLost;
        bool isPistolMode;
        float _attackTime;
        /// <summary>
        /// Raycasts skip layers 2, 15 and 17, as the other shooters' do.
        /// </summary>
        int layerMask = ~(1 << 2 | 1 << 15 | 1 << 17);
        /// <summary>
        /// The caliber passed with the squad's rifle hits.
        /// </summary>
        int gunCaliber = 10;

        /// <summary>
        /// shootValues is the twelve-value row SquadCtrl builds: clip, accuracy, range, damage,
        /// otherValues[4..9] (health first), ROF, reload speed. itemValues is the member's
        /// equipItemValues: 2 armour, 3 helmet, 4 mask, 5 grenade, 6 pistol, 7 bayonet.
        /// pistolValues: range, damage, clip, reload, ROF.
        /// </summary>
        public SquadBehavior(int gunIndex, GameObject gameObject, AudioSource gunAudio, LineRenderer laserLine, GameObject enemyStartPoint, Transform playerPoint, float[] shootValues, float[] itemValues, int smNo, int behaviorCount, float[] pistolValues)
        {
            smObj = gameObject;
            this.gunIndex = gunIndex;
            this.gunAudio = gunAudio;
            lineRender = laserLine;
            sraightLook = enemyStartPoint;
            this.itemValues = itemValues;
            this.pistolValues = pistolValues;
            clipSize = (int)shootValues[0];
            accuracy = shootValues[1];
            weaponRange = shootValues[2];
            gunDamage = shootValues[3];
            eventScript = smObj.GetComponent<SquadEvent>();
            weponScript = smObj.GetComponent<SquadWepon>();
            findGun();
            // The gun's reload speed is its reload time in seconds (shown as "2 SEC" for 2).
            eventScript.setSquadValues(gunIndex, shootValues[4], shootValues[11], gunAudio, itemValues[4], smNo, shootValues[10], shootValues[11], gunTip, clipSize, gunDamage, behaviorCount, itemValues[6], itemValues[7], pistolValues[4]);
        }

        /// <summary>
        /// The gun tip is the last child tagged "Weapon"; with none the member's own transform is
        /// used.
        /// </summary>
        void findGun()
        {
            gunTip = smObj.transform;
            foreach (Transform tr in smObj.GetComponentsInChildren<Transform>())
            {
                if (tr.CompareTag("Weapon"))
                {
                    gunTip = tr;
                }
            }
        }

        bool isLive(GameObject obj)
        {
            return obj != null && obj.activeSelf;
        }

        bool canFight()
        {
            return statusValue == 1 && smObj.activeSelf;
        }

        public GameObject SendMe()
        {
            return smObj;
        }

        /// <summary>
        /// Per frame: order countdown, aim angle, range check and the start of shooting once the
        /// target is within the gun's range.
        /// </summary>
        public void Attack()
        {
            if (!canFight())
            {
                return;
            }
            eventScript.checkForAnyOrder();
            GameObject aimObj = isPistolMode ? pistolTarget : targetObj;
            if (!isLive(aimObj))
            {
                aimObj = sraightLook;
            }
            eventScript.changeSmShootAngle(aimObj.transform, smObj.transform);
            if (isLive(targetObj) && !isPistolMode)
            {
                float distance = Vector3.Distance(targetObj.transform.position, smObj.transform.position);
                eventScript.isEnemyInRange = distance <= weaponRange;
                if (!isShooting && distance <= weaponRange)
                {
                    isShooting = true;
                    eventScript.squadAnimation(1);
                }
            }
            // The tracer stays visible for 0.07 s after the last shot.
            if (lineRender != null && Time.time - _attackTime > 0.07f)
            {
                lineRender.enabled = false;
            }
        }

        /// <summary>
        /// Per frame: a target that went inactive (killed by anyone) sends the member idle and asks
        /// the squad for a new one, once per target.
        /// </summary>
        public void checkEnemyActive()
        {
            if (!canFight())
            {
                return;
            }
            if (isPistolMode && !isLive(pistolTarget))
            {
                leavePistol();
            }
            if (targetObj != null && !targetObj.activeSelf && !isTargetLost)
            {
                isTargetLost = true;
                isShooting = false;
                eventScript.squadAnimation(5);
                eventScript.SquadNeedEnemy();
            }
        }

        /// <summary>
        /// status 0 ends the game: action 4 stops the member and reports its health and kills,
        /// action 100 freezes it. status 1 carries the member's own events by option: 0 and 1 a
        /// shot, 3 a check for a target, 5 the grenade leaving the hand, 6 the bayonet strike, 101
        /// a pistol shot, 200 the restart of shooting.
        /// </summary>
        public void squadstatus(int status, int action)
        {
            if (status == 0)
            {
                if (action == 4)
                {
                    statusValue = 0;
                    isShooting = false;
                    eventScript.squadAnimation(2);
                    eventScript.squadAnimation(5);
                    eventScript.UpdateSMDetails(killCount);
                }
                else if (action == 100)
                {
                    eventScript.squadAnimation(8);
                }
                return;
            }
            if (!canFight())
            {
                return;
            }
            switch (action)
            {
                case 0:
                case 1:
                    primaryShot(action);
                    break;
                case 3:
                    if (!isLive(targetObj))
                    {
                        eventScript.iNeedEnemyToKill();
                    }
                    break;
                case 5:
                    throwGrenade();
                    break;
                case 6:
                    bayonetStrike();
                    break;
                case 101:
                    pistolShot();
                    break;
                case 200:
                    if (isLive(targetObj) && !isPistolMode && Vector3.Distance(targetObj.transform.position, smObj.transform.position) <= weaponRange)
                    {
                        eventScript.squadAnimation(1);
                    }
                    else if (!isLive(targetObj))
                    {
                        eventScript.SquadNeedEnemy();
                    }
                    break;
            }
        }

        /// <summary>
        /// A null target or enemystatus 1 means no enemy for this member: it stands idle. A new
        /// target restarts the clip count; shooting starts in Attack once it is in range.
        /// </summary>
        public void squadTargetTo(GameObject target, Vector3 myLocation, bool isRest, int enemystatus)
        {
            if (isRest)
            {
                smObj.transform.position = myLocation;
            }
            if (!canFight())
            {
                return;
            }
            if (target == null || enemystatus == 1)
            {
                targetObj = null;
                if (isShooting)
                {
                    isShooting = false;
                    eventScript.squadAnimation(5);
                }
                return;
            }
            if (target != targetObj || isTargetLost)
            {
                targetObj = target;
                isTargetLost = false;
                isShooting = false;
                eventScript.squadAnimation(4);
            }
        }

        /// <summary>
        /// Cover (0) goes to every member; bayonets (2), grenade (3) and mask (4) only to members
        /// who carry the item. Other orders have no squad animation.
        /// </summary>
        public void takeActionFromPlayer(int action)
        {
            if (!canFight())
            {
                return;
            }
            if (action == 0 || (action == 2 && itemValues[7] > 0) || (action == 3 && itemValues[5] > 0) || (action == 4 && itemValues[4] > 0))
            {
                eventScript.takeOrderFromPlayer(action);
            }
        }

        /// <summary>
        /// New enemies are on the field: a member without a live target asks for one.
        /// </summary>
        public void enemyGenerateFn()
        {
            if (canFight() && !isLive(targetObj))
            {
                eventScript.SquadNeedEnemy();
            }
        }

        /// <summary>
        /// A shotgun pellet of this member killed an enemy.
        /// </summary>
        public void shotGunFn()
        {
            killCount++;
        }

        /// <summary>
        /// type 6 is an enemy in close combat and 101 one charging in: the member strikes with the
        /// bayonet (101 only with a bayonet fixed). 9 and 10 are the creeper's and the shambler's
        /// grapple. 100 is an enemy inside pistol range: a member with a pistol draws it.
        /// </summary>
        public void squadCQCFnFn(GameObject enemyObj, int type)
        {
            if (!canFight())
            {
                return;
            }
            if (type == 9 || type == 10)
            {
                cqcTarget = enemyObj;
                eventScript.squadAnimation(type);
            }
            else if (type == 100)
            {
                if (itemValues[6] > 0 && !isPistolMode)
                {
                    isPistolMode = true;
                    pistolTarget = enemyObj;
                    pistolShootCount = 0;
                    weponScript.setPistolGun(true);
                    eventScript.pistiolAnimation(2);
                    eventScript.pistiolAnimation(3);
                    eventScript.pistiolAnimation(0);
                }
            }
            else if ((type == 6 || (type == 101 && itemValues[7] > 0)) && cqcTarget != enemyObj)
            {
                cqcTarget = enemyObj;
                eventScript.squadAnimation(6);
            }
        }

        /// <summary>
        /// The enemy that held the member in close combat died: the member is free to fight on.
        /// </summary>
        public void squadCQCEnemyDead()
        {
            cqcTarget = null;
            if (canFight())
            {
                eventScript.squadAnimation(5);
                eventScript.SquadNeedEnemy();
            }
        }

        /// <summary>
        /// 0 and 1 are views that face the squad: the health sliders show. 2 leaves them.
        /// </summary>
        public void squadSliderFn(int action)
        {
            eventScript.sliderFn(action != 2);
        }

        /// <summary>
        /// Option 0 counts towards the clip and draws the tracer; a full clip starts the reload.
        /// The shotgun's pellets deal their own damage, so for guns 4 and 12 only the clip counts.
        /// </summary>
        void primaryShot(int option)
        {
            if (option == 0)
            {
                shootCount++;
                if (shootCount >= clipSize)
                {
                    shootCount = 0;
                    eventScript.squadAnimation(0);
                }
            }
            if (gunIndex == 4 || gunIndex == 12)
            {
                return;
            }
            if (isLive(targetObj))
            {
                if (shotAt(targetObj, gunDamage, weaponRange, option == 0))
                {
                    killCount++;
                }
            }
        }

        void pistolShot()
        {
            if (!isPistolMode)
            {
                return;
            }
            if (isLive(pistolTarget) && shotAt(pistolTarget, pistolValues[1], pistolValues[0], true))
            {
                killCount++;
            }
            pistolShootCount++;
            if (!isLive(pistolTarget))
            {
                leavePistol();
            }
            else if (pistolShootCount >= pistolValues[2])
            {
                pistolShootCount = 0;
                eventScript.pistiolAnimation(1);
            }
            else
            {
                eventScript.pistiolAnimation(0);
            }
        }

        void leavePistol()
        {
            isPistolMode = false;
            pistolTarget = null;
            weponScript.setPistolGun(false);
            eventScript.pistiolAnimation(4);
            eventScript.pistiolAnimation(2);
            isShooting = false;
        }

        /// <summary>
        /// Fires one round at the target: a roll against the gun's accuracy aims at its body, a
        /// miss aims beside it, and the raycast decides what is hit. Returns true when the round
        /// killed an enemy.
        /// </summary>
        bool shotAt(GameObject aim, float damage, float range, bool showShot)
        {
            Vector3 aimPoint = new Vector3(aim.transform.position.x, aim.transform.position.y + 0.5f, aim.transform.position.z);
            if (Random.Range(0, 100) >= accuracy)
            {
                aimPoint = new Vector3(aimPoint.x + Random.Range(-1.5f, 1.5f), aimPoint.y + Random.Range(0.5f, 1.5f), aimPoint.z);
            }
            Vector3 direction = aimPoint - gunTip.position;
            RaycastHit shootHit;
            bool killed = false;
            Vector3 endPoint = gunTip.position + direction.normalized * range;
            if (Physics.Raycast(gunTip.position, direction, out shootHit, range, layerMask))
            {
                endPoint = shootHit.point;
                killed = giveDamage(shootHit.collider, shootHit.point, -shootHit.normal, damage);
            }
            if (showShot)
            {
                _attackTime = Time.time;
                if (lineRender != null)
                {
                    lineRender.SetPosition(0, gunTip.position);
                    lineRender.SetPosition(1, endPoint);
                    lineRender.enabled = true;
                }
                if (gunAudio != null && Time.timeScale == 1)
                {
                    gunAudio.Play();
                }
            }
            return killed;
        }

        /// <summary>
        /// Damages whatever enemy owns the collider, by its tag, as the shotgun pellet does; true
        /// when this hit killed it.
        /// </summary>
        bool giveDamage(Collider hitCollider, Vector3 hitPoint, Vector3 dir, float damage)
        {
            Transform root = hitCollider.transform.root;
            string tagName = hitCollider.tag;
            float healthLeft = 1f;
            if (tagName == "EnemyObj" || tagName == "Heavy")
            {
                EnemyEvent enemyObj = root.GetComponentInChildren<EnemyEvent>();
                ZEnEvent zenEnemyObj = root.GetComponent<ZEnEvent>();
                if (enemyObj != null)
                {
                    healthLeft = enemyObj.Damage(damage, dir, gunCaliber, hitPoint);
                }
                else if (zenEnemyObj != null)
                {
                    healthLeft = zenEnemyObj.Damage(damage, dir, gunCaliber, hitPoint);
                }
            }
            else if (tagName == "Bose")
            {
                healthLeft = root.GetComponent<VehicleEvent>().Damage(damage, hitPoint, gunCaliber);
            }
            else if (tagName == "MudGolem" || tagName == "LeechObj")
            {
                healthLeft = root.GetComponentInChildren<MudGolem>().Damage(damage, 0, hitPoint, gunCaliber);
            }
            else if (tagName == "WingedHorror")
            {
                healthLeft = root.GetComponentInChildren<WingedHorrorController>().Damage(damage, 0, hitPoint, gunCaliber);
            }
            else if (tagName == "ElderGod")
            {
                healthLeft = root.GetComponentInChildren<ElderGodController>().Damage(damage, 0, hitPoint, gunCaliber);
            }
            else if (tagName == "StarVamire")
            {
                healthLeft = root.GetComponentInChildren<StarVampireController>().Damage(damage, 0, hitPoint, gunCaliber);
            }
            else if (tagName == "Rat")
            {
                healthLeft = root.GetComponent<RatEvents>().Damage(damage, 1, dir, 9);
            }
            return healthLeft <= 0;
        }

        /// <summary>
        /// The grenade leaves the hand (animation event 7): one from the member's grenade type is
        /// thrown at the target, or at the slot's start point with no target.
        /// </summary>
        void throwGrenade()
        {
            if (itemValues[5] <= 0)
            {
                return;
            }
            EnmyJsonValue.GrenadeList grenadeData = EnmyJsonValue.instance.GrenadeData[(int)itemValues[5] - 1];
            GameObject grenade = eventScript.createObjforSM("Objects/Grenade");
            Vector3 targetPos = isLive(targetObj) ? targetObj.transform.position : sraightLook.transform.position;
            new SMGrenade(targetPos, 45f, eventScript.grenadeObj.transform, grenade, 1, grenadeData.InnerDamage, grenadeData.OuterDamage, grenadeData.Range);
        }

        /// <summary>
        /// The bayonet strike of the close-combat animation (event 8): a fixed bayonet kills the
        /// enemy outright, a bare rifle deals the gun's damage.
        /// </summary>
        void bayonetStrike()
        {
            if (!isLive(cqcTarget))
            {
                return;
            }
            float damage = itemValues[7] > 0 ? 1000f : gunDamage;
            float healthLeft = 1f;
            EnemyEvent enemyObj = cqcTarget.GetComponent<EnemyEvent>();
            StarVampireController starVampire = cqcTarget.GetComponent<StarVampireController>();
            if (enemyObj != null)
            {
                healthLeft = enemyObj.Damage(damage, smObj.transform.forward, gunCaliber, cqcTarget.transform.position);
            }
            else if (starVampire != null)
            {
                healthLeft = starVampire.Damage(damage, 0, cqcTarget.transform.position, gunCaliber);
            }
            if (healthLeft <= 0)
            {
                killCount++;
                cqcTarget = null;
            }
        }
    }
}
