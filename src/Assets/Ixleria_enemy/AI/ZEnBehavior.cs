/*
 * Moves one enemy toward a target point each frame and keeps its status in step with a ZEnEvent
 * component on the same object. The constructor reads stats and finds the weapon transform.
 * zEnTargetTo places and activates the enemy. EnUpdate then pulls move and status flags from
 * ZEnEvent and steps the enemy forward only while both flags are 1 and stopMove is false.
 */
using UnityEngine;


namespace Assets.Ixleria_enemy.AI
{
    public class ZEnBehavior : IZEnAI
    {
        #region Class Variables
        private GameObject myObj;
        private Transform targetLocation;
        private Transform gunEnd;
        private float movementSpeed = 1.0f;
        private Vector3 moveToPoistion;
        private ZEnEvent eventScript;
        public bool stopMove;
        private int zEnType = 10;
        private float health = 30f;
        private int zEnStatusValue;
        private int moveStatus;
        /// <summary>
        /// Hits on layers 2, 15 and 17 are excluded, and every other layer can be hit.
        /// </summary>
        private int layerMask = ~(1 << 2 | 1 << 15 | 1 << 17);
        #endregion

        #region Constructor
        /// <summary>
        /// values must hold at least four entries: index 0 gives health and index 3 gives movement
        /// speed, while squadTrans supplies the first destination.
        /// </summary>
        public ZEnBehavior(float startTime, GameObject gameObject, AudioSource gunAudio, LineRenderer laserLine, Transform squadTrans, int typeOfEnemy, float[] values)
        {
            myObj = gameObject;
            targetLocation = squadTrans;
            moveToPoistion = targetLocation.position;
            eventScript = gameObject.GetComponent<ZEnEvent>();
            zEnStatusValue = 0;
            zEnType = typeOfEnemy;
            movementSpeed = values[3];
            health = values[0];
            findGun();
            stopMove = false;

        }
        #endregion

        #region Class Methods
        /// <summary>
        /// Scans the object and all its children. If several carry the Weapon tag the last one
        /// found wins, and if none does gunEnd stays null.
        /// </summary>
        private void findGun()
        {
            Transform[] myTransforms = myObj.GetComponentsInChildren<Transform>();
            foreach (Transform tr in myTransforms)
            {
                if (tr.CompareTag("Weapon"))
                {
                    gunEnd = tr;
                }
            }
        }
        #endregion
        #region IZEnAI methods

        public void zEnTargetTo(Transform target, Vector3 myLocation, bool isReset, int needToAttack, int index, int parentMoving, bool isWaitforDeath)
        {
            if (myObj != null)
            {
                // Event state is reset before the object is moved and re-enabled, so an enemy
                // reused through this call starts from fresh event state.
                eventScript.resetThis();
                myObj.transform.position = myLocation;
                targetLocation = target;
                myObj.SetActive(true);
                zEnStatusValue = 1;
                
                eventScript.callZEnAnimation(1);
                moveToPoistion = target.position;
                eventScript.setZEnValues(1.0f, zEnType, index, target, gunEnd, health,isWaitforDeath);//ZEN Illu
                stopMove = false;
            }
        }

        private void checkZEn()
        {
            // The bool cast uses Unity's object check, so a missing or destroyed ZEnEvent skips
            // the sync and keeps the last values.
            if ((bool)eventScript)
            {
                moveStatus = eventScript.getZenDetails(0);
                zEnStatusValue = eventScript.getZenDetails(1);
            }
        }

        private void rayCastHit()
        {
            RaycastHit hit;
            if (Physics.Raycast(gunEnd.position, targetLocation.position - gunEnd.position, out hit, 30f, layerMask))
            {
                SquadEvent squadEvent = hit.collider.GetComponent<SquadEvent>();
                if (squadEvent != null)
                { }
            }
        }

        private void checkDistanceAndActivate()
        {
            // Passing below z = 18 halts movement. stopMove stays true until zEnTargetTo clears
            // it, even though checkZEn overwrites moveStatus on the next frame.
            if (myObj.transform.position.z < 18.0f)
            {
                stopMove = true;
                moveStatus = 0;
            }
        }
        //Enemy Default Behavior
        public void EnUpdate()
        {
            checkZEn();
            if (myObj)
            {
                if (zEnStatusValue == 1 && moveStatus == 1 && !stopMove)
                {
                    if (myObj.transform.position.y < -5) //Height for ZEN
                    {
                        eventScript.EnemyPossCheck(0);
                        myObj.transform.position = new Vector3(myObj.transform.position.x, 2, myObj.transform.position.z); //Height for ZEN
                    }
					// Heads for a point 10 units short of the target on z. For example, speed 3 at
					// 0.02 s per frame moves at most 0.06 units.
					myObj.transform.position = Vector3.MoveTowards(myObj.transform.position, new Vector3(moveToPoistion.x, moveToPoistion.y, moveToPoistion.z - 10f), Time.deltaTime * movementSpeed);
                    if (PlayerPrefs.GetInt("GamePlayTut") == 0)
                    {
                        checkDistanceAndActivate();
                    }
                }
            }
        }

        public void zEnCurrentStatus(int status, int action, int value){
            // Only action is read: 0 idles with animation 0, 1 resumes with animation 1, and any
            // other value changes nothing.
            if(action == 0){
                eventScript.callZEnAnimation(0);
                zEnStatusValue = 0;
            }
            else if (action == 1){
                eventScript.callZEnAnimation(1);
                zEnStatusValue = 1;
            }
        }

        public GameObject GiveZEn()
        {
            return myObj;
        }

        public bool isHitFogFn()
        {
            return eventScript.isHitFog;
        }

        #endregion
    }
}
