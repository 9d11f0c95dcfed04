/*
 * Drives a map object from touch swipes on mobile, or from mouse movement on other platforms,
 * turning input into a smoothed sideways slide, a matching depth offset and a small yaw. Update
 * reads input only while canScroll is set. scrollInMap toggles canScroll and, when enabling, seeds
 * the target and smoothed values from the object's current transform. Input handlers add scaled
 * deltas to x and y, then moveCameraInMap clamps and smooths them and writes the transform.
 * eventCall passes options to the MapPage component that Start finds on mapObj.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapCameraEvents : MonoBehaviour
{
    public GameObject mapObj;
    MapPage mapScript;

    public GameObject scrollObj;
    bool scrollY = false;
    bool scrollX = true;
    bool canScroll = false;
    bool editorCanMove = true;  // for editor
    bool isReseted = false;

    float x = 0;
    float y = 0;
    float tempX = 0;
    float tempY = 0;

    float yRotation = 0;
    float yTempRotation = 0;

    float swipeSpeed = 0.06f;
    Vector3 scrollObjDefault = new Vector3(0f, 0f, 0.47f);
    float highSpeedFactor = 0.1f;

    void Start()
    {
        mapScript = mapObj.GetComponent<MapPage>();
    }

    public void eventCall(int option)
    {
        mapScript.doActionFromOther(option);
        if (option == 1)
        {
        }
    }

    private void moveToZero()
    {
        if (!isReseted)
        {
            // Steps toward scrollObjDefault at 3 units per second, and derives the yaw from x
            // without the clamp that moveCameraInMap applies.
            scrollObj.transform.localPosition = Vector3.MoveTowards(scrollObj.transform.localPosition, scrollObjDefault, Time.deltaTime * 3);
            yRotation = scrollObj.transform.localPosition.x * 7;
            yTempRotation = Mathf.Lerp(yTempRotation, yRotation, 0.489f);
            Quaternion rotation = Quaternion.Euler(0, yTempRotation, 0);
            scrollObj.transform.localEulerAngles = rotation.eulerAngles;
        }
    }

    private void moveCameraInMap()
    {
        // Min equals max, so y always ends as -0.45, while x stays within -0.5 to 0.51.
        y = ClampAngle(y, -0.45f, -0.45f);
        x = ClampAngle(x, -0.5f, 0.51f);

        // Each frame closes about 49% of the remaining gap, e.g. moving from 0 toward 0.2 gives
        // 0.098, so the easing depends on frame rate.
        tempX = Mathf.Lerp(tempX, x, 0.489f);  // restore speed,  lowAmount bigger long time
        if (!scrollY)
        {
            // Depth follows the slide: tempX 0.5 gives -0.06 and tempX -0.5 gives 0.04.
            tempY = (tempX + 0.1f) / 10f * -1f;
        }
        if (!scrollX)
        {
            tempX = 0;
        }
        scrollObj.transform.localPosition = new Vector3(tempX, 0, tempY);

        yRotation = tempX * 7;
        // The x range gives roughly -3.5 to 3.57 degrees, and this clamp cuts any positive yaw to
        // 0.
        yRotation = ClampAngle(yRotation, -30f, 0f);
        yTempRotation = Mathf.Lerp(yTempRotation, yRotation, 0.489f);
        Quaternion rotation = Quaternion.Euler(0, yTempRotation, 0);
        scrollObj.transform.localEulerAngles = rotation.eulerAngles;
    }

    void moveWithTouch(float xValue, float yValue)
    {
        x += xValue * Time.deltaTime * swipeSpeed;
        y += yValue * Time.deltaTime * swipeSpeed;
        moveCameraInMap();
    }

    void mltiTouch()
    {
        if (Input.touchCount > 0)
        {
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Moved)
                {
                    // get two pos
                    float moveX = touch.position.x;
                    float moveY = touch.position.y;

                    // get speed and adjust
                    if ((touch.deltaPosition / touch.deltaTime).magnitude < 80)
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
                    // Holds only until the next Moved touch sets swipeSpeed again.
                    swipeSpeed = 0.2f;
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
            swipeSpeed = 2;
            moveWithTouch(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y"));
        }

        // Space toggles whether mouse movement scrolls the map.
        if (Input.GetKeyDown("space"))
        {
            editorCanMove = !editorCanMove;
        }
    }

    void Update()
    {
        if (canScroll)
        {
            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            {
                TapSelect();
            }
            else
            {
                forEditor();
            }
        }
    }

    public float ClampAngle(float angle, float min, float max)
    {
        // Wraps by a single 360 step only, then clamps.
        if (angle < -360F) angle += 360F;
        if (angle > 360F) angle -= 360F;
        return Mathf.Clamp(angle, min, max);
    }

    void scrollInMap(bool value)
    {
        if (value)
        {

            // Seeding both the targets and the smoothed values from the current transform keeps
            // the first Lerp steps from pulling the object back to stale values.
            tempX = scrollObj.transform.localPosition.x;
            tempY = scrollObj.transform.localPosition.z;
            x = tempX;
            y = tempY;
            // DeltaAngle maps the stored 0 to 360 Euler angle into -180 to 180, matching the
            // negative yaw range used above.
            yTempRotation = Mathf.DeltaAngle(0f, scrollObj.transform.localEulerAngles.y);
            yRotation = yTempRotation;
        }
        else
        {
            // Lets moveToZero act again.
            isReseted = false;
        }
        editorCanMove = value;
        canScroll = value;
    }
}
