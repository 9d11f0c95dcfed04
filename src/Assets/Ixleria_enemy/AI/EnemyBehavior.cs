using UnityEngine;

namespace Assets.Ixleria_enemy.AI
{
    /// <summary>
    /// The soldier's behaviour (rifleman, grenadier, shield, heavy, trench rider, fire man): the
    /// twin of ZEnBehavior, RatBehavior and BoseBehavior. It walks the soldier from his slot to his
    /// target point, stops within weapon range of the squad member in his lane and shoots him (or the
    /// player when the lane is empty), throws grenades, charges with the bayonet and waits at
    /// obstacles. The hits themselves land from the animation events on EnemyEvent, which come back
    /// here through enemystatus.
    /// </summary>
    public class EnemyBehavior : IEnemyAI
    {
        #region Class Variables
        private GameObject myObj;
        private EnemyEvent eventScript;
        private Transform targetLocation;      // the point the soldier walks to (his lane's trench line)
        private Transform shootTarget;         // the squad member (or the player) he shoots at
        private Transform playerTrans;
        private Transform gunEnd;
        private Transform specialEnemyPos;
        private int enemyType;
        private int myGridIndex;
        private int currentLevel;
        private int statusValue;               // 1 acting, 0 stopped for good (death, end of game)
        private int walkActive = 1;
        private int parentMoving;              // 1 while a carrier (EnemyMoveParent) holds him
        private int needToAttack = 1;
        private int shotsInClip;
        private bool isCharging;
        private bool isStanding;
        private bool crossedRange;
        private bool needNewTarget;
        private bool isCQC;
        private bool isSpecialEnemy;
        private Vector3 obstaclePos;
        private int obstacleStatus;
        private float lastAttackTime;
        private float health = 100f;
        private float damage = 5f;
        private float cqcDamage = 10f;
        private float movementSpeed = 1.5f;
        private float weaponRange = 30f;
        private int clipSize = 5;
        private float accuracy = 0.5f;
        private float grenadeRange = 15f;
        private float grenadeInnerDamage = 30f;
        private float grenadeOuterDamage = 10f;
        private float grenadeRadius = 2f;
        private float timeBetweenAttacks = 2.5f;
        private float groundHeight;
        #endregion

        #region Constructor
        /// <summary>
        /// values: 0 health, 1 damage, 2 CQC damage, 3 speed, 4 range, 5 clip size, 6 accuracy
        /// (0..1), 7 grenade range, 8 grenade inner damage, 9 grenade outer damage.
        /// </summary>
        public EnemyBehavior(GameObject gameObject, Transform playerTransform, int typeOfEnemy, float[] values, int level)
        {
            myObj = gameObject;
            playerTrans = playerTransform;
            shootTarget = playerTransform;
            eventScript = gameObject.GetComponent<EnemyEvent>();
            enemyType = typeOfEnemy;
            currentLevel = level;
            health = values[0];
            damage = values[1];
            cqcDamage = values[2];
            movementSpeed = values[3];
            weaponRange = values[4];
            clipSize = (int)values[5];
            accuracy = values[6];
            grenadeRange = values[7];
            grenadeInnerDamage = values[8];
            grenadeOuterDamage = values[9];
            EnemyValues enemyValues = gameObject.GetComponent<EnemyValues>();
            if (enemyValues != null && enemyValues.Radius > 0)
            {
                grenadeRadius = enemyValues.Radius;
            }
            findGun();
        }
        #endregion

        #region Class Methods
        private void findGun()
        {
            foreach (Transform tr in myObj.GetComponentsInChildren<Transform>())
            {
                if (tr.CompareTag("Weapon"))
                {
                    gunEnd = tr;
                }
            }
            if (gunEnd == null)
            {
                gunEnd = myObj.transform;
            }
        }

        /// <summary>
        /// The squad member in the soldier's lane, else the nearest lane with one; with the whole
        /// squad down he charges, shooting at the player.
        /// </summary>
        private void findShootTarget()
        {
            needNewTarget = false;
            int[] lanes = { myGridIndex, myGridIndex - 1, myGridIndex + 1, 0, 1, 2, 3, 4, 5, 6, 7, 8 };
            foreach (int lane in lanes)
            {
                if (lane < 0 || lane > 8)
                    continue;
                GameObject squadObj = eventScript.squadAtPosition(lane);
                if (squadObj != null && squadObj.activeInHierarchy)
                {
                    shootTarget = squadObj.transform;
                    eventScript.ShootPositionChange(lane == myGridIndex ? 100 : lane, lane < myGridIndex);
                    return;
                }
            }
            shootTarget = playerTrans;
            isCharging = true;
            eventScript.ShootPositionChange(100, false);
        }

        private bool targetAlive()
        {
            return shootTarget != null && shootTarget.gameObject.activeInHierarchy;
        }

        private bool atObstacle()
        {
            // Climbing a tank blocker or caught at barbed wire (EnemyEvent's own states).
            return eventScript.checkAnimation(0) == 1 || eventScript.checkAnimation(2) == 1;
        }

        private float distanceToTarget()
        {
            if (!targetAlive())
                return float.MaxValue;
            return Vector3.Distance(myObj.transform.position, shootTarget.position);
        }

        /// <summary>
        /// One shot at the current target; accuracy is the chance it lands.
        /// </summary>
        private void fireAtTarget(float damageValue)
        {
            if (!targetAlive())
            {
                findShootTarget();
            }
            if (shootTarget == null || UnityEngine.Random.value > accuracy)
                return;
            Vector3 dir = (shootTarget.position - gunEnd.position).normalized;
            giveDamage(shootTarget, damageValue, dir);
        }

        private void giveDamage(Transform target, float damageValue, Vector3 dir)
        {
            SquadEvent squadScript = target.GetComponent<SquadEvent>();
            if (squadScript != null)
            {
                squadScript.Damage(damageValue, dir, 0, true);
                return;
            }
            PlayerCtrl playerScript = target.GetComponentInChildren<PlayerCtrl>();
            if (playerScript != null)
            {
                playerScript.Damage("CharEffectsHand", damageValue, target.position, target);
            }
        }

        private void throwGrenade(int option)
        {
            if (!targetAlive())
            {
                findShootTarget();
            }
            if (shootTarget == null)
                return;
            GameObject grenadeObj = eventScript.createObjforEnemy("Objects/Grenade");
            // Bullet lands exactly only for 1: at the player, or when the throw's option is 1;
            // otherwise it scatters around the squad member.
            int onTarget = (shootTarget == playerTrans || option == 1) ? 1 : 0;
            new Bullet(shootTarget.position, 45f, gunEnd, grenadeObj, onTarget, grenadeInnerDamage, grenadeOuterDamage, grenadeRadius);
        }

        #endregion

        #region IEnemyAI methods
        public void enemyTargetTo(Transform target, Vector3 myLocation, bool isReset, int needToAttack, int index, int parentMoving, bool isSpecialEnemy, Transform specialEnemyPos, bool waitforDeath)
        {
            targetLocation = target;
            myGridIndex = index;
            this.needToAttack = needToAttack;
            this.parentMoving = parentMoving;
            this.isSpecialEnemy = isSpecialEnemy;
            this.specialEnemyPos = specialEnemyPos;
            if (isReset)
            {
                myObj.transform.position = myLocation;
                groundHeight = myLocation.y;
                // Revives a pooled soldier: full health, animator reset, active again.
                eventScript.callAnimation(3);
                eventScript.setEnemyValues(health, timeBetweenAttacks, enemyType, currentLevel);
                eventScript.setEnemyGridNo(index, waitforDeath);
                statusValue = 1;
                walkActive = 1;
                shotsInClip = 0;
                isCharging = false;
                isStanding = false;
                crossedRange = false;
                isCQC = false;
                lastAttackTime = Time.time;
                obstaclePos = Vector3.zero;
                obstacleStatus = 0;
            }
            if (isSpecialEnemy)
            {
                specialEnemyTargetTo(true, enemyType);
            }
            findShootTarget();
            eventScript.getNewObstacleIfAny();
        }

        public void specialEnemyTargetTo(bool isSpecialEnemy, int typeOfEnemy)
        {
            this.isSpecialEnemy = isSpecialEnemy;
            if (isSpecialEnemy)
            {
                eventScript.SpecialEnemyCall(typeOfEnemy);
                if (specialEnemyPos != null)
                {
                    targetLocation = specialEnemyPos;
                }
            }
            else
            {
                eventScript.SpecialEnemyCallReset(typeOfEnemy);
            }
        }

        /// <summary>
        /// Walks on the ground towards the obstacle ahead or the target point; stops within weapon
        /// range of a living target unless he charges (the trench rider always does, every soldier
        /// does once his lane and the squad are empty).
        /// </summary>
        public void Move()
        {
            if (statusValue != 1 || !myObj.activeSelf || parentMoving != 0 || isCQC || targetLocation == null)
                return;
            if (atObstacle())
                return;
            if (needNewTarget || !targetAlive())
            {
                findShootTarget();
            }
            if (myObj.transform.position.y < -5f)
            {
                eventScript.EnemyPossCheck(0);
                myObj.transform.position = new Vector3(myObj.transform.position.x, groundHeight, myObj.transform.position.z);
            }
            // The grenadier and the fire man close in to their throwing range.
            float stopRange = enemyType == 1 || enemyType == 6 ? grenadeRange : weaponRange;
            if (!isCharging && enemyType != 4 && distanceToTarget() <= stopRange)
            {
                if (!isStanding)
                {
                    isStanding = true;
                    if (!crossedRange)
                    {
                        crossedRange = true;
                        eventScript.enemyCrossedRange(enemyType);
                    }
                    eventScript.callAnimation(5);
                }
                return;
            }
            if (isStanding)
            {
                isStanding = false;
                eventScript.callAnimation(6);
                eventScript.walkStatus(1);
            }
            if (walkActive != 1)
                return;
            Vector3 goal = targetLocation.position;
            // An obstacle still standing in the lane is the nearer goal.
            if (obstacleStatus == 1 && obstaclePos.z < myObj.transform.position.z && obstaclePos.z > goal.z)
            {
                goal = obstaclePos;
            }
            goal = new Vector3(goal.x, myObj.transform.position.y, goal.z);
            myObj.transform.LookAt(goal);
            myObj.transform.position = Vector3.MoveTowards(myObj.transform.position, goal, Time.deltaTime * movementSpeed);
        }

        /// <summary>
        /// Plays the next attack animation once the reload time has passed; the animation's events
        /// (ShootNow, ThroughGrenade, BayonetAttack, FireAttack, giveDamageToObstacle) do the damage.
        /// </summary>
        public void Attack()
        {
            if (statusValue != 1 || !myObj.activeSelf || parentMoving != 0 || needToAttack == 0)
                return;
            if (Time.time - lastAttackTime < timeBetweenAttacks)
                return;
            // At an obstacle his wire or blocker animation does the work.
            if (atObstacle())
                return;
            if (isCQC)
            {
                lastAttackTime = Time.time;
                eventScript.callAnimation(9);
                return;
            }
            if (!isStanding || !targetAlive())
                return;
            lastAttackTime = Time.time;
            eventScript.changeShootingAngle(shootTarget.position - gunEnd.position, gunEnd, true);
            if (enemyType == 1 && distanceToTarget() <= grenadeRange)
            {
                eventScript.callAnimation(7);
            }
            else
            {
                shotsInClip++;
                if (shotsInClip >= clipSize)
                {
                    shotsInClip = 0;
                    eventScript.callAnimation(0);
                }
                else
                {
                    eventScript.callAnimation(1);
                }
            }
        }

        /// <summary>
        /// status 0 with action 2 stops him for good (end of game). Status 1 with action 10 sets the
        /// carrier flag. Otherwise the action is what EnemyEvent reports: 1 walk status (status is the
        /// walk state), 3 a shot, 203 the heavy gunner's burst, 5 a bayonet thrust, 7 the flame, and
        /// 4 a grenade throw (status is the throw's option).
        /// </summary>
        public void enemystatus(int status, int action, int value)
        {
            if (status == 0 && action == 2)
            {
                statusValue = 0;
                eventScript.callAnimation(2);
                eventScript.callAnimation(5);
                return;
            }
            if (statusValue != 1)
                return;
            switch (action)
            {
                case 10:
                    parentMoving = value;
                    break;
                case 1:
                    walkActive = status == 1 ? 1 : 0;
                    break;
                case 3:
                    fireAtTarget(damage);
                    break;
                case 203:
                    fireAtTarget(damage * 2f);
                    break;
                case 5:
                    if (targetAlive())
                    {
                        giveDamage(shootTarget, cqcDamage, myObj.transform.forward);
                    }
                    break;
                case 7:
                    if (distanceToTarget() <= grenadeRange)
                    {
                        fireAtTarget(damage);
                    }
                    break;
                case 4:
                    throwGrenade(status);
                    break;
            }
        }

        public GameObject TargetMe()
        {
            return myObj;
        }

        /// <summary>
        /// The obstacle standing in his lane (status 1), or none (status 0).
        /// </summary>
        public void DestroyAtObstacles(Vector3 obstaclePos, int obstacleStatus)
        {
            this.obstaclePos = obstaclePos;
            this.obstacleStatus = obstacleStatus;
        }

        /// <summary>
        /// A new shooting target; type 100 means straight ahead. A null target means the squad
        /// member in slot type fell: he looks for his target again on his next move.
        /// </summary>
        public void newTarget(Transform target, int type, bool isLeftDirection)
        {
            if (target == null)
            {
                needNewTarget = true;
                return;
            }
            shootTarget = target;
            eventScript.ShootPositionChange(type, isLeftDirection);
        }

        /// <summary>
        /// 0: he started climbing out of the trench (stands still); 1: the climb or carrier ride is
        /// over, so he walks on.
        /// </summary>
        public void enemyClimfun(int value)
        {
            if (value == 0)
            {
                walkActive = 0;
            }
            else
            {
                parentMoving = 0;
                walkActive = 1;
                groundHeight = myObj.transform.position.y;
                eventScript.getNewObstacleIfAny();
            }
        }

        public void enemyShootFn()
        {
            findShootTarget();
            // Shoots as soon as the next Attack runs.
            lastAttackTime = Time.time - timeBetweenAttacks;
        }

        public void enemyCQCCall()
        {
            isCQC = true;
            walkActive = 0;
            lastAttackTime = Time.time - timeBetweenAttacks;
        }

        public bool isHitFogFn()
        {
            return eventScript.isHitFog;
        }
        #endregion
    }
}
