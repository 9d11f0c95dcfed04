/*
 * Pans the LocalCamera object with a one-finger drag inside moving limits, and zooms UICamera's
 * field of view by pinch or scroll wheel. Each frame, unless the sibling CameraPan has
 * isSwipeDisabled set, Zooming runs first; it returns true to suppress panning during a two-finger
 * pinch, or when the field of view is at its maximum, where it also recenters LocalCamera. Zoom
 * changes the field of view, derives the pan speed from it, and shifts the pan limits within the
 * inspector Bounds.
 */
using UnityEngine;

public class MoveObjectOnScreen : MonoBehaviour {

	[SerializeField]
	private Camera UICamera;
	[SerializeField]
	private float[] fov = new float[2]{ 20f, 60f };
	public float zoomSpeed;
	private float leftLimit = -10f;
	private float rightLimit = 10f;
	private float upperLimit = 10f;
	private float lowerLimit = -10f;
	[SerializeField]
	private float DeltaDistanceOffset=20.0f;
	public float lowerSpeedValue;
	public float speedControlFactor;
	/// <summary>
	/// Each Bounds clamps the matching pan limit when Zoom shifts it.
	/// </summary>
	[SerializeField]
	private Bounds left;
	[SerializeField]
	private Bounds right;
	[SerializeField]
	private Bounds up;
	[SerializeField]
	private Bounds down;
	[System.Serializable]
	struct Bounds{
		public float lower;
		public float higher;
	}
	public float minimumSwipeDistance=5.0f;
	private float x1, x2, y1, y2;
	private float xDragDistance, yDragDistance;
	private float orginalXpos, orginalYpos;
	[SerializeField]private GameObject LocalCamera;
	private float calCulatedX, calCulatedY;
	public float speed;

	// Use this for initialization
	void Start () {
		// lowerSpeedValue comes from the unscaled inspector speed. For example, speed 1 with
		// factor 2 gives a lower value of 0.2 and a speed of 2.
		lowerSpeedValue = speed/5.0f;
		speed = speed*speedControlFactor;
	}
	
	// Update is called once per frame
	void Update () {
		// Needs a CameraPan on the same object, or GetComponent returns null and this line throws.
		if(!GetComponent<CameraPan>().isSwipeDisabled)
		doZoomingAndSwipe ();
	}

	private void doZoomingAndSwipe()
	{
		
		if (!Zooming () && Input.touchCount > 0) {
			if (Input.GetTouch (0).phase == TouchPhase.Moved) {
				Vector2 diff = Input.GetTouch (0).deltaPosition;
				// Moves opposite to the finger's drag, scaled by speed and frame time, and then
				// clamps x and y to the current limits.
				LocalCamera.transform.Translate (new Vector3 (-diff.x * speed * Time.deltaTime, -diff.y * speed*Time.deltaTime, 0f), Space.Self);

				if (LocalCamera.transform.localPosition.x < leftLimit) {
					LocalCamera.transform.localPosition = new Vector3 (leftLimit, LocalCamera.transform.localPosition.y, LocalCamera.transform.localPosition.z);
				}
				if (LocalCamera.transform.localPosition.x > rightLimit) {
					LocalCamera.transform.localPosition = new Vector3 (rightLimit, LocalCamera.transform.localPosition.y, LocalCamera.transform.localPosition.z);
				}
				if (LocalCamera.transform.localPosition.y > upperLimit) {
					LocalCamera.transform.localPosition = new Vector3 (LocalCamera.transform.localPosition.x, upperLimit, LocalCamera.transform.localPosition.z);
				}
				if (LocalCamera.transform.localPosition.y < lowerLimit) {
					LocalCamera.transform.localPosition = new Vector3 (LocalCamera.transform.localPosition.x, lowerLimit, LocalCamera.transform.localPosition.z);
				}

			}
		}
	}
	
	/// <summary>
	/// In a pinch, the difference is positive when the fingers close, which widens the field of
	/// view. For example, a distance of 300 before and 250 now gives 50, above the default offset
	/// of 20. Any two-finger frame returns true, even below the offset.
	/// </summary>
	private bool Zooming()
	{
		if(Input.touchCount==2)
		{
			Touch touchOne=Input.GetTouch(0);
			Touch touchTwo=Input.GetTouch(1);
			
			Vector2 touchOneBeforeMovePosition = touchOne.position - touchOne.deltaPosition;
			Vector2 touchTwoBeforeMovePosition = touchTwo.position - touchTwo.deltaPosition;
			
			float previousMagnitude = (touchOneBeforeMovePosition - touchTwoBeforeMovePosition).magnitude;
			float currentMagnitude = (touchOne.position - touchTwo.position).magnitude;
			
			//Compare the difference with previousMagnitude
			float deltaMagnitudeDiff = previousMagnitude - currentMagnitude;
			if (Mathf.Abs(deltaMagnitudeDiff) > DeltaDistanceOffset) {
				Zoom (deltaMagnitudeDiff, zoomSpeed);
			}
			return true;
		}
		else {

			float axis = Input.GetAxis ("Mouse ScrollWheel");
			if (axis != 0) {					
				Zoom (axis, zoomSpeed);
			} 
			// Below the widest field of view, panning is allowed; at it, the camera snaps to the
			// local origin and panning is blocked.
			if (UICamera.fieldOfView < fov [1]) {
				return false;
			}
			LocalCamera.transform.localPosition = Vector3.zero;

			return true;
		} 
	}

	/// <summary>
	/// At the narrowest field of view speed becomes lowerSpeedValue; otherwise it is fov/max times
	/// the factor, e.g. 40/60 × 2 ≈ 1.33. Limits step by zoomSpeedLocal once per call, not by the
	/// size of the delta.
	/// </summary>
	private void Zoom(float deltaMagnitudeDiff, float zoomSpeedLocal)
	{
		UICamera.fieldOfView += deltaMagnitudeDiff * zoomSpeedLocal * Time.deltaTime;
		UICamera.fieldOfView = Mathf.Clamp (UICamera.fieldOfView, fov [0], fov [1]);

		if (UICamera.fieldOfView == fov [0]) {
			speed = lowerSpeedValue;
		} else {
			speed = UICamera.fieldOfView / fov [1];
			speed = speed*speedControlFactor;
		}

		// Widening the field of view pulls every limit toward the center, and narrowing it pushes
		// them out, each within its Bounds.
		if (deltaMagnitudeDiff > 0) {
			leftLimit = Mathf.Clamp ((leftLimit + zoomSpeedLocal), left.lower,left.higher);
			rightLimit = Mathf.Clamp ((rightLimit - zoomSpeedLocal),right.lower,right.higher);
			upperLimit = Mathf.Clamp ((upperLimit - zoomSpeedLocal),up.lower,up.higher);
			lowerLimit = Mathf.Clamp ((lowerLimit + zoomSpeedLocal),down.lower,down.higher);
		} else {
			leftLimit = Mathf.Clamp ((leftLimit - zoomSpeedLocal),left.lower,left.higher);
			rightLimit = Mathf.Clamp ((rightLimit + zoomSpeedLocal),right.lower,right.higher);
			upperLimit = Mathf.Clamp ((upperLimit + zoomSpeedLocal),up.lower,up.higher);
			lowerLimit = Mathf.Clamp ((lowerLimit - zoomSpeedLocal),down.lower,down.higher);
		}
	}

	private void UpdateOld()
	{
		if(cameraOnMove)
		{
			smoothCameraMove ();
		}
		MouseControl ();
	}
	private bool cameraOnMove = false;

	private void MouseControl()
	{
		if (Input.GetMouseButtonDown (0)) {
			x1 = Input.mousePosition.x;
			y1 = Input.mousePosition.y;
		}
		if (Input.GetMouseButton (0)) {
			if (Mathf.Abs(x1- Input.mousePosition.x) >  minimumSwipeDistance) {
				x2 = Input.mousePosition.x;
				checkXPos ();
				x1 = Input.mousePosition.x;
			}

			if (Mathf.Abs(y1-Input.mousePosition.y)> minimumSwipeDistance) {
				y2 = Input.mousePosition.y;
				checkYPos ();
				y1 = Input.mousePosition.y;
			}
		} 
	}

	private void checkXPos()
	{
		xDragDistance = x2 - x1;
		if (xDragDistance > 0f) {
			xDragDistance = Mathf.Clamp (xDragDistance / 20f, 0, 20f);
		} else if (xDragDistance < 0f) {
			xDragDistance = Mathf.Clamp (xDragDistance / 20f, -20f, 0f);
		}
		cameraOnMove = true;
		orginalXpos = LocalCamera.transform.localPosition.x;
	}

	private void checkYPos()
	{
		yDragDistance = y2 - y1;
		if (yDragDistance > 0f) {
			yDragDistance = Mathf.Clamp (yDragDistance / 20f, 0, 20f);
		} else if (yDragDistance < 0f) {
			yDragDistance = Mathf.Clamp (yDragDistance / 20f, -20f, 0f);
		}
		cameraOnMove = true;
		orginalYpos = LocalCamera.transform.localPosition.z;
	}

	private void smoothCameraMove()
	{
		calCulatedX = orginalXpos + xDragDistance;
		calCulatedY = orginalYpos + yDragDistance;
		Vector3 newPos = new Vector3 (calCulatedX,LocalCamera.transform.localPosition.y , calCulatedY);
		LocalCamera.transform.localPosition = newPos;
		if (Mathf.RoundToInt (orginalXpos + xDragDistance - LocalCamera.transform.localPosition.x) == 0) {
			cameraOnMove = false;
		}
		if (Mathf.RoundToInt (orginalYpos + yDragDistance - LocalCamera.transform.localPosition.z) == 0) {
			cameraOnMove = false;
		}

	}
}
