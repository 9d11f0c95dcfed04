/*
 * Turns the camera horizontally from input. On Android and iPhone, each moving touch turns it in
 * place. Elsewhere, horizontal mouse motion orbits it around target at distance. Both paths add to
 * the yaw x, clamp it via camAngle to xMin..xMax and keep the pitch at yAngle. LateUpdate picks
 * the path each frame and does nothing until target is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class CamMoveUpDated : MonoBehaviour {

	public Transform target; 
	private float x = 0.0f; 
	private float xTouchValue;
	public float distance = 5.0f; 
	public float xSpeed = 120.0f;
	public float xMin = -20f; 
	public float xMax = 120f;
	public float yAngle = 23f;
	// Use this for initialization
	void Start () { 

		Vector3 angles = transform.eulerAngles;
		x = angles.y;
        // Mobile starts the accumulated yaw at 0 but seeds the smoothed value with the current
        // local yaw, so the first touch eases from where the camera already faces.
        if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            x = 0;
            xTouchValue = transform.localEulerAngles.y;
        }

	} 
	private void moveWithTouch(float xValue,float yValue)
    {

        // With the defaults, a 1-pixel delta gives 1 × 120 × 5 × 0.02 = 12 degrees.
        x += xValue * xSpeed * distance * 0.02f;
        x = camAngle(x, xMin, xMax);
        xTouchValue = Mathf.Lerp(xTouchValue, x, 0.489f);
        Quaternion rotationX = Quaternion.Euler(yAngle, xTouchValue, 0);

        transform.localEulerAngles = rotationX.eulerAngles;

    }
	private void mltiTouch() {
		if (Input.touchCount > 0)
         {
             foreach (Touch touch in Input.touches)
             {
                 if (touch.phase == TouchPhase.Moved)
                 {
                     float screenX = touch.position.x;
                     float screenY = touch.position.y;
                     moveWithTouch(touch.deltaPosition.x, touch.deltaPosition.y);
                 }
            }
         }
    }
    private void runingEditor()
    {
        x += Input.GetAxis("Mouse X") * xSpeed * distance * 0.02f;
        x = camAngle(x, xMin, xMax);
        Quaternion rotation = Quaternion.Euler(yAngle, x, 0);

        Vector3 negDistance = new Vector3(0.0f, 0.0f, -distance);
        Vector3 position = rotation * negDistance + target.position;

        transform.rotation = rotation;
        transform.position = position;
    }

	void LateUpdate () { 
		if (target)
		{

			if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            {
                mltiTouch();
            }
            else{
                runingEditor();
            }

		}

	}
	public float camAngle(float angle,float min,float max) {

		if(angle < -360f) {
			angle += 360f;
		}
		if(angle > 360) {
			angle -= 360f;
		}
		// Wraps once by 360, then clamps, so 400 becomes 40, which is inside the default -20..120.
		return Mathf.Clamp(angle,min,max);
	}
}
