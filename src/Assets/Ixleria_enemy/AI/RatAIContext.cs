/*
 * Drives one rat enemy through a strategy object: RatAIContext forwards each call to an IRatAI,
 * and RatBehavior implements it as a per-frame state machine. A caller places the rat with
 * RatTarget and then calls Act every frame, which runs Attack and then Move. Move walks the rat to
 * its goal; on arrival the rat parents itself to a bone of the squad member at its grid slot and
 * rotates into place there. RatStatus reports back: value 2 stops walking, value 1 deals damage,
 * and a lost target sends the rat to the next active slot in its row or kills it.
 */
using System;
using UnityEngine;

namespace Assets.Ixleria_enemy.AI
{
	/// <summary>
	/// Holds one IRatAI and passes every call straight through, adding no state of its own.
	/// </summary>
	public class RatAIContext
	{
		private IRatAI ratAI;
		public RatAIContext(IRatAI ratBehavior)
		{
			ratAI = ratBehavior;
		}
		public void Act()
		{
			ratAI.Attack();
			ratAI.Move();
		}
		public void RatStatus(int status, int action, int value)
		{
			ratAI.RatstatusTo(status, action, value);
		}
		public void RatChangePos()
		{
			ratAI.RatChangePosTo();
		}
		public void RatTarget(Transform target, Vector3 myLoc, bool isReset, int needToAttack, int index)
		{
			ratAI.RatTargetTo(target, myLoc, isReset, needToAttack, index);
		}
		public GameObject GetRatObj()
		{
			return ratAI.TargetMe();
		}
	}
	public class RatBehavior : IRatAI
	{
		private GameObject ratObj;
		private Vector3 moveToPoistion;
		/// <summary>
		/// 1 lets Move run; 0, set by RatstatusTo status 0 or when getAdjacent finds no slot, stops
		/// all movement.
		/// </summary>
		private int statusValue = 1;
		/// <summary>
		/// 0 while on the ground and walking; 1 while attached to a bone, when Move only runs
		/// moveAndRotateTo.
		/// </summary>
		private int animationState = 0;
		private int myGridIndex;
		/// <summary>
		/// Set to 0 by RatstatusTo value 2; after that, value 1 deals damage without the forced
		/// action 101.
		/// </summary>
		private int walkActive = 1;
		private float movementSpeed = 2.1f;
		/// <summary>
		/// Once 1, Move stops calling distanceForRatAttack, so no more arrival checks run while the
		/// rat keeps heading to moveToPoistion.
		/// </summary>
		private int jumingToBodyPart = 0;
		/// <summary>
		/// Set by the caller through RatTargetTo; chooses both the bone name in getRandomPosition
		/// and the offset and limits in setLocalRotationWithPosition.
		/// </summary>
		private int bodyPartIndex;
		private Transform targetObj;
		private Vector3 localPosition;
		private float xMaxRotation = 0f;
		private float xMinRotation = 0f;
		private float zMaxRotation = 0f;
		private float zMinRotation = 0f;
		private float yMaxRotation = 180f;
		private float damageRate = 1f;
		private float zRotation = 0f;
		private float xRotation = 0f;
		private float yRotation = 0f;
		private float speedOfRotation = 1f;
		/// <summary>
		/// 0 while approaching, 1 once a retreat point is set, 2 while jumping at the player;
		/// distanceForRatAttack picks its fallback from this.
		/// </summary>
		private int justShowActionIndex = 0;
		private bool bloodStarted;

		RatEvents eventScript;
		private Rigidbody rigidBody;
		/// <summary>
		/// When true, neither distanceForRatAttack nor getRandomPosition falls back to
		/// moveToPlayerBack.
		/// </summary>
		private bool isNeedToTarget = true;
         
        /// <summary>
        /// resetForNextLevel runs while ratObj and rigidBody are still null, so it only resets
        /// fields: editRigidBody and the rotation step both do nothing here.
        /// </summary>
        public RatBehavior(GameObject gameObject, Transform squadTrans, int typeOfrat)
		{
			resetForNextLevel();
            ratObj = gameObject;
            eventScript = ratObj.GetComponent<RatEvents>();
			rigidBody = ratObj.GetComponent<Rigidbody>();
		}
		/// <summary>
		/// The goal keeps the rat's own height and takes the target's x and z, so the rat walks
		/// level. isReset is stored after the reset, which would otherwise clear it; index is the
		/// slot getAdjacent later searches from.
		/// </summary>
		public void RatTargetTo(Transform target, Vector3 myLoc, bool isReset, int needToAttack, int index)
		{
			resetForNextLevel();
            targetObj = target;
            ratObj.transform.position = new Vector3(myLoc.x, myLoc.y, myLoc.z);
            moveToPoistion = new Vector3(target.position.x, myLoc.y, target.position.z);
			myGridIndex = index;
            ratObj.SetActive(true);
            eventScript.showRatAt();
			bodyPartIndex = needToAttack;
			isNeedToTarget = isReset;
        }
		private void resetForNextLevel()
		{
			isNeedToTarget = false;
            targetObj = null;
            movementSpeed = 2.1f;
            xMaxRotation = 0f;
            xMinRotation = 0f;
            zMaxRotation = 0f;
            zMinRotation = 0f;
            yMaxRotation = 180f;
            damageRate = 1f;
            zRotation = 0f;
            xRotation = 0f;
            yRotation = 0f;
            speedOfRotation = 1f;
            statusValue = 1;
            walkActive = 1;
            jumingToBodyPart = 0;
            // This later value is the speed in effect: MoveTowards moves at most 3 units per
            // second.
            movementSpeed = 3f;
            animationState = 0;
            justShowActionIndex = 0;
            bloodStarted = false;
            damageRate = 0.04f;
			// Free physics (gravity on, not kinematic) until getRandomPosition attaches the rat to
			// a bone.
			editRigidBody(true);
			if(ratObj != null)
			{
				Quaternion rot = Quaternion.Euler(0f, 180f, 0f);
				ratObj.transform.localEulerAngles = rot.eulerAngles;
			}
		}
		/// <summary>
		/// Returns to the walking state for a new squad member while keeping the tuning values.
		/// </summary>
		private void reSetOnNext()
		{
            walkActive = 1;
            animationState = 0;
            jumingToBodyPart = 0;
            eventScript.playRatAnimation(1);
            justShowActionIndex = 0;
            bloodStarted = false;
		}
		/// <summary>
		/// Returns the squad object at a slot only if it is active, and then also retargets the rat
		/// to it: slot, RatEvents location, goal and walking state. Otherwise returns null and
		/// changes nothing.
		/// </summary>
		private GameObject checkSquadAt(int index)
		{
			GameObject checkedObj = null;
            GameObject squadObj = eventScript.squadAtPosition(index);
            if (squadObj.activeSelf)
            {
				checkedObj = squadObj;
                myGridIndex = index;
				eventScript.changeRatLocation(myGridIndex);
				targetObj = checkedObj.transform;
				moveToPoistion = checkedObj.transform.position;
				reSetOnNext();
			}
			return checkedObj;
		}
        private void getAdjacent()
        {
            GameObject checkedObj = null;
            // For example, a rat at slot 6 tries 7, then scans 8, 7, 6, 5; a rat at slot 4 scans
            // 4, 3, 2, 1, 0.
            int squadLooseIndex = myGridIndex;
			// Slots 0 to 4 and 5 to 8 are treated as two rows. The rat's own row is searched:
			// first the next slot, then from the row's top slot down to its first.
			int leftSquadIndex = 4;
			int rightSquadIndex = 0;
			if (myGridIndex > 4)
			{
				leftSquadIndex = 8;
				rightSquadIndex = 5;
			}
			// A rat with no active slot left in its row is killed; a rat above 8 is killed as well.
			if (squadLooseIndex <= leftSquadIndex)
			{
				// A rat in the row's top slot has no next slot and goes straight to the scan.
				if(squadLooseIndex<leftSquadIndex)
					checkedObj = checkSquadAt((squadLooseIndex + 1));
				if (checkedObj == null)
				{
					// The scan stops at the first active slot; checkSquadAt has already retargeted
					// the rat to it.
					for (int i = leftSquadIndex; i >= rightSquadIndex; i--)
					{
						checkedObj = checkSquadAt(i);
						if (checkedObj!=null && checkedObj.activeSelf)
							break;
					}
				}
			}
			if (checkedObj == null || !checkedObj.activeSelf)
			{ 
				// Sends a damage call of 1000 to RatEvents, then ends Move through statusValue 0
				// and hides the rat.
				eventScript.Damage(1000.0f, 0, Vector3.zero, 1000);
                statusValue = 0;
				ratObj.SetActive(false);
			}
        }
		/// <summary>
		/// Kinematic mode is used while the rat rides a bone, so gravity does not pull it away from
		/// its parent.
		/// </summary>
		private void editRigidBody(bool useGravity)
		{
            if (rigidBody != null)
            {
				rigidBody.useGravity = (useGravity);
				rigidBody.isKinematic = (!useGravity);
            }
        }
		private void checkForNextSquad()
		{
			// Unparenting has to happen before getAdjacent, so the rat stops following the lost
			// target's bone.
			ratObj.transform.parent = null;
            Quaternion rot = Quaternion.Euler(0f, 180f, 0f);
            ratObj.transform.eulerAngles = rot.eulerAngles;
            animationState = 0;
			editRigidBody(true);
			getAdjacent();
		}
		/// <summary>
		/// Sets the same retreat point as moveToPlayerBack(0); justShowActionIndex 1 lets
		/// distanceForRatAttack switch to jumping at the player between 0.8 and 2 units from the
		/// goal.
		/// </summary>
		public void RatChangePosTo()
		{
			moveToPoistion = new Vector3(moveToPoistion.x, (moveToPoistion.y - 3f), moveToPoistion.z - UnityEngine.Random.Range(2f, 3.3f));
			justShowActionIndex = 1;
		}
		/// <summary>
		/// Status 1 reports on the current target, and status 0 stops the rat. With a live target,
		/// value 1 hits the root SquadEvent, but only once walking has stopped or with action 101.
		/// A null or inactive target moves the rat on.
		/// </summary>
		public void RatstatusTo(int status, int action, int value)
		{
			if (status == 1)
			{
				if (targetObj != null && targetObj.gameObject.activeSelf)
				{
					if (value == 1)
					{
						if (walkActive == 0 || action == 101)
						{
							SquadEvent squadScript = targetObj.gameObject.transform.root.gameObject.GetComponent<SquadEvent>();
							if (squadScript != null)
							{
								eventScript.playRatAnimation(4);
								float hp = squadScript.Damage(damageRate, Vector3.zero, 101, true);
                                // Blood starts once per target, and only after walking has
                                // stopped, so the forced 101 hit on attach does not start it while
                                // walkActive is 1.
                                if (!bloodStarted && walkActive == 0)
                                {
                                    bloodStarted = true;
                                    eventScript.callEffectsByEnemy((ratObj.transform.position), "ratKill", ratObj.transform.root);
                                }
                                // A returned value of zero or below makes the rat leave this body
                                // for the next slot.
                                if (hp <= 0f)
								{
									checkForNextSquad();
								}
							}
						}
					}
					if (value == 2)
					{
						walkActive = 0;
					}
				}
				else
				{
					checkForNextSquad();
				}
			}
			else if (status == 0)
			{
				statusValue = 0; // he won't Walk
				eventScript.playRatAnimation(5);
			}
		}
		/// <summary>
		/// Gives each bodyPartIndex a local offset on the bone and the clamp limits that
		/// moveAndRotateTo steps toward. xMinRotation only matters for index 0, the one case that
		/// clamps against it.
		/// </summary>
		private void setLocalRotationWithPosition()
		{
            yMaxRotation = 180f;
			speedOfRotation = 1f;
            if (bodyPartIndex == 0)
            {     
                localPosition = new Vector3(0f, -0.096f, 0.168f);
                xMinRotation = -90f;
                xMaxRotation = 0f;
                zMaxRotation = 0.0f;
                zMinRotation = 0.0f;
            }
            else if (bodyPartIndex == 1)
            {
				localPosition = new Vector3(-0.199f, -0.132f, 0.278f);
                xMaxRotation = 0f;
                zMaxRotation = 0.0f;
                zMinRotation = -116.82f;
                // Doubles the z step to 1.7 degrees per frame, so z reaches -116.82 in about 69
                // frames.
                speedOfRotation = 2f;
            }
            else if (bodyPartIndex == 2)
            {
				localPosition = new Vector3(0f, 0.09f, -0.1f);
                xMaxRotation = 83f;
                zMaxRotation = 0.0f;
                zMinRotation = 0.0f;
            }
            else if (bodyPartIndex == 3)
            {
				localPosition = new Vector3(-0.078f, 0.231f, -0.079f);
                xMaxRotation = 90f;
                zMaxRotation = 0.0f;
                zMinRotation = -50f;
            }
            else if (bodyPartIndex == 4)
            {
				localPosition = new Vector3(0f, 0.300f, 0.090f);
                xMaxRotation = 90f;
                zMaxRotation = 0.0f;
                zMinRotation = 0.0f;
                // Only index 4 turns yRotation, and its first frame clamps it from 180 straight to
                // 0.
                yMaxRotation = 0f;
            }
            else if (bodyPartIndex == 6)
            {
                localPosition = new Vector3(0.03241357f, 0.2802334f, 0.4556476f);
                xMinRotation = 45f;
                xMaxRotation = 0f;
                zMaxRotation = 0.0f;
                zMinRotation = -4f;
            }
            else
            {
                // Any index without its own branch lands here, including 5, which
                // getRandomPosition makes from 2.
                localPosition = new Vector3(-0.18f, 0f, 0.3f);
                xMaxRotation = 0f;
                zMaxRotation = 0.0f;
                zMinRotation = -90f;
            }
        }
		/// <summary>
		/// Runs on arrival. It finds a bone of the squad member at myGridIndex by name, using
		/// bodyPartIndex when it is below 8 and a random index otherwise. If no child has that
		/// name, the squad object is used instead. The rat is then parented to it and starts the
		/// attached phase.
		/// </summary>
		private void getRandomPosition()
		{   
            GameObject squadObj = eventScript.squadAtPosition(myGridIndex);
            string[] attackPostion = { "Bind_Head", "Bind_RightShoulder", "Bind_LeftLeg", "Bind_RightLeg",
						"Bind_LeftUpLeg", "Bind_LeftShoulder", "Bind_RightShoulder",
						"Bind_Spine", "Bind_Spine2" };
            Transform bodyPartObj = null;
            if (squadObj!=null && squadObj.activeSelf)
            {
                Transform[] childs = squadObj.transform.root.GetComponentsInChildren<Transform>();
                int index = UnityEngine.Random.Range(0, attackPostion.Length - 1);
				if (bodyPartIndex == 2)
                    bodyPartIndex = 5;
                if (bodyPartIndex < (attackPostion.Length - 1))
                    index = bodyPartIndex;
                foreach (Transform child in childs)
                {
                    if (child.gameObject.name == attackPostion[index])
                    {
                        // There is no break, so when several children share the name, the last one
                        // wins.
                        bodyPartObj = child;
                    }
                }
                if (bodyPartObj == null)
                    bodyPartObj = squadObj.transform;
            }
            if (bodyPartObj != null)
            {
				editRigidBody(false);
				targetObj = bodyPartObj;
				ratObj.transform.parent = targetObj;
				moveToPoistion = bodyPartObj.position;
				setLocalRotationWithPosition();
				zRotation = 0f;
				xRotation = 0f;
				yRotation = 180f;
				jumingToBodyPart = 1;
				animationState = 1;
				// An immediate hit on attach: action 101 skips the walkActive check, and damage
				// goes to the root of the bone that was just set as targetObj.
				RatstatusTo(1, 101, 1);
                eventScript.playRatAnimation(2);
            }
            else
            {
                // No squad member here: within 0.5 of the goal and still approaching, the rat
                // falls back to retreating.
                float dist = Vector3.Distance(moveToPoistion, ratObj.transform.position);
                if (dist < 0.5f && !isNeedToTarget && justShowActionIndex == 0)
                {
                    moveToPlayerBack(0);
                }
            }
		}
		/// <summary>
		/// Retargets the rat at the object tagged EnemyCtrl. Option 0 moves the goal 3 down and 2
		/// to 3.3 back in z, so (1, 0, 5) becomes (1, -3, between 1.7 and 3). Option 1 jumps at the
		/// object, and index 2 then stops further fallbacks.
		/// </summary>
		private void moveToPlayerBack(int option)
		{
			GameObject playerObj = GameObject.FindWithTag("EnemyCtrl");
			targetObj = playerObj.transform;
			if (option == 1)
			{ 
				moveToPoistion = playerObj.transform.position;
				jumingToBodyPart = 1;
                eventScript.playRatAnimation(3);
				justShowActionIndex = 2;
			}
			else
			{
				moveToPoistion = new Vector3(moveToPoistion.x, (moveToPoistion.y - 3f), moveToPoistion.z - UnityEngine.Random.Range(2f, 3.3f));
				justShowActionIndex = 1;
			}
		}
		private bool distanceForRatAttack()
		{
			
			// Within 0.8 units the rat tries to attach. Farther out, in retreat mode within 2
			// units, it switches to jumping at the player.
			float dist = Vector3.Distance(moveToPoistion, ratObj.transform.position);
			if (dist <= 0.8f)
			{
				getRandomPosition();
				return true;
			}
			else
			{
				if (dist < 0.5f && !isNeedToTarget && justShowActionIndex == 0)
				{
					moveToPlayerBack(0);
				}
				else if (dist < 2f && !isNeedToTarget && justShowActionIndex == 1)
				{
					moveToPlayerBack(1);
				}
			}
			return false;
		}
		/// <summary>
		/// Runs each frame while the rat is attached, stepping the Euler angles toward their limits
		/// and sliding toward the bone offset. For index 0, xRotation goes 0, -1.35, -2.7 and so
		/// on, and stops at -90 after about 67 frames.
		/// </summary>
		private void moveAndRotateTo()
		{
			if (bodyPartIndex == 0)
            {
                xRotation -= 1.35f;
                xRotation = Mathf.Clamp(xRotation, xMinRotation, xMaxRotation);
            }
            else if (bodyPartIndex == 1 || bodyPartIndex == 2 || bodyPartIndex == 3 || bodyPartIndex == 4 || bodyPartIndex == 6)
            {
                xRotation += 0.85f;
                xRotation = Mathf.Clamp(xRotation, 0.0f, xMaxRotation);
            }
            else
            {
                xRotation = 0f;
            }
            if (bodyPartIndex == 4)
            {
                yRotation -= 0.85f;
                yRotation = Mathf.Clamp(yRotation, 0.0f, yMaxRotation);
            }
            else
            {
                yRotation = 180f;
            }
            zRotation -= (0.85f * speedOfRotation);
            zRotation = Mathf.Clamp(zRotation, zMinRotation, zMaxRotation);
            Quaternion rot = Quaternion.Euler(xRotation, yRotation, zRotation);
            ratObj.transform.localEulerAngles = rot.eulerAngles;
            ratObj.transform.localPosition = (Vector3.MoveTowards(ratObj.transform.localPosition, localPosition, UnityEngine.Time.deltaTime * movementSpeed));
		}
		/// <summary>
		/// Does nothing once statusValue is 0 or the rat is hidden. If getRandomPosition attaches
		/// the rat in this call, the walking step still runs once before moveAndRotateTo, in the
		/// same frame.
		/// </summary>
		public void Move()
		{
			if (statusValue == 1 && ratObj != null && ratObj.activeSelf)
            {
                if (walkActive == 1 && animationState == 0)
                {   
                    if (jumingToBodyPart == 0)
                    {
                        distanceForRatAttack();
                    }
                    ratObj.transform.LookAt(targetObj);
                    ratObj.transform.position = UnityEngine.Vector3.MoveTowards(ratObj.transform.position, moveToPoistion, UnityEngine.Time.deltaTime * movementSpeed);
                }
                if (animationState == 1)
                {
                    moveAndRotateTo();
                }
            }
		}
        public void Attack()
        {
           
        }
		public GameObject TargetMe()
		{
			return ratObj;
		}
	}
}
