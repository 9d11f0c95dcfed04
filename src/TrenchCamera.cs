/*
 * Rotates the camera from single-finger drags on iPhone and Android, or from the mouse on other
 * platforms. Input is added to a target yaw x and pitch y, which are clamped by the level mode and
 * eased into tempX and tempY before being written to the transform. settingsWithLevel picks the
 * yaw limit, and PlayerFrenchCameraView switches to separate left and right limits in the French
 * Town scene. Rotation follows input only while isPlayerview is set.
 */
using UnityEngine;

public class TrenchCamera : MonoBehaviour
{

    public bool isPlayerview;
    private float x = 0;
    private float y = 0;
    private bool isAbbey = false;
    private int cameraLevel = 0;
    [HideInInspector]
    public bool touchEnabled = true;
	private float tempX = 0;
    private float tempY = 0;
	private float highSpeedFactor;
	private bool isFrenchTown = false;

	private float xTouchValue = 0;
	private float yTouchValue = 0;

    private bool IsIpad = false;

	/// <summary>
	/// Read once in Start, so the shoot-button zone does not follow later screen size changes.
	/// </summary>
	private float ShootBtnY;
	private float ShootBtnX;

	private float fingerSpeed = 3;
	private float swipeSpeed = 1;

	private float clampYvalue = 65;
    private float clampYMinvalue = 30;
    private float clampYMaxvalue = 50;
    private float xClampTo = 35;
 
    /// <summary>
    /// Maps level 9 to mode 1 and level 6 to mode 2; every other level is mode 0.
    /// </summary>
    private int checkClamp(int levelNo) {
        int returnNo = 0;
        if (levelNo == 9) {
            return 1;
        }
        if (levelNo == 6) {
            return 2;
        }
        return returnNo;
    }
    /// <summary>
    /// clampYvalue limits yaw x to plus or minus its value. The Abbey and French Town checks run
    /// after the mode and override it, with French Town last. isAbbey is set in Start, so a call
    /// made before Start misses the Abbey case.
    /// </summary>
    public void settingsWithLevel(int level) {

        cameraLevel = checkClamp(level);

        if (cameraLevel == 0) {
            clampYvalue = 65;
        }
        else if (cameraLevel == 1) {
            clampYvalue = 85;
        }
        else if (cameraLevel == 2) {
            clampYvalue = 65;
        }

        if (isAbbey) {
            clampYvalue = 85;
        }

		if (isFrenchTown) {
			clampYvalue = 20;
		}
    }

    /// <summary>
    /// Unwraps by at most one full turn before clamping. Example: -370 becomes -10, and clamping to
    /// -15 to 20 keeps -10.
    /// </summary>
    public float ClampAngle(float angle, float min, float max)
    {
        if (angle < -360)
            angle += 360;
        if (angle > 360)
            angle -= 360;
        return Mathf.Clamp(angle, min, max);
    }

    /// <summary>
    /// Movement scales with frame time, finger speed and swipe speed. Example: a 10 pixel drag with
    /// fingerSpeed 5, deltaTime 0.016 and swipeSpeed 1 moves x by 0.8 degrees.
    /// </summary>
    void moveWithTouch(float xValue,float yValue) {
        x += xValue * fingerSpeed * Time.deltaTime * swipeSpeed;
        y -= yValue * fingerSpeed * Time.deltaTime * swipeSpeed;


		if (!isFrenchTown) {
			// Pitch limits per mode: mode 2 allows -15 to 5, mode 1 allows -40 to 20, and mode 0
			// allows -15 to 20.
			if (cameraLevel == 2) {
				y = ClampAngle (y, -15f, 5f);
			} else if (cameraLevel == 1) {
				y = ClampAngle (y, -40f, 20f);
			} else {
				y = ClampAngle (y, -15f, 20f);
			}

			x = ClampAngle (x, -1 * clampYvalue, clampYvalue);

			// Each call moves the applied angle 48.9% of the way to the target. Example: tempX 0
			// with x 10 gives 4.89, then 7.39 on the next frame.
			tempX = Mathf.Lerp (tempX, x, 0.489f);
			tempY = Mathf.Lerp (tempY, y, 0.489f);

			Quaternion rotation = Quaternion.Euler (tempY, tempX, 0);
			transform.eulerAngles = rotation.eulerAngles;
		} else {

			y = ClampAngle (y, -15f, 20f);
			x = ClampAngle (x, -1 * clampYMinvalue, clampYMaxvalue);

			tempX = Mathf.Lerp (tempX, x, 0.489f);
			tempY = Mathf.Lerp (tempY, y, 0.489f);

			Quaternion rotation = Quaternion.Euler (tempY, tempX, 0);
			transform.eulerAngles = rotation.eulerAngles;
		}
    }
    /// <summary>
    /// Only one-finger input rotates; two or more fingers are ignored.
    /// </summary>
    void mltiTouch()
    {
        if (Input.touchCount == 1)
        {
            foreach (Touch t in Input.touches)
            {
                if (t.phase == TouchPhase.Moved)
                {
                    float xPos = t.position.x;
                    float yPos = t.position.y;

                    // Touch y counts from the bottom, so this rejects only drags that are both
                    // right of the 75% width mark and below the 30% height mark, the bottom-right
                    // corner.
                    if (xPos < ShootBtnX || yPos > ShootBtnY)
                    {
						// Finger speed in pixels per second; above 80 the platform's higher factor
						// applies until the finger lifts.
						if ((t.deltaPosition / t.deltaTime).magnitude < 80f)
						{
							swipeSpeed = 1f;
						}
						else
						{
							swipeSpeed = highSpeedFactor;
						}

						if(isPlayerview)
                            moveWithTouch(t.deltaPosition.x, t.deltaPosition.y);
                    }
                }
                else if (t.phase == TouchPhase.Ended)
                {
                    swipeSpeed = 1;
                }
            }
        }
    }

	/// <summary>
	/// Mouse variant with a fixed finger speed of 30 and a yaw limit from xClampTo 37, giving -11.1
	/// to 14.8 degrees.
	/// </summary>
	void runingEditorDefence()
	{
		fingerSpeed = 30f;
		xClampTo = 37f;
		moveWithTouchDefence (Input.GetAxis ("Mouse X"), Input.GetAxis ("Mouse Y"));
	}

	void moveWithTouchDefence(float xValue,float yValue) {
		x += xValue * fingerSpeed * Time.deltaTime * swipeSpeed;
		y -= yValue * fingerSpeed * Time.deltaTime * swipeSpeed;


		// Outside French Town only yaw follows input, and the result is set in local space; pitch
		// comes from yTouchValue, which nothing in this class changes from 0.
		if (!isFrenchTown) {
            if (IsIpad)
            {
                x = ClampAngle(x, -0.3f * xClampTo, 0.4f * xClampTo);
            }
            else {
                x = ClampAngle(x, -0.3f * xClampTo, 0.4f * xClampTo);
            }
			

			xTouchValue = Mathf.Lerp (xTouchValue, x, 0.489f);

			Quaternion rotation = Quaternion.Euler (yTouchValue, xTouchValue, 0);
			transform.localEulerAngles = rotation.eulerAngles;
		} else {

			y = ClampAngle (y, -15f, 20f);
			x = ClampAngle (x, -1 * clampYMinvalue, clampYMaxvalue);

			tempX = Mathf.Lerp (tempX, x, 0.489f);
			tempY = Mathf.Lerp (tempY, y, 0.489f);

			Quaternion rotation = Quaternion.Euler (tempY, tempX, 0);
			transform.eulerAngles = rotation.eulerAngles;
		}
	}

	/// <summary>
	/// Mouse axes are already per-frame deltas, so they are scaled without deltaTime.
	/// </summary>
	void runingEditor()
	{
        x += Input.GetAxis("Mouse X") * 1.52f;
		y -= Input.GetAxis("Mouse Y") * 1.5f;

		if (isPlayerview) {
			if (!isFrenchTown) {
				if (cameraLevel == 2) {
					y = ClampAngle (y, -15f, 5f);
				} else if (cameraLevel == 1) {
					y = ClampAngle (y, -40f, 20f);
				} else {
					y = ClampAngle (y, -15f, 20f);
				}

				x = ClampAngle (x, -1 * clampYvalue, clampYvalue);

				tempX = Mathf.Lerp (tempX, x, 0.489f);
				tempY = Mathf.Lerp (tempY, y, 0.489f);

				Quaternion rotation = Quaternion.Euler (tempY, tempX, 0);
				transform.eulerAngles = rotation.eulerAngles;
			} else {
				if (cameraLevel == 2) {
					y = ClampAngle (y, -15f, 5f);
				} else if (cameraLevel == 1) {
					y = ClampAngle (y, -40f, 20f);
				} else {
					y = ClampAngle (y, -15f, 20f);
				}
				x = ClampAngle (x, -1 * clampYMinvalue, clampYMaxvalue);

				tempX = Mathf.Lerp (tempX, x, 0.489f);
				tempY = Mathf.Lerp (tempY, y, 0.489f);

				// The French Town branch here computes a rotation and applies it to the
				// transform.
				Quaternion rotation = Quaternion.Euler (tempY, tempX, 0);
				transform.eulerAngles = rotation.eulerAngles;
			}
		}
    }

    void Update()
    {
        if (touchEnabled)
        {
            // iPhone and Android use touch; every other platform uses the mouse, and only in
            // player view.
            if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
            {
                mltiTouch();
            }
            else
            {
                if (isPlayerview)
                {
                    runingEditor();
                }
            }
        }
    }
	// Use this for initialization
	void Start ()
	{
        // Example: on a 1920 by 1080 screen, the excluded corner starts at x 1440 and lies below y
        // 324.
        ShootBtnY = Screen.height * 0.3f;
        ShootBtnX = Screen.width * 0.75f;
        IsIpad = false;
        // Mobile gets finger speed 5 and fast-swipe factor 4.5; other platforms get 3 and 1.7.
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
			fingerSpeed = 5;
			highSpeedFactor = 4.5f;
		}
		else {
			fingerSpeed = 3;
			highSpeedFactor = 1.7f;
		}

		if (isPlayerview) {
			// A tiny nudge that runs the clamps and writes a rotation of about zero pitch and yaw
			// at once.
			moveWithTouch (0.05f, 0.05f);
		}

		if (Application.loadedLevelName == "Special_Abbey") {
			isAbbey = true;
		}
      
	}

	public void PlayerCameraView() {
		moveWithTouch (0.05f, 0.05f);
	}
	/// <summary>
	/// Acts only in the "Special_FrenchTown" scene. PlayerPrefs.GetInt returns 0 for a missing key,
	/// which gives a left limit of 40; a stored 1 widens it to 55, and the right limit is 50 either
	/// way.
	/// </summary>
	public void PlayerFrenchCameraView() {

        if (Application.loadedLevelName == "Special_FrenchTown")
        {
            isFrenchTown = true;
            if (PlayerPrefs.GetInt("FrenchPlayerGunPos") == 1)
            {
                clampYMinvalue = 55;
                clampYMaxvalue = 50;
            }
            else
            {
                clampYMinvalue = 40;
                clampYMaxvalue = 50;
            }
        }
    }
}
