/*
 * Pans, zooms and resets a camera that moves in its parent's local space. Zoom changes the main
 * camera's field of view between 20 and 60 degrees, widens or narrows the pan limits with it, and
 * rescales the pan speed. Mouse drags are cut into steps of at least minimumSwipeDistance pixels;
 * each step sets a target offset that smoothCameraMove eases toward, clamped to the current
 * limits. Each frame, Update eases the camera back to its start pose while backToOrginal is set,
 * or to a saved player spot while backPlayerPos is set in the French town scene. BtnAction changes
 * the base speed that zoom scales.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class CameraPan : MonoBehaviour
{
    public Text cameraValue;
    [SerializeField]
    private GameObject LocalCamera;
    public bool backToOrginal = false;
    public bool backPlayerPos = false;
    public bool isSwipeDisabled = false;
    public int speed = 0;
    int tempSpeed = 0;
    Transform myparent;
    /// <summary>
    /// Pair of inspector values per pan direction: lower is the starting limit, and higher is the
    /// farthest that zooming in can push that limit.
    /// </summary>
    [Serializable]
    private struct Bounds
    {
        public float lower;
        public float higher;
    }


    ///To get the Tap Moment
    float x1, x2, y1, y2;
    bool cameraOnMove = false;
    float xDragDistance, yDragDistance;
    [SerializeField]
    Bounds left;
    [SerializeField]
    Bounds right;
    [SerializeField]
    Bounds up;
    [SerializeField]
    Bounds down;

    /// <summary>
    /// Camera position taken at the last drag step; smoothCameraMove aims for this plus the drag
    /// offset.
    /// </summary>
    float orginalXpos = 0;
    float orginalYpos = 0;

    float calCulatedX = 0;
    float calCulatedY = 0;

    Vector3 orginalPos;

    Vector3 PlayerorginalPos;
    Vector3 PlayeAnimPos;
    public GameObject playerCameraobj;

    [SerializeField]
    Camera UICamera;
    bool isFrenchView = false;

    [SerializeField]
    Transform theRootWhereaAnimatorResigdes;

    /// <summary>
    /// Base pan speed; Start and BtnAction copy it into speed and tempSpeed, and Zoom scales speed
    /// down from tempSpeed.
    /// </summary>
    private int SpeedTemp = 100;
    private float zoomSpeed = 1;
    public float minimumSwipeDistance = 30.0f;
    private float leftLimit = -10.0f;
    private float rightLimit = 10.0f;
    private float upperLimit = 10.0f;
    private float lowerLimit = -10.0f;
    public float resetFeildOfViewValue = 60.0f;
    public float resetSpeed = 1.0f;

    // Use this for initialization 
    void Start()
    {
        LocalCamera = this.transform.gameObject;
        orginalPos = LocalCamera.transform.localPosition;
        // Only in this scene is a player camera position saved and the player reset in Update
        // enabled.
        if (Application.loadedLevelName == "FrenchTown_GridView")
        {
            PlayerorginalPos = playerCameraobj.transform.position;
            isFrenchView = true;
        }
        UICamera = Camera.main;
        tempSpeed = speed;
        myparent = transform.parent;
        // Pan limits start at each direction's lower value and move toward higher as the view
        // zooms in.
        leftLimit = left.lower;
        rightLimit = right.lower;
        upperLimit = up.lower;
        lowerLimit = down.lower;
        speed = SpeedTemp;
        tempSpeed = SpeedTemp;
    }


    void Zooming()
    {
        if (Input.touchSupported)
        {
            if (Input.touchCount == 2)
            {
                var firstTouch = Input.GetTouch(0);
                var secondTouch = Input.GetTouch(1);

                var firstTouchPrevPos = firstTouch.position - firstTouch.deltaPosition;
                var secondTouchPrevPos = secondTouch.position - secondTouch.deltaPosition;

                var previousFingerPointsGap = Vector2.Distance(firstTouchPrevPos, secondTouchPrevPos);
                var currentFingerPointsGap = Vector2.Distance(firstTouch.position, secondTouch.position);

                // Positive when the fingers pinch together, which raises the field of view and
                // zooms out; spreading the fingers gives a negative value.
                var deltaMagnitudeDiff = previousFingerPointsGap - currentFingerPointsGap;

                Zoom(deltaMagnitudeDiff, zoomSpeed);
            }
        }
        else
        {
            var deltaMagnitudeDiffMouse = Input.GetAxis("Mouse ScrollWheel");
            if (deltaMagnitudeDiffMouse != 0)
            {
                Zoom(deltaMagnitudeDiffMouse, zoomSpeed);
            }
        }
    }


    void Zoom(float deltaMagnitudeDiff, float zoomSpeedLocal)
    {
        UICamera.fieldOfView += deltaMagnitudeDiff * zoomSpeedLocal;
        UICamera.fieldOfView = Mathf.Clamp(UICamera.fieldOfView, 20.0f, 60.0f);

        // A negative difference lowers the field of view, and each limit moves one zoom step
        // outward so a closer view can pan further.
        if (deltaMagnitudeDiff < 0)
        {
            // Taking Min and Max lets the left and down ranges be clamped whichever of their two
            // values is larger.
            leftLimit = Mathf.Clamp(leftLimit + (zoomSpeedLocal * -1), Mathf.Min(left.lower, left.higher), Mathf.Max(left.lower, left.higher));
            rightLimit = Mathf.Clamp(rightLimit + (zoomSpeedLocal * 1), right.lower, right.higher);
            upperLimit = Mathf.Clamp(upperLimit + (zoomSpeedLocal * 1), up.lower, up.higher);
            lowerLimit = Mathf.Clamp(lowerLimit + (zoomSpeedLocal * -1), Mathf.Min(down.lower, down.higher), Mathf.Max(down.lower, down.higher));
        }
        else
        {
            leftLimit = Mathf.Clamp(leftLimit + (zoomSpeedLocal * 1), Mathf.Min(left.lower, left.higher), Mathf.Max(left.lower, left.higher));
            rightLimit = Mathf.Clamp(rightLimit + (zoomSpeedLocal * -1), right.lower, right.higher);
            upperLimit = Mathf.Clamp(upperLimit + (zoomSpeedLocal * -1), up.lower, up.higher);
            lowerLimit = Mathf.Clamp(lowerLimit + (zoomSpeedLocal * 1), Mathf.Min(down.lower, down.higher), Mathf.Max(down.lower, down.higher));
        }

        // Integer math: with tempSpeed 100, a field of view of 40 and a reset value of 60,
        // ceil(6.67) = 7, and 100 * 7 / 10 = 70, so panning slows as the view zooms in.
        speed = tempSpeed * Mathf.CeilToInt((UICamera.fieldOfView / resetFeildOfViewValue) * 10) / 10;
    }

    void Update()
    {
        // Both resets ease a little each frame and keep running for as long as their public flags
        // stay set.
        if (backToOrginal && !backPlayerPos)
        {
            resetToOrginalState();
        }
        if (backPlayerPos && isFrenchView)
        {
            resetToPlayerPos();
        }
    }

    void MouseControl()
    {
        if (Input.GetMouseButtonDown(0))
        {
            x1 = Input.mousePosition.x;
            y1 = Input.mousePosition.y;
        }

        if (Input.GetMouseButton(0))
        {
            // The anchor moves to the pointer after each step, so a long drag gives a run of steps
            // rather than one large move.
            if (Mathf.Abs(x1 - Input.mousePosition.x) > minimumSwipeDistance)
            {
                x2 = Input.mousePosition.x;
                checkXPos();
                x1 = Input.mousePosition.x;
            }

            if (Mathf.Abs(y1 - Input.mousePosition.y) > minimumSwipeDistance)
            {
                y2 = Input.mousePosition.y;
                checkYPos();
                y1 = Input.mousePosition.y;
            }
        }
    }

    void checkXPos()
    {
        xDragDistance = x2 - x1;

        if (xDragDistance > 0)
        {
            // Dividing by 20, capping at 20 units and negating moves the camera opposite to the
            // drag; for example, +100 px gives an offset of -5.
            xDragDistance = Mathf.Clamp(xDragDistance / 20, 0, 20) * -1;
        }
        else if (xDragDistance < 0)
        {
            xDragDistance = Mathf.Clamp(xDragDistance / 20, -20, 0) * -1;
        }

        cameraOnMove = true;
        orginalXpos = LocalCamera.transform.localPosition.x;
    }

    void checkYPos()
    {
        yDragDistance = y2 - y1;

        if (yDragDistance > 0)
        {
            yDragDistance = Mathf.Clamp(yDragDistance / 20, 0, 20) * -1;
        }
        else if (yDragDistance < 0)
        {
            yDragDistance = Mathf.Clamp(yDragDistance / 20, -20, 0) * -1;
        }

        orginalYpos = LocalCamera.transform.localPosition.y;
        cameraOnMove = true;
    }



    void smoothCameraMove()
    {
        // Mathf.Lerp clamps t to 1; with speed 100 and a 0.016 s frame, t is 1.6, so the camera
        // reaches its target in one frame.
        calCulatedX = Mathf.Lerp(LocalCamera.transform.localPosition.x, orginalXpos + xDragDistance, Time.deltaTime * speed);
        calCulatedY = Mathf.Lerp(LocalCamera.transform.localPosition.y, orginalYpos + yDragDistance, Time.deltaTime * speed);

        Vector3 tempPos = new Vector3(Mathf.Clamp(calCulatedX, leftLimit, rightLimit), Mathf.Clamp(calCulatedY, lowerLimit, upperLimit), LocalCamera.transform.localPosition.z);
        LocalCamera.transform.localPosition = tempPos;

        // Motion stops when the rounded distance left is zero, or when the rounded position equals
        // a limit, which can only match when that limit is a whole number.
        if (Mathf.RoundToInt(orginalXpos + xDragDistance - LocalCamera.transform.localPosition.x) == 0 || Mathf.RoundToInt(calCulatedX) == leftLimit || Mathf.RoundToInt(calCulatedX) == rightLimit)
        {
            cameraOnMove = false;
        }

        if (Mathf.RoundToInt(orginalYpos + yDragDistance - LocalCamera.transform.localPosition.y) == 0 || Mathf.RoundToInt(calCulatedY) == upperLimit || Mathf.RoundToInt(calCulatedY) == lowerLimit)
        {
            cameraOnMove = false;
        }
    }


    void resetToOrginalState()
    {
        // Eases the field of view, position and rotation back toward their start values; a higher
        // resetSpeed gets there faster.
        UICamera.fieldOfView = Mathf.Lerp(UICamera.fieldOfView, resetFeildOfViewValue, Time.deltaTime * resetSpeed);
        LocalCamera.transform.localPosition = Vector3.Lerp(transform.localPosition, orginalPos, Time.deltaTime * resetSpeed);
        LocalCamera.transform.localRotation = Quaternion.Slerp(LocalCamera.transform.localRotation, Quaternion.identity, Time.deltaTime * resetSpeed);
    }

    void resetToPlayerPos()
    {
        // The saved FrenchPlayerGunPos picks one of two fixed local positions, replacing the one
        // saved in Start.
        if (PlayerPrefs.GetInt("FrenchPlayerGunPos") == 0)
        {
            PlayerorginalPos = new Vector3(-8.0f, 0.2f, 5.0f);
        }
        else
        {
            PlayerorginalPos = new Vector3(7.0f, 0.2f, 4.6f);
        }
        LocalCamera.transform.localPosition = Vector3.Lerp(transform.localPosition, PlayerorginalPos, Time.deltaTime * resetSpeed);
    }

    public void MovePosition(float yVal)
    {
        // Keeps the original x and z and changes only the height.
        Vector3 temp = new Vector3(orginalPos.x, yVal, orginalPos.z);
        LocalCamera.transform.localPosition = temp;
    }

    public void BtnAction(int type)
    {
        // Type 0 raises the base speed by 2 and type 1 lowers it by 2; any other value keeps it
        // but still resets speed, which drops the zoom scaling.
        switch (type)
        {
            case 0:
                SpeedTemp += 2;
                break;
            case 1:
                SpeedTemp -= 2;
                break;
        }
        speed = SpeedTemp;
        tempSpeed = SpeedTemp;
    }

}
