using UnityEngine;
using System.Collections;

/// <summary>
/// The trench home's touch camera (HomeUI's objectsInUI[1]): while touch is on, a drag turns the
/// view left and right within its window. HomeUI turns touch off while the camera moves or a hint is
/// up and back on when it is free; the option it names is not needed here.
/// </summary>
public class CameraInGarage : MonoBehaviour
{
		private float x, y;
		public float xTouchValue, yTouchValue;
		public bool touchEnabled = true;
		float highSpeedFactor = 1.7f;
		float ShootBtnY;
		float ShootBtnX;
		float fingerSpeed = 3, swipeSpeed = 1;

		void Start ()
		{
				ShootBtnY = Screen.height * (0.3f);
				ShootBtnX = Screen.width * (0.75f);
		}

		public void setTouchValue (bool touchStatus, int option)
		{
				touchEnabled = touchStatus;
				// Seeds the smoothed and target angles from the current rotation so enabling touch
				// does not make the view jump.
				if (touchEnabled) {
						xTouchValue = Mathf.DeltaAngle (0f, transform.localEulerAngles.y);
						yTouchValue = Mathf.DeltaAngle (0f, transform.localEulerAngles.x);
						x = xTouchValue;
						y = yTouchValue;
				}
		}

		/// <summary>
		/// Only one full turn is folded back, so 400 becomes 40 before clamping.
		/// </summary>
		public float ClampAngle (float angle, float min, float max)
		{
				if (angle < -360)
						angle += 360;
				if (angle > 360)
						angle -= 360;
				return Mathf.Clamp (angle, min, max);
		}

		void moveWithTouch (float xValue, float yValue)
		{
				x += xValue * fingerSpeed * Time.deltaTime * swipeSpeed;
				y -= yValue * fingerSpeed * Time.deltaTime * swipeSpeed;
				y = ClampAngle (y, -20f, 20f);
				x = ClampAngle (x, -20f, 20f);
				xTouchValue = Mathf.Lerp (xTouchValue, x, 0.489f);
				yTouchValue = Mathf.Lerp (yTouchValue, y, 0.489f);
				transform.localEulerAngles = Quaternion.Euler (0, xTouchValue, 0).eulerAngles;
		}

		private void mltiTouch ()
		{
				foreach (Touch touch in Input.touches) {
						if (touch.phase == TouchPhase.Moved) {
								// Touches in the lower-right corner are the buttons' and do not turn
								// the view.
								if (touch.position.x < ShootBtnX || touch.position.y > ShootBtnY) {
										if ((touch.deltaPosition / touch.deltaTime).magnitude < 80) {
												swipeSpeed = 1f;
										} else {
												swipeSpeed = highSpeedFactor;
										}
										moveWithTouch (touch.deltaPosition.x, touch.deltaPosition.y);
								}
						} else if (touch.phase == TouchPhase.Ended) {
								swipeSpeed = 1f;
						}
				}
		}

		void Update ()
		{
				if (touchEnabled) {
						if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
								mltiTouch ();
						} else if (Input.GetMouseButton (0)) {
								// Mouse axis values are far smaller than touch deltas.
								fingerSpeed = 30;
								moveWithTouch (Input.GetAxis ("Mouse X"), Input.GetAxis ("Mouse Y"));
						}
				}
		}
}
