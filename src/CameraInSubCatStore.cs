/*
 * Drag-to-rotate camera for a subcategory store view, gated by isPopupAcive, with limits that
 * depend on deleteAfter, "GunType" and IsIpad. moveWithTouch accumulates yaw and pitch and clamps
 * them, then eases only the yaw toward its target before writing the rotation. Pitch is written
 * from yTouchValue, which only setTouchValue, Start and CamReset change. Start sets the drag
 * speeds and xClampTo, and SubCatCamScript holds the most recently started instance.
 */
using System.Collections;
using UnityEngine;

public class CameraInSubCatStore : MonoBehaviour {
    public int deleteAfter;
    private float x;
    private float y;
    private float xClampTo = 35;
    public float xTouchValue;
    public float yTouchValue;
    private int isXFixed;
    private int isYFixed;
    private float highSpeedFactor;
    public bool touchEnabled = true;
    private int currentActionSelected = -100;
    private float ShootBtnY;
    private float ShootBtnX;
    private float fingerSpeed = 3.0f;
    private float swipeSpeed = 1f;
    private float speedOfGoingBack = 2f;
    private WaitForSeconds newWait = new WaitForSeconds(0.3f);
    public static CameraInSubCatStore SubCatCamScript;

    private Transform target;

    public bool isPopupAcive;
    public int IsStoreAnimType;
    public bool IsSubCategoryScene;
    /// <summary>
    /// Cleared in Start; it must be set afterwards for the wider iPad yaw limits to apply.
    /// </summary>
    public bool IsIpad;
    private IEnumerator callAfterDelay() {
        yield return newWait;
    }

    /// <summary>
    /// Copies the current local angles through DeltaAngle (350 becomes -10) into both target and
    /// shown values, so later clamps around zero apply; option 200 restarts the 0.3 s wait.
    /// </summary>
    public void setTouchValue(bool touchStatus, int option) {
        this.touchEnabled = touchStatus;
        currentActionSelected = option;
        if ((transform.localEulerAngles.y > 0f) && (transform.localEulerAngles.y < 70f)) {
            if ((transform.localEulerAngles.y > 40f) && (option == 101)) {
                speedOfGoingBack = 1f;
            }
        } else if ((transform.localEulerAngles.y < 320f) && (option == 101)) {
            speedOfGoingBack = 1f;
        }
        isXFixed = 0;
        isYFixed = 0;
        if (touchEnabled) {
            xTouchValue = Mathf.DeltaAngle(0f, transform.localEulerAngles.y);
            yTouchValue = Mathf.DeltaAngle(0f, transform.localEulerAngles.x);
            x = xTouchValue;
            y = yTouchValue;
        }

        if (currentActionSelected == 200) {
            StopCoroutine("callAfterDelay");
            StartCoroutine("callAfterDelay");
        }
    }

    public float ClampAngle(float angle, float min, float max) {
        if (angle < -360f) {
            angle += 360f;
        }

        if (angle > 360f) {
            angle -= 360f;
        }
        return Mathf.Clamp(angle, min, max);
    }

    void moveWithTouch(float xValue, float yValue) {
        x += (xValue * fingerSpeed * Time.deltaTime) * swipeSpeed;
        y -= (yValue * fingerSpeed * Time.deltaTime) * swipeSpeed;

        // For example, with deleteAfter 2 and xClampTo 45 from Start, yaw is held to -4.5..45 and
        // pitch to -15..85.
        if (deleteAfter == 1) {
            y = ClampAngle(y, -25f, 25f);
            x = ClampAngle(x, -40f, 90f);
        } else if (deleteAfter == 2) {
            y = ClampAngle(y, -15f, 85f);
            x = ClampAngle(x, -0.1f * xClampTo, (xClampTo));
        } else if (deleteAfter == 3) {
            y = ClampAngle(y, -15f, 25f);
            x = ClampAngle(x, -35f, 35f);
        } else {
            y = ClampAngle(y, -15f, 20f);
            // Default limits scale with xClampTo: for 36 without iPad, GunType 1 gives ±7.2 and
            // other types ±6.48; for 37 with iPad, ±11.1 and ±11.84.
            if (PlayerPrefs.GetInt("GunType") == 1) {
                if (IsIpad) {
                    x = ClampAngle(x, -0.3f * xClampTo, 0.3f * xClampTo);    //For IPad
                } else {
                    x = ClampAngle(x, -0.2f * xClampTo, 0.2f * xClampTo);
                }
            } else {
                if (IsIpad) {
                    x = ClampAngle(x, -0.32f * xClampTo, 0.32f * xClampTo);    //For IPad
                } else {
                    x = ClampAngle(x, -0.18f * xClampTo, 0.18f * xClampTo);
                }
            }
        }
        // Only yaw eases; the clamped y does not feed the rotation below, which uses yTouchValue.
        xTouchValue = Mathf.Lerp(xTouchValue, x, 0.489f);

        Quaternion rotation = Quaternion.Euler(yTouchValue, xTouchValue, 0f);
        transform.localEulerAngles = rotation.eulerAngles;
    }

    void mltiTouch() {

        if (Input.touchCount > 0) {
            foreach (Touch touch in Input.touches) {

                if (touch.phase == TouchPhase.Moved) {
                    float tv = touch.position.x;
                    float yv = touch.position.y;


                    if ((tv < ShootBtnX) || (yv > ShootBtnY)) {

                        // Slow drags use a 1.0 multiplier here, and faster ones use
                        // highSpeedFactor of 1.7.
                        if ((touch.deltaPosition / touch.deltaTime).magnitude < 80f) {
                            swipeSpeed = 1.0f;
                        } else {
                            swipeSpeed = highSpeedFactor;
                        }
                        moveWithTouch(touch.deltaPosition.x, touch.deltaPosition.y);
                    }

                } else if (touch.phase == TouchPhase.Ended) {
                    swipeSpeed = 1.0f;
                }
            }
        }
    }

    void runingEditor() {

        // xClampTo ends at 37 every frame regardless of deleteAfter, so with deleteAfter 2 the
        // editor yaw range is -3.7..37, not the 45-based range Start set.
        xClampTo = 37f;

        if (deleteAfter == 1) {
            xClampTo = 90f;
        } else if (deleteAfter == 2) {
            xClampTo = 90f;
        }

        fingerSpeed = 30f;
        xClampTo = 37f;

        moveWithTouch(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y"));
    }

    void Update() {

        // Input is ignored entirely while isPopupAcive is true.
        if (!isPopupAcive) {
            if (touchEnabled) {

                if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
                    mltiTouch();
                } else {
                    runingEditor();
                }
            } else if (!touchEnabled && (currentActionSelected == 101)) {
            }
        }
    }

    // Use this for initialization
    void Start() {
        ShootBtnY = Screen.height * 0.3f;
        ShootBtnX = Screen.width * 0.75f;
        SubCatCamScript = this;

        IsIpad = false;

        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
            if (SystemInfo.deviceModel.Contains("iPad")) {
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

        if (SystemInfo.deviceModel.Contains("iPad")) {
            xClampTo = 37;
        } else {
            xClampTo = 36;
        }

        // deleteAfter 1 seeds the angles from the current rotation so the first drag does not snap
        // toward zero.
        if (deleteAfter == 1) {
            xClampTo = 90f;

            xTouchValue = Mathf.DeltaAngle(0f, transform.localEulerAngles.y);
            yTouchValue = Mathf.DeltaAngle(0f, transform.localEulerAngles.x);
            x = xTouchValue;
            y = yTouchValue;
        } else if (deleteAfter == 2) {
            xClampTo = 45;
        }
    }

    /// <summary>
    /// Zeroes target and shown angles together, so the camera returns to zero at once with no
    /// easing.
    /// </summary>
    public void CamReset() {
        xTouchValue = 0f;
        yTouchValue = 0f;
        x = xTouchValue;
        y = yTouchValue;

        Quaternion rotation = Quaternion.Euler(yTouchValue, xTouchValue, 0f);
        transform.localEulerAngles = rotation.eulerAngles;
    }
}
