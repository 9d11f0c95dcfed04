/*
 * Scrolls scrollObj along a fixed path while canScroll is set, taking finger drags on mobile and
 * mouse axes elsewhere. Raw input builds up in x and y; moveCameraInMap clamps x, derives the
 * depth from it unless scrollY is set, and smooths position and yaw. Touch begin and end send
 * codes 2 and 3 to HomeUI. scrollAction(true) seeds the state from the object's current pose so
 * scrolling picks up where it stands; scrollAction(false) stops it and lets moveToZero ease the
 * object back to the origin.
 */
using UnityEngine;

public class CameraScroll : MonoBehaviour {


    public GameObject scrollObj,homeObj;

    private HomeUI homeUiScript;
    bool scrollY;
    private bool editorCanMove = true;
    private bool scrollX = true;
    private bool canScroll,isReseted;

    private float x, y;
    private float tempX, tempY;
    float yRotation;
    float yTempRotation;
    /// <summary>
    /// Multiplier on raw input; touch moves switch it between 0.06 and highSpeedFactor, a touch end
    /// sets 0.2, and the editor uses 2.0.
    /// </summary>
    private float swipeSpeed = 0.06f;
    private float highSpeedFactor = 0.1f;

    void moveToZero()
    {
        // Moves toward the origin at 3 units per second, with yaw following seven times the
        // current x.
        if (!isReseted) {
            scrollObj.transform.localPosition = Vector3.MoveTowards (scrollObj.transform.localPosition, Vector3.zero, Time.deltaTime * 3.0f);
			yRotation = scrollObj.transform.localPosition.x * 7f;
			yTempRotation = Mathf.Lerp (yTempRotation, yRotation, 0.489f);
			Quaternion rot = Quaternion.Euler (0f, yTempRotation, 0f);
			scrollObj.transform.localEulerAngles = rot.eulerAngles;
        }
    }


    void moveCameraInMap()
    {
        // Equal bounds pin y to -0.45 whatever the input; x may range from -1.34 to 2.1.
        y = ClampAngle(y, -0.45f, -0.45f);
        x = ClampAngle(x, -1.34f, 2.1f);
        tempX = Mathf.Lerp(tempX, x, 0.489f);
        if (!scrollY) {
            // Depth follows x: for example, tempX = 1 gives ((1 + 0.1) / 10) * -1 = -0.11.
            tempY = ((tempX + 0.1f) / 10) * -1;
        }
        if (!scrollX) {
            tempX = 0;
        }
        scrollObj.transform.localPosition = new Vector3(tempX, 0f, tempY);
        // Yaw is seven times x, clamped to -30..0: x = 1 gives 7, which clamps to 0, and x = -1
        // gives -7, so the object only turns at negative x.
        yRotation = tempX * 7f;
        yRotation = ClampAngle(yRotation, -30f, 0f);
        yTempRotation = Mathf.Lerp(yTempRotation, yRotation, 0.489f);
        Quaternion rot = Quaternion.Euler(0f, yTempRotation, 0f);
        scrollObj.transform.localEulerAngles = rot.eulerAngles;
    }

    
    void moveWithTouch(float xValue, float yValue)
    {
        x += xValue * Time.deltaTime * swipeSpeed;
        y += yValue * Time.deltaTime * swipeSpeed;
        moveCameraInMap();
    }


    void shakeCtrl(bool value)
    {
        if (homeUiScript == null)
        {
            homeUiScript = GetComponent<HomeUI>();
        }
        if (!value)
        {
            homeUiScript.doActionInUI(3);
        }
        else
        {
            homeUiScript.doActionInUI(2);
        }  
    }

    void mltiTouch()
    {
        if (Input.touchCount > 0)
        {
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Began)
                {
                    //Is CALLED only once when you touch the surface
                    shakeCtrl(true);
                }
                else if (touch.phase == TouchPhase.Moved)
                {
                    //Is CALLED ONCE PER TOUCH when you move your finger around the surface
                    float xValueInMove = touch.position.x;
                    float yValueInMove = touch.position.y;

                    // Speed in pixels per second: a slow drag under 80 keeps fine control, and a
                    // faster one uses highSpeedFactor.
                    Vector2 currentSwipeSpeed = touch.deltaPosition / touch.deltaTime;

                    if (currentSwipeSpeed.magnitude < 80)
                    {
                        swipeSpeed = 0.06f;
                    }
                    else
                    {
                        swipeSpeed = highSpeedFactor;
                    }

                    moveWithTouch(touch.deltaPosition.x, touch.deltaPosition.y);
                }
                else if (touch.phase == TouchPhase.Ended)
                {
                    // The next move starts at 0.2 until its first Moved sample picks a speed
                    // again.
                    swipeSpeed = 0.2f;
                    //Is CALLED once per touch WHEN YOU TAKE THE FINGER FROM THE SURFACE
                    shakeCtrl(false);
                }
            }
        }
    }

    void TapSelect()
    {
        mltiTouch();
    }

    void forEditor()
    {
        if (editorCanMove)
        {
            swipeSpeed = 2.0f;
            moveWithTouch(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y"));
        }

        if (Input.GetKeyDown("space"))
        {
            // Space toggles mouse-driven scrolling on and off.
            editorCanMove = !editorCanMove;
        }
    }

    void Update()
    {
        if (canScroll)
        {

            if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
            {
                TapSelect();
            }
            else
            {
                forEditor();
            }
        }
        else
        {
            moveToZero();
        }
    }
    

    public float ClampAngle(float angle, float min, float max)
    {
        // Unwraps by at most one full turn before clamping.
        if (angle < -360F)
            angle += 360F;
        if (angle > 360F)
            angle -= 360F;
        return Mathf.Clamp(angle, min, max);
    }

    public void scrollAction(bool value)
    {
        if (value)
        {
            tempX = scrollObj.transform.localPosition.x;
            tempY = scrollObj.transform.localPosition.z;

            x = tempX;
            y = tempY;

            // DeltaAngle gives a signed angle, so a stored 330 degrees becomes -30, inside the
            // -30..0 yaw range.
            yTempRotation = Mathf.DeltaAngle(0f, scrollObj.transform.localEulerAngles.y);
            yRotation = yTempRotation;
        }
        else
        {
            isReseted = false;
        }
        editorCanMove = value;
        canScroll = value;
    }

    void Start()
    {
        editorCanMove = false;
        canScroll = false;
        isReseted = true;

        homeUiScript = homeObj.GetComponent<HomeUI>();
    }

}
