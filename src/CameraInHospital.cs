/*
 * Turns the camera left and right from finger swipes on iOS and Android, or from the mouse axes on
 * other platforms, starting 1.5 seconds after Start. Update sends input to mltiTouch or
 * runingEditor, and both feed moveWithTouch. moveWithTouch builds target angles in x and y, clamps
 * them, and eases xTouchValue and yTouchValue toward them; only the yaw is applied. Other scripts
 * reach the instance through the static CamScript: setTouchValue switches input and re-seeds the
 * angles from the current rotation, MoveCameraFn switches the yaw range, and CamReset zeroes the
 * angles and the rotation.
 */
using UnityEngine;
using System.Collections;

public class CameraInHospital : MonoBehaviour
{
		public int deleteAfter;
		private float x, y;
		public float xTouchValue, yTouchValue;
		int isXFixed, isYFixed;
		public bool touchEnabled = true;
		int currentActionSelected = -100;
		private float xClampTo = 90;
		float highSpeedFactor;
		float ShootBtnY;
		float ShootBtnX;
		Transform target = null;
		float fingerSpeed = 3, swipeSpeed = 1;
		public bool isMoveStart;
		bool isFinishCameraAnim = false;
		float speedOfGoingBack = 2;
		WaitForSeconds newWait = new WaitForSeconds (0.3f);
		IEnumerator callAfterDelay ()
		{
				yield return newWait;
		}

		public static CameraInHospital CamScript;
		public void MoveCameraFn (bool value)
		{
				isFinishCameraAnim = value;
		}
		public void setTouchValue (bool touchStatus, int option)
		{
				touchEnabled = touchStatus;
				currentActionSelected = option;
				// With option 101, speedOfGoingBack drops to 1 when the yaw is exactly 0 or lies
				// strictly between 40 and 320 degrees. The first branch covers 40 to 70, and the
				// else branch covers 0 and 70 up to 320.
				if (transform.localEulerAngles.y > 0 && transform.localEulerAngles.y < 70) {			
						if (transform.localEulerAngles.y > 40 && option == 101) {
								speedOfGoingBack = 1;
						}
				} else if (transform.localEulerAngles.y < 320 && option == 101) {
						speedOfGoingBack = 1;
				}
				isXFixed = 0;
				isYFixed = 0;
				// Re-seeding from the current rotation lets the next swipe continue from where the
				// camera is now instead of snapping back to stale targets; ClampAngle later folds
				// these 0..360 readings, so 350 becomes -10.
				if (touchEnabled) {
						xTouchValue = transform.localEulerAngles.y;
						yTouchValue = transform.localEulerAngles.x;
						x = xTouchValue;
						y = yTouchValue;
				}
				if (currentActionSelected == 200) {
					
						StopCoroutine ("callAfterDelay");
						StartCoroutine ("callAfterDelay");
				}
		}

		/// <summary>
		/// Angles above 180 are folded back one turn, so 340 becomes -20 and 400 becomes 40 before clamping.
		/// </summary>
		public float ClampAngle (float angle, float min, float max)
		{
				// One turn is added below -360, so -370 becomes -10.
				if (angle < -360)
						angle += 360;
				if (angle > 180)
						angle -= 360;
				return Mathf.Clamp (angle, min, max);
		}
	
		void moveWithTouch (float xValue, float yValue)
		{
				// Horizontal drag adds to yaw and vertical drag is inverted; for example, 10 px at
				// fingerSpeed 3, a 0.02 s frame and swipeSpeed 1 adds 0.6 degrees.
				x += xValue * fingerSpeed * Time.deltaTime * swipeSpeed;
				y -= yValue * fingerSpeed * Time.deltaTime * swipeSpeed;
				y = ClampAngle (y, -20f, 20f);
				// The yaw window is -10..20 until MoveCameraFn(true), then -20..10.
				if (!isFinishCameraAnim)
						x = ClampAngle (x, -10f, 20);
				else
						x = ClampAngle (x, -20f, 10);
				// Each frame closes 48.9% of the remaining gap, so a target 10 degrees away moves
				// the value 4.89 degrees; LerpAngle takes the short way across the 0/360 wrap.
				xTouchValue = Mathf.LerpAngle(xTouchValue, x, 0.489f);
				yTouchValue = Mathf.Lerp(yTouchValue, y, 0.489f);
				
				
				// Pitch is tracked in yTouchValue but only the yaw reaches the transform.
				Quaternion rotation = Quaternion.Euler (0, xTouchValue, 0);
				transform.localEulerAngles = rotation.eulerAngles;
		}

		private void mltiTouch ()
		{
				if (Input.touchCount > 0) {
						foreach (
							Touch touch in Input.touches) {
								if (touch.phase == TouchPhase.Moved) {
										float xValue = touch.position.x;
										float yValue = touch.position.y;
										// Touches in the bottom-right region, at or beyond 75% of
										// the width and at or below 30% of the height, do not turn
										// the camera.
										if (xValue < ShootBtnX || yValue > ShootBtnY) {
												// Drag speed is in pixels per second; 80 or more
												// multiplies the turn by highSpeedFactor.
												if ((touch.deltaPosition / touch.deltaTime).magnitude < 80) {
														swipeSpeed = 1f;
												} else {
														swipeSpeed = highSpeedFactor;
												}
												moveWithTouch (touch.deltaPosition.x, touch.deltaPosition.y);
										}	
								}else if (touch.phase == TouchPhase.Ended) {
										swipeSpeed = 1f;
								}
						}
				}
		}

		private void runingEditor ()
		{
				if (deleteAfter == 1) {
						xClampTo = 90;

				} else if (deleteAfter == 2) {
							xClampTo = 90;
				}
				fingerSpeed = 30;
				xClampTo = 100;
				moveWithTouch (Input.GetAxis ("Mouse X"), Input.GetAxis ("Mouse Y"));
		}
		
		void Update ()
		{
				if (isMoveStart) {
						if (touchEnabled) {
							
								if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
										mltiTouch ();
								} else {					
										runingEditor ();
								}
						}
				}
		}
		void CamStartMove(){
				isMoveStart = true;
		}
		void Start ()
		{
				ShootBtnY = Screen.height * (0.3f);
				ShootBtnX = Screen.width * (0.75f);
				CamScript = this;
				// Input is ignored until CamStartMove sets isMoveStart.
				Invoke ("CamStartMove", 1.5f);
				if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
						if (SystemInfo.deviceModel.Contains ("iPad")) {
								fingerSpeed = 2.5f;
								highSpeedFactor = 1.7f;
						} else {
								fingerSpeed = 3.0f;
								highSpeedFactor = 1.7f;
						}
				} else {
						fingerSpeed = 3.0f;
						highSpeedFactor = 1.7f;
				}		
				if(SystemInfo.deviceModel.Contains("iPad"))
					xClampTo = 37;
				else
					xClampTo = 36;
				// deleteAfter 1 starts the targets from the scene rotation, so the first drag does
				// not jump toward 0.
				if (deleteAfter == 1) {
						xClampTo = 90;
						xTouchValue = transform.localEulerAngles.y;
			yTouchValue = transform.localEulerAngles.x;
			x = xTouchValue;
			y = yTouchValue;
				} else if (deleteAfter == 2) {
						xClampTo = 45;
				}
		}
	
		public void CamReset ()
		{
			xTouchValue = 0f;
			yTouchValue = 0f;
			x = xTouchValue;
			y = yTouchValue;
			Quaternion rotation = Quaternion.Euler (yTouchValue, xTouchValue, 0);
				transform.localEulerAngles = rotation.eulerAngles;
		}
}
