/*
 * Drives one enemy vehicle: BoseAIContext forwards each call to an IBoseAI, and BoseBehavior
 * implements that interface on a GameObject and its VehicleEvent component. The constructor reads
 * stats from a float array and finds the tagged gun, health slider and muzzle children. It also
 * sets scene flags from the loaded level name. enemyTargetTo then reloads stats from EnemyValues,
 * collects waypoints and sets the target. Each Act runs Attack before Move, and Move walks the
 * waypoints in order before closing on the target. Move's range check raises animationStatus and
 * stopShoot, which gate Attack, and boseAction can halt both calls through statusValue.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.AI;
using Assets.Ixleria_enemy.Util;
using System;

namespace Assets.Ixleria_enemy.AI
{
    #region Main Context

    /// <summary>
    /// Holds one IBoseAI and passes every call through unchanged, so all behaviour lives in the
    /// wrapped object.
    /// </summary>
    public class BoseAIContext
    {

        private IBoseAI vehicleAI;

        public BoseAIContext(IBoseAI boseBehavior)
        {
            vehicleAI = boseBehavior;
        }

        /// <summary>
        /// Attack runs before Move, so a shot this frame is gated by the range state that the
        /// previous Move call left behind.
        /// </summary>
        public void Act()
        {
            vehicleAI.Attack();
            vehicleAI.Move();
        }
        public void DoBoseAction(int status, int action, int value)
        {
            vehicleAI.boseAction(status, action, value);
        }

        public void EnemyTarget(Transform target, Vector3 myLoc, bool isReset, int isParentMovimg, GameObject SpwanPos, bool waitforDeath, float[] values, int poss)
        {
            vehicleAI.enemyTargetTo(target, myLoc, isReset, isParentMovimg, SpwanPos, waitforDeath, values, poss);
        }

        public GameObject GetEnemyObj()
        {
            return vehicleAI.TargetMe();
        }
    }


    #endregion
    /// <summary>
    /// Per-frame state is shared between Attack and Move: Move's range check sets animationStatus
    /// and stopShoot, and Attack reads them. Both calls stop doing work once statusValue is 0 or
    /// the VehicleEvent health is at or below zero.
    /// </summary>
    public class BoseBehavior : IBoseAI
    {
        /// <summary>
        /// Time.time of the last missile; starting at 0 lets the first shot fire once Time.time
        /// exceeds timeBetweenAttacks.
        /// </summary>
        float _attackTime;
        float weaponRange;
        float hitForce;
        int gunDamage;
        int shooted;
        int clipSize;
        GameObject gameObject;
        GameObject healthSlider;
        GameObject fireRoot;
        Transform gunObj;
        Transform gunTip;
        Transform targetLocation;
        Vector3 moveLoc;
        AudioSource gunAudio;
        int grenadeCount = 3;
        private float timeBetweenAttacks = 5.0f;
        private float health = 30.0f;
        private float movementSpeed = 0.79f; // 0.79f
        private float speedAtStart = 0.79f;
        /// <summary>
        /// 0 until checkDistanceAndActivate finds the target within weaponRange, then 1; Attack
        /// fires only while it is 1.
        /// </summary>
        private int animationStatus;
        /// <summary>
        /// The constructor sets 0, and only enemyTargetTo with isReset sets 1, so Move rotates but
        /// does not walk before such a call.
        /// </summary>
        private int walkActive = 1;
        /// <summary>
        /// boseAction with status 0 and action 20 sets this to 0, which stops both aiming and
        /// walking in Move and firing in Attack.
        /// </summary>
        private int statusValue = 1;
        /// <summary>
        /// Any nonzero value freezes both facing and walking in Move; set by enemyTargetTo and by
        /// boseAction with status 1 and action 10.
        /// </summary>
        private int parentMoving;
        [SerializeField]
        public List<Transform> points = new List<Transform>();
        /// <summary>
        /// Set once the target comes within 15 units (French town) or 12 units (other scenes);
        /// while true, Attack never fires.
        /// </summary>
        private bool stopShoot;
        [SerializeField]
        public Transform SpwanPosTrans;
        [SerializeField]
        int count;
        bool isSpecialScene;
        bool isFrenchTwon;
        VehicleEvent eventScript;
        /// <summary>
        /// //////////////FRENCH TOWN EDIT
        /// </summary>
        /// /// <param name="obj"></param>
        /// <param name="squadTrans"></param>
        /// 
        Transform tempTargetPos;
        /// <summary>
        /// Value must hold at least five entries: [0] health, [2] weaponRange, [3] both
        /// movementSpeed and timeBetweenAttacks, [4] speedAtStart. obj needs a VehicleEvent
        /// component and a child tagged "Weapon" that has a child named "Tip".
        /// </summary>
        public BoseBehavior(GameObject obj, Transform squadTrans, int typeOfEnemy, float[] Value)
        {
            gameObject = obj;
            targetLocation = squadTrans;
            weaponRange = Value[2];
            eventScript = gameObject.GetComponent<VehicleEvent>();
            walkActive = 0;
            health = Value[0];
            movementSpeed = Value[3];
            speedAtStart = Value[4];
            if (!isFrenchTwon)
            {
                moveLoc = new Vector3(targetLocation.position.x, 0.7f, targetLocation.position.z);
            }
            else
            {

                moveLoc = new Vector3(targetLocation.position.x, targetLocation.position.y, targetLocation.position.z);
            }
            timeBetweenAttacks = Value[3];


            // findGun must run first because setBoseInit receives the fireRoot it finds.
            findGun();
            eventScript.setBoseInit(fireRoot, health);

            // Scene flags come only from the loaded level name; the French town and the two
            // special scenes change heights and ranges in Move and missileShot.
            if (Application.loadedLevelName == "Special_FrenchTown")
            {
                isFrenchTwon = true;
            }
            if (!isFrenchTwon)
            {
                // Outside the French town the vehicle is snapped to height 0.7 at creation.
                gameObject.transform.position = new Vector3(gameObject.transform.position.x, 0.7f, gameObject.transform.position.z);
            }
            if (Application.loadedLevelName == "Special_WarFactory" || Application.loadedLevelName == "Special_EnemyHQ")
            {
                isSpecialScene = true;
            }

        }

        /// <summary>
        /// Scans the object and its descendants; when several carry the same tag, the last one
        /// found wins. Without a "Weapon" child, gunObj stays null and the Find call throws.
        /// </summary>
        private void findGun()
        {
            Transform[] sceneArray;
            sceneArray = gameObject.GetComponentsInChildren<Transform>();

            foreach (Transform trans in sceneArray)
            {
                if (trans.CompareTag("Weapon"))
                    gunObj = trans;
                if (trans.CompareTag("EHealthSlider"))
                    healthSlider = trans.gameObject;
                if (trans.CompareTag("GunFlash"))
                    fireRoot = trans.gameObject;
            }
            gunTip = gunObj.transform.Find("Tip");
        }

        /// <summary>
        /// Returns the first descendant of charRoot named exactly "Player", or null if there is
        /// none.
        /// </summary>
        private GameObject findPlayer(GameObject charRoot)
        {
            Transform[] sceneArray;
            sceneArray = charRoot.GetComponentsInChildren<Transform>();
            foreach (Transform trans in sceneArray)
            {
                if (trans.gameObject.name == "Player")
                    return trans.gameObject;
            }
            return null;
        }

        /// <summary>
        /// Prefers a squad object from VehicleEvent as the missile target and falls back to
        /// targetLocation. The missile spawns at the gun tip, shifted 7 units back in z in the
        /// French town, and receives the current distance to its target.
        /// </summary>
        void missileShot()
        {
            GameObject SquadObj = eventScript.GetNewSquad();
            if (SquadObj != null)
            {
                tempTargetPos = SquadObj.transform;
            }
            else
            {
                tempTargetPos = targetLocation;
            }
            grenadeCount--;
            GameObject obj = eventScript.callActionForBose("Objects/Missile");
            Missile missileInTank = obj.GetComponent<Missile>();
            float tempDistance = Vector3.Distance(tempTargetPos.position, gameObject.transform.position);
            if (missileInTank != null)
            {
                if (!isFrenchTwon)
                    missileInTank.startMissileFromTank(new Vector3(gunTip.position.x, gunTip.position.y, gunTip.position.z), tempTargetPos, tempDistance);
                else
                    missileInTank.startMissileFromTank(new Vector3(gunTip.position.x, gunTip.position.y, gunTip.position.z - 7.0f), tempTargetPos, tempDistance);
            }
        }

        /// <summary>
        /// Fires only when the interval has passed, the target is in range and the vehicle is
        /// active, alive and not halted. For example, with timeBetweenAttacks 5 and a last shot at
        /// 10.0, the next one waits until Time.time passes 15.0. Each shot also drops movementSpeed
        /// to 0.4.
        /// </summary>
        public void Attack()
        {
            if (Time.time - _attackTime > timeBetweenAttacks && animationStatus == 1 && gameObject.activeSelf && statusValue == 1 && !stopShoot && eventScript.myhealth > 0)
            {
                _attackTime = Time.time;
                movementSpeed = 0.4f;
                eventScript.animationCall(0);
                missileShot();
            }
            // Deactivation on zero health happens here and again at the top of Move, whichever
            // runs first.
            if (eventScript.myhealth <= 0)
            {
                gameObject.SetActive(false);
            }
        }
        /// <summary>
        /// For example, with weaponRange 30 outside the French town, a distance of 20 sets
        /// animationStatus to 1. A distance of 10 sets stopShoot instead and leaves animationStatus
        /// unchanged.
        /// </summary>
        void checkDistanceAndActivate()
        {
            float distance = Vector3.Distance(targetLocation.position, gameObject.transform.position);
            if (isFrenchTwon)
            {
                if (distance <= 15.0f)
                {
                    stopShoot = true;
                }
                else
                {
                    if (distance <= weaponRange && animationStatus == 0)
                    {
                        animationStatus = 1;
                    }
                }
            }
            else
            {
                if (distance <= 12.0f)
                {
                    stopShoot = true;
                }
                else
                {
                    if (distance <= weaponRange && animationStatus == 0)
                    {
                        animationStatus = 1;
                    }
                }
            }
        }
        public void Move()
        {
            if (eventScript.myhealth <= 0)
            {
                gameObject.SetActive(false);
            }
            if (statusValue == 1 && gameObject.activeSelf)
            {
                if (parentMoving == 0)
                {
                    // In the French town the body keeps its rotation; only the gun and health
                    // slider turn toward the target.
                    if (!isFrenchTwon)
                    {
                        gameObject.transform.LookAt(targetLocation);
                    }
                    gunObj.LookAt(targetLocation);
                    healthSlider.transform.LookAt(targetLocation);
                }

                // Walking also needs VehicleEvent to report move status 1, so the event script can
                // pause movement without touching this class.
                if (walkActive == 1 && eventScript.checkMoveStatus() == 1 && parentMoving == 0)
                {
                    checkDistanceAndActivate();
                    if (count < points.Count)
                    {
                        // The waypoint is flattened to the vehicle's own height, and the step is
                        // movementSpeed units per second scaled by frame time.
                        gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, new Vector3(points[count].transform.position.x, gameObject.transform.position.y, points[count].transform.position.z), Time.deltaTime * movementSpeed);
                        // The distance, like the move, keeps the enemy's own y, so only the
                        // horizontal gap to the waypoint counts.
                        if (Vector3.Distance(gameObject.transform.position, new Vector3(points[count].transform.position.x, gameObject.transform.position.y, points[count].transform.position.z)) < 0.5f)
                        {
                            count++;
                        }
                    }
                    else
                    {
                        // After the last waypoint the vehicle heads straight for the target at
                        // height 0.6. It is then re-levelled to a height chosen by scene.
                        moveLoc = new Vector3(targetLocation.position.x, 0.6f, targetLocation.position.z);
                        gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, moveLoc, Time.deltaTime * movementSpeed);
                        if (isFrenchTwon)
                        {
                            gameObject.transform.position = new Vector3(gameObject.transform.position.x, -1.23f, gameObject.transform.position.z);
                        }
                        else
                        {
                            if (!isFrenchTwon && !isSpecialScene)
                            {
                                gameObject.transform.position = new Vector3(gameObject.transform.position.x, 0.6f, gameObject.transform.position.z);
                            }
                            else if (isSpecialScene)
                            {
                                // In the special scenes the height steps with z; for example, z
                                // 16.5 takes the second band and gives y 1.2, while z 15 or below
                                // gives 1.
                                if (gameObject.transform.position.z > 17f)
                                {
                                    gameObject.transform.position = new Vector3(gameObject.transform.position.x, 1.3f, gameObject.transform.position.z);
                                }
                                else if (gameObject.transform.position.z > 16f)
                                {
                                    gameObject.transform.position = new Vector3(gameObject.transform.position.x, 1.2f, gameObject.transform.position.z);
                                }
                                else if (gameObject.transform.position.z > 15f)
                                {
                                    gameObject.transform.position = new Vector3(gameObject.transform.position.x, 1.1f, gameObject.transform.position.z);
                                }
                                else
                                {
                                    gameObject.transform.position = new Vector3(gameObject.transform.position.x, 1f, gameObject.transform.position.z);
                                }
                            }
                        }

                    }
                }
            }
        }
        /// <summary>
        /// Health, speed and attack rate from the object's EnemyValues component replace the values
        /// set by the constructor. A reset also re-enables walking and reactivates the object, and
        /// moves it to myLocation only when the parent is not moving.
        /// </summary>
        public void enemyTargetTo(Transform targetPoint, Vector3 myLocation, bool isReset, int isParentMovimg, GameObject SpwanPos, bool waitforDeath, float[] Value, int poss)
        {
            EnemyValues enemyValObj = gameObject.GetComponent<EnemyValues>();

            health = enemyValObj.Health;
            movementSpeed = enemyValObj.MovementSpeed;
            speedAtStart = enemyValObj.MovementSpeed;
            timeBetweenAttacks = enemyValObj.BoseAttackRate;
            if (isReset)
            {
                if (isParentMovimg == 0)
                {
                    gameObject.transform.position = myLocation;
                }
                walkActive = 1;
                gameObject.SetActive(true);
            }
            SpwanPosTrans = SpwanPos.transform;
            int childCount = 0;
            // The spawn object's direct children are appended in hierarchy order without clearing
            // points, so waypoints from any earlier call stay at the front of the list.
            foreach (Transform child in SpwanPosTrans)
            {
                points.Add(child);
            }
            parentMoving = isParentMovimg;
            tempTargetPos = targetPoint;
            targetLocation = targetPoint;
            if (isFrenchTwon)
            {

                // In the French town moveLoc is set 60 units back in z from the current position
                // at height -1, instead of at the target.
                moveLoc = new Vector3(gameObject.transform.position.x, -1f, gameObject.transform.position.z - 60);
            }
            else
            {
                moveLoc = new Vector3(targetLocation.position.x, 0.6f, targetLocation.position.z);
            }
            eventScript.SetWaitForDeath(waitforDeath, poss);
        }

        /// <summary>
        /// Only two status and action pairs have an effect; any other combination is ignored.
        /// </summary>
        public void boseAction(int status, int action, int value)
        {

            if (status == 1 && action == 10)
            {
                parentMoving = value;
            }
            else if (status == 0 && action == 20)
            {
                statusValue = 0;
                eventScript.animationCall(3);
            }
        }

        public GameObject TargetMe()
        {
            return gameObject;
        }
    }
}
