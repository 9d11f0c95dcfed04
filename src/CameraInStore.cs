/*
 * Rotates a store camera in place from drags: touches on Android and iOS, and the mouse elsewhere.
 * It only does so after BoveCameraFn has been called and while touch input is enabled. Input
 * builds target yaw and pitch, which are clamped, and the shown angles ease toward them before
 * being written to the local rotation. setTouchValue and CamReset resync those angles with the
 * transform. Start picks drag speeds from the device and the "LODLevel" preference, BtnAction lets
 * them be tuned, and cameraValue shows the fast-swipe factor.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class CameraInStore : MonoBehaviour {
    public int deleteAfter;
    private float x;
    private float y;
    private float xClampTo = 90f;
    public float xTouchValue;
    public float yTouchValue;
    private int isXFixed;
    private int isYFixed;
    private float highSpeedFactor;
    public bool touchEnabled = true;
    public Text cameraValue;
    public Text fingerValue;
    public bool IsStoreCamAnim;
    public int IsStoreAnimType;
    public bool IsSubCategoryScene;
    private bool isFinishCameraAnim;
    /// <summary>
    /// Last option passed to setTouchValue; 101 and 200 are the values the code reacts to.
    /// </summary>
    private int currentActionSelected = -100;
    /// <summary>
    /// Evaluated once in Start. A touch in the right quarter and bottom 30% of the screen at that
    /// size is ignored for rotation.
    /// </summary>
    private float ShootBtnY;
    private float ShootBtnX;
    private float fingerSpeed = 3.0f;
    private float swipeSpeed = 1f;
    private float speedOfGoingBack = 2f;
    private float fingerSpeedTemp = 5.5f;
    private float highSpeedFactorTemp = 4.5f;
    private WaitForSeconds newWait = new WaitForSeconds(0.3f);
    public static CameraInStore CamScript;

    private Transform target;

    /// <summary>
    /// Only waits 0.3 s. It is started by name so that StopCoroutine with the same name can cancel
    /// a running one.
    /// </summary>
    private IEnumerator callAfterDelay() {
        yield return newWait;
    }

    public void BoveCameraFn() {
        isFinishCameraAnim = true;
    }

    public void StopCameraFn() {
        isFinishCameraAnim = false;
    }

    public void setTouchValue(bool touchStatus, int option) {
        this.touchEnabled = touchStatus;
        currentActionSelected = option;
        // With option 101, speedOfGoingBack drops to 1 when yaw is between 40 and 70, or outside
        // 0..70 but under 320; e.g. yaw 200 qualifies, 350 does not.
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
            // DeltaAngle maps 0..360 to -180..180 so the clamps around zero behave: a yaw of 350
            // becomes -10 instead of clamping from 350 down to 50.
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
        // The vertical delta is subtracted, so pitch moves opposite to the sign of the vertical
        // drag.
        x += (xValue * fingerSpeed * Time.deltaTime) * swipeSpeed;
        y -= (yValue * fingerSpeed * Time.deltaTime) * swipeSpeed;

        y = ClampAngle(y, -30f, 30f);
        x = ClampAngle(x, -50, 50);

        // Covers about half the remaining gap per call, e.g. from 0 toward 10 gives 4.89, then
        // about 7.39; easing only advances while input calls this method.
        xTouchValue = Mathf.Lerp(xTouchValue, x, 0.489f);
        yTouchValue = Mathf.Lerp(yTouchValue, y, 0.489f);

        Quaternion rotation = Quaternion.Euler(yTouchValue, xTouchValue, 0f);
        transform.localEulerAngles = rotation.eulerAngles;
    }

    void mltiTouch() {

        if (Input.touchCount > 0) {
            foreach (Touch touch in Input.touches) {

                if (touch.phase == TouchPhase.Moved) {
                    float tv = touch.position.x;
                    float yv = touch.position.y;

                    // A touch inside the excluded corner fails both tests and turns nothing.
                    if ((tv < ShootBtnX) || (yv > ShootBtnY)) {

                        // Speed in pixels per second: under 80 a fixed 1.7 multiplier applies,
                        // faster drags use highSpeedFactor.
                        if ((touch.deltaPosition / touch.deltaTime).magnitude < 80f) {
                            swipeSpeed = 1.7f;
                        } else {
                            swipeSpeed = highSpeedFactor;
                        }
                        moveWithTouch(touch.deltaPosition.x, touch.deltaPosition.y);
                    }

                } else if (touch.phase == TouchPhase.Ended) {
                    // Lifting a finger resets the multiplier so the next drag starts slow.
                    swipeSpeed = 1.7f;
                }
            }
        }
    }

    void runingEditor() {

        if (deleteAfter == 1) {
            xClampTo = 90f;
        } else if (deleteAfter == 2) {
            xClampTo = 90f;
        }

        // Set every frame, so mouse sensitivity stays 30 whatever Start or BtnAction chose.
        fingerSpeed = 30f;
        xClampTo = 100f;

        moveWithTouch(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y"));
    }

    void Update() {

        // Nothing moves until BoveCameraFn sets this; StopCameraFn freezes the camera again.
        if (isFinishCameraAnim) {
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
        CamScript = this;

        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
            if (SystemInfo.deviceModel.Contains("iPad")) {
                fingerSpeed = 2.5f;
                highSpeedFactor = 1.7f;
            } else {
                fingerSpeed = 3.0f;
                highSpeedFactor = 1.7f;
            }

            // On mobile, "LODLevel" 43 or 5 gives a fast factor of 2.5, 2 or 3 gives 3, and
            // anything else gives 3.5. The finger speed becomes 3.5 in each case, replacing the
            // device-model values set just above; cameraValue must be assigned here.
            if ((PlayerPrefs.GetInt("LODLevel") == 43) || PlayerPrefs.GetInt("LODLevel") == 5) {
                fingerSpeedTemp = 3.5f;
                highSpeedFactorTemp = 2.5f;
            } else if ((PlayerPrefs.GetInt("LODLevel") == 2) || PlayerPrefs.GetInt("LODLevel") == 3) {
                fingerSpeedTemp = 3.5f;
                highSpeedFactorTemp = 3f;
            } else {
                fingerSpeedTemp = 3.5f;
                highSpeedFactorTemp = 3.5f;
            }
            fingerSpeed = fingerSpeedTemp;
            highSpeedFactor = highSpeedFactorTemp;
            cameraValue.text = (highSpeedFactorTemp).ToString();
        } else {
            fingerSpeed = 3.0f;
            highSpeedFactor = 1.7f;
        }

        if (SystemInfo.deviceModel.Contains("iPad")) {
            xClampTo = 37f;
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
    /// Target and shown angles are zeroed together, so the camera jumps straight to zero with no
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

    /// <summary>
    /// 0 raises both tuning values by 0.1, 1 lowers them, and any other value just reapplies the
    /// current ones. Neither value is bounded.
    /// </summary>
    public void BtnAction(int type) {
        switch (type) {
            case 0:
                fingerSpeedTemp = fingerSpeedTemp + 0.1f;
                highSpeedFactorTemp = highSpeedFactorTemp + 0.1f;
                break;
            case 1:
                fingerSpeedTemp = fingerSpeedTemp - 0.1f;
                highSpeedFactorTemp = highSpeedFactorTemp - 0.1f;
                break;
        }
        cameraValue.text = (highSpeedFactorTemp).ToString();
        fingerSpeed = fingerSpeedTemp;
        highSpeedFactor = highSpeedFactorTemp;
    }
}
