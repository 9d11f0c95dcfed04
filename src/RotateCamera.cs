/*
 * Turns the camera from touch drags on Android and iPhone, or from the mouse elsewhere. Start, and
 * again StartFn on the first enabled frame, load speed factors from StoreJson.Instance.CameraDB,
 * picking the row from the saved "LODLevel" preference, and set scene-specific limits. Each frame,
 * mltiTouch or runingEditor adds input to the target angles x and y, clamps them, eases tempX and
 * tempY toward them, and writes the result to the transform. settingsWithLevel must be called from
 * outside to choose the level limits. BtnAction adjusts the three speed values at runtime and
 * shows them in the UI labels.
 */
using UnityEngine;
using UnityEngine.UI;
		
/// <summary>
/// Rotates the camera by following the user's finger on touch devices, or the mouse elsewhere.
/// </summary>
public class RotateCamera : MonoBehaviour
{
    /// <summary>
    /// x and y are the target yaw and pitch in degrees, built up from input; tempX and tempY are
    /// the eased angles actually applied.
    /// </summary>
    private float x=0.0f;
    private float y=0.0f;
    private float tempX;
    private float tempY;
    /// <summary>
    /// While false, Update does nothing, including the one-time StartFn call.
    /// </summary>
    [HideInInspector]
    public bool touchEnabled=true;
    /// <summary>
    /// Screen size is read once in Start, so a later resolution or orientation change leaves the
    /// shoot-button area where it was.
    /// </summary>
    private float ShootBtnY;
    /// <summary>
    /// For a 1920x1080 screen, ShootBtnX is 1440 and ShootBtnY is 324.
    /// </summary>
    private float ShootBtnX;
    /// <summary>
    /// Only read in settingsWithLevel, so it affects the yaw limit only if settingsWithLevel runs
    /// after Start has set it.
    /// </summary>
    private bool isAbbey;
    /// <summary>
    /// 0, 1 or 2, from checkClamp; it chooses the pitch range outside French Town.
    /// </summary>
    private int cameraLevel;
    private GameCtrl gameCtrlScript;
    /// <summary>
    /// True after band 0 or 1 has been reported to GameCtrl, so each band entry and each exit is
    /// reported only once.
    /// </summary>
    private bool isSquadSliderFn;
    private bool isFrenchTown; 
    
    /// <summary>
    /// Speed factor used for fast swipes.
    /// </summary>
    private float highSpeedFactor;     
    /// <summary>
    /// Base speed at which the camera follows the finger.
    /// </summary>
    private float fingerSpeed = 3.0f;              
    /// <summary>
    /// Current swipe speed factor.
    /// </summary>
    private float swipeSpeed = 1.0f;
    /// <summary>
    /// Symmetric yaw limit: x stays within plus or minus this value outside French Town.
    /// </summary>
    private float clampYvalue=65.0f;
    /// <summary>
    /// French Town yaw range is from -clampYMinvalue to clampYMaxvalue.
    /// </summary>
    private float clampYMinvalue = 30.0f;
    private float clampYMaxvalue = 50.0f;
  
    public Text cameraValue;
    public Text fingerValue;
    public Text swipeSpeedText;
    /// <summary>
    /// Makes sure StartFn runs only on the first enabled frame.
    /// </summary>
    bool isGameStartCheck;
    /// <summary>
    /// Stored speed factor used for slow swipes.
    /// </summary>
    private float swipeSpeedTemp = 1.0f;                                    
    /// <summary>
    /// Stored base finger speed.
    /// </summary>
    private float fingerSpeedTemp = 5.5f;                                  
    /// <summary>
    /// Stored speed factor used for fast swipes.
    /// </summary>
    private float highSpeedFactorTemp = 4.5f;       
    
    /// <summary>
    /// Level 9 gives 1, level 6 gives 2, and any other level gives 0.
    /// </summary>
    int checkClamp(int levelNo)
    {
        int clampValue=0;
        if (levelNo == 9)
            return 1;
        if (levelNo == 6)
            return 2;  
        return clampValue;
    }
    /// <summary>
    /// The Abbey and French Town checks come last, so they override the level choice.
    /// </summary>
    public void settingsWithLevel(int level)
    {
        cameraLevel = checkClamp(level);
        if (cameraLevel == 0)
            clampYvalue = 65.0f; 
        else if (cameraLevel == 1)
            clampYvalue = 85.0f; 
        else if (cameraLevel == 2)
            clampYvalue = 65.0f;
        if (isAbbey)
            clampYvalue = 85.0f; 
        if (isFrenchTown)
            clampYvalue = 20.0f;
    }

    /// <summary>
    /// Wraps at most once by 360 and then clamps; for example, -400 becomes -40 and is then clamped
    /// to -30 with limits -30 and 20.
    /// </summary>
    public float ClampAngle(float angle,float min, float max)
    {
        if (angle < -360F)
            angle += 360F;
        if (angle > 360F)
            angle -= 360F;
        return Mathf.Clamp(angle, min, max);    
    }

    /// <summary>
    /// Turns the camera by the given drag distance, within the limits of the current level.
    /// </summary>
    /// <param name="xValue"></param>
    /// <param name="yValue"></param>
    void moveWithTouch(float xValue, float yValue)      
    {
        // Example: a 10-pixel drag with fingerSpeed 3, frame time 0.02 and swipeSpeed 1 adds 0.6
        // degrees to x. The y term is subtracted, so an upward drag lowers the pitch angle.
        x += xValue *fingerSpeed * Time.deltaTime * swipeSpeed;
        y -= yValue *fingerSpeed * Time.deltaTime * swipeSpeed;
        if (!isFrenchTown)
        {
            if (cameraLevel == 2) 
                y = ClampAngle(y, -15f, 5f);
            else if (cameraLevel == 1)
                y = ClampAngle(y, -40f, 20f);
            else
                y = ClampAngle(y, -30f, 20f);
            // Yaw limit applied after the pitch range for the level.
            x = ClampAngle(x, -1.0f * clampYvalue, clampYvalue);
            // smoothly animate to the target rotation angle
            tempX = Mathf.Lerp(tempX, x, 0.489f);
            // A factor of 0.489 closes about half the remaining gap on each call; with tempX 0 and
            // x 10, tempX becomes 4.89.
            tempY = Mathf.Lerp(tempY, y, 0.489f);
            // rotate the transform
            Quaternion rotation = Quaternion.Euler(tempY, tempX, 0.0f);
            // Reading eulerAngles back yields angles from 0 to 360, so a yaw of -10 reads as 350.
            transform.eulerAngles = rotation.eulerAngles;
        }
        else
        {
            // In French Town the pitch range does not depend on cameraLevel.
            y = ClampAngle(y, -15f, 20f);
            // Example: with FrenchPlayerGunPos 1, yaw is kept between -55 and 50.
            x = ClampAngle(x, -1.0f * clampYMinvalue, clampYMaxvalue);
            // smoothly animate to the target rotation angle
            tempX = Mathf.Lerp(tempX, x, 0.489f);
            tempY = Mathf.Lerp(tempY, y, 0.489f);
            // rotate the transform
            Quaternion rotation = Quaternion.Euler(tempY, tempX, 0.0f);
            transform.eulerAngles = rotation.eulerAngles;
        }
    }

    /// <summary>
    /// Detects the user's dragged finger and turns the camera with it.
    /// </summary>
    void mltiTouch()                       
    {
        // Only one or two touches are read; with three or more, the camera ignores input.
        if (Input.touchCount > 0 && Input.touchCount < 3)
        {
            // Each moving touch is applied, so two moving fingers both add to the angles in the
            // same frame.
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Moved)
                {
                    float touchPos = touch.position.x;
                    float touchPosY = touch.position.y;

                    // Screen y starts at the bottom, so only touches right of ShootBtnX and in the
                    // bottom 30 percent are skipped.
                    if (touchPos < ShootBtnX || touchPosY > ShootBtnY)           // ignore touches on the shoot button area
                    {
                        // Speed is in pixels per second: a 2-pixel move over 0.016 seconds is 125,
                        // so the fast factor is used.
                        if ((touch.deltaPosition / touch.deltaTime).magnitude < 80)  // finger moves slowly
                            swipeSpeed = swipeSpeedTemp;
                        else      // fast swipe
                            swipeSpeed = highSpeedFactor;
                        moveWithTouch(touch.deltaPosition.x, touch.deltaPosition.y);
                    }
                }
                else if (touch.phase == TouchPhase.Ended)  
                {
                    // Lifting a finger restores the slow factor for the next drag.
                    swipeSpeed = swipeSpeedTemp;
                }
            }
        }
    }

    /// <summary>
    /// Mouse input uses fixed multipliers instead of fingerSpeed, swipeSpeed and frame time, but
    /// the same limits and easing.
    /// </summary>
    void runingEditor()
    {
        x += Input.GetAxis("Mouse X") * 1.52f;
        y -= Input.GetAxis("Mouse Y") * 1.50f;
        if (!isFrenchTown)
        {
            if (cameraLevel == 2)
                y = ClampAngle(y, -15f, 5f);
            else if (cameraLevel == 1)
                y = ClampAngle(y, -40f, 20f);
            else
                y = ClampAngle(y, -30f, 20f);
            x = ClampAngle(x, -1.0f * clampYvalue, clampYvalue);
            // smoothly animate to the target rotation angle
            tempX = Mathf.Lerp(tempX, x, 0.489f);
            tempY = Mathf.Lerp(tempY, y, 0.489f);
            // rotate the transform
            Quaternion rotation = Quaternion.Euler(tempY, tempX, 0.0f);
            transform.eulerAngles = rotation.eulerAngles;
        }
        else
        {
            y = ClampAngle(y, -15f, 20f);
            x = ClampAngle(x, -1.0f * clampYMinvalue, clampYMaxvalue);
            // smoothly animate to the target rotation angle
            tempX = Mathf.Lerp(tempX, x, 0.489f);
            tempY = Mathf.Lerp(tempY, y, 0.489f);
            // rotate the transform
            Quaternion rotation = Quaternion.Euler(tempY, tempX, 0.0f);
            transform.eulerAngles = rotation.eulerAngles;
        }
        // Because eulerAngles.y reads from 0 to 360, this band is a smoothed yaw between -160 and
        // -60; the next band is yaw between 50 and 70.
        if ((transform.eulerAngles.y < (300.0f)) && (transform.eulerAngles.y > (200.0f)))        
        {
            if (!isSquadSliderFn)
            {
                gameCtrlScript.SquadHealthSliderFn(0);
                isSquadSliderFn = true;
            }
        }
        
        else if ((transform.eulerAngles.y < (70.0f)) && (transform.eulerAngles.y > (50.0f)))     
        {
            if (!isSquadSliderFn)
            {
                gameCtrlScript.SquadHealthSliderFn(1);
                isSquadSliderFn = true;
            }
        }
        
        else
        {
            // Leaving both bands sends 2 once and re-arms the band reports.
            if (isSquadSliderFn)
            {
                gameCtrlScript.SquadHealthSliderFn(2);
                isSquadSliderFn = false;
            }
        }
    }

    /// <summary>
    /// Touch and mouse are read here, once a frame.
    /// </summary>
    void Update()
    {
        if (touchEnabled)
        {
            if (!isGameStartCheck)
            {
                // Loads the settings again, now with LODLevel values 4 and 5, which Start does not
                // handle.
                StartFn();
                isGameStartCheck = true;
            }
            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)     
            {
                // runs on device
                mltiTouch();                                                          // read the touch input and turn the camera
            }
            else
            {
                // runs in editor 
                runingEditor();
            }
        }
    }
    void Start()
    {
        // The shoot area is the right quarter of the screen and its bottom 30 percent.
        ShootBtnY = Screen.height*0.3f;
        ShootBtnX= Screen.width * 0.75f;
        // Must run before CameraDB is indexed below.
        StoreJson.Instance.ProcessCameraDatList();
        // LODLevel 3 uses CameraDB row 2, LODLevel 2 uses row 1, and any other value uses row 0. A
        // nonzero "sensitivityChange" replaces only the finger speed with the saved "sensitivity"
        // value.
        if (PlayerPrefs.GetInt("LODLevel") ==3)
        {
            if (PlayerPrefs.GetInt("sensitivityChange") == 0 )
                fingerSpeedTemp = StoreJson.Instance.CameraDB[2].SpeedFactor;
            else 
                fingerSpeedTemp = PlayerPrefs.GetFloat("sensitivity");
            highSpeedFactorTemp = StoreJson.Instance.CameraDB[2].swipeSpeedHigh;
            swipeSpeedTemp = StoreJson.Instance.CameraDB[2].swipeSpeedLow;
        }
        else if( PlayerPrefs.GetInt("LODLevel") ==2)
        {
            if (PlayerPrefs.GetInt("sensitivityChange") == 0)
                fingerSpeedTemp = StoreJson.Instance.CameraDB[1].SpeedFactor;
            else
                fingerSpeedTemp = PlayerPrefs.GetFloat("sensitivity");
            highSpeedFactorTemp = StoreJson.Instance.CameraDB[1].swipeSpeedHigh;
            swipeSpeedTemp = StoreJson.Instance.CameraDB[1].swipeSpeedLow;
        }
        else
        {
            if (PlayerPrefs.GetInt("sensitivityChange") == 0)
                fingerSpeedTemp = StoreJson.Instance.CameraDB[0].SpeedFactor;
            else
                fingerSpeedTemp = PlayerPrefs.GetFloat("sensitivity");
            highSpeedFactorTemp = StoreJson.Instance.CameraDB[0].swipeSpeedHigh;
            swipeSpeedTemp = StoreJson.Instance.CameraDB[0].swipeSpeedLow;
        }
        // swipeSpeed is not copied here; it keeps its current value until a touch or BtnAction
        // sets it.
        fingerSpeed=fingerSpeedTemp;
        highSpeedFactor=highSpeedFactorTemp;
        // A small nudge that applies the clamps and writes a first rotation. It runs before the
        // scene flags below are set, so at this point it uses the non-French-Town limits.
        moveWithTouch(0.05f, 0.05f); 
		if (Application.loadedLevelName == "Special_Abbey")
            isAbbey=true;
        if (Application.loadedLevelName == "Special_FrenchTown")
        {
            isFrenchTown = true;
            // Gun position 1 gives a yaw range from -55 to 50; any other value gives -40 to 50.
            if (PlayerPrefs.GetInt("FrenchPlayerGunPos") == 1)
            {
                clampYMinvalue = 55f;
                clampYMaxvalue = 50f;
            }
            else
            { 
                clampYMinvalue = 40f;
                clampYMaxvalue = 50f;
            }
        }
        // runingEditor calls this GameCtrl when the yaw enters or leaves the bands.
        gameCtrlScript = (GameCtrl)FindObjectOfType(typeof(GameCtrl));
	}

    /// <summary>
    /// Repeats the Start setup, adding LODLevel 5 for CameraDB row 4 and LODLevel 4 for row 3.
    /// </summary>
    void StartFn()
    {
        StoreJson.Instance.ProcessCameraDatList();
        if (PlayerPrefs.GetInt("LODLevel") == 5)
        {
            if (PlayerPrefs.GetInt("sensitivityChange") == 0)
                fingerSpeedTemp = StoreJson.Instance.CameraDB[4].SpeedFactor;
            else
                fingerSpeedTemp = PlayerPrefs.GetFloat("sensitivity");
            highSpeedFactorTemp = StoreJson.Instance.CameraDB[4].swipeSpeedHigh;
            swipeSpeedTemp = StoreJson.Instance.CameraDB[4].swipeSpeedLow;
        }
        else if (PlayerPrefs.GetInt("LODLevel") == 4)
        {
            if (PlayerPrefs.GetInt("sensitivityChange") == 0)
                fingerSpeedTemp = StoreJson.Instance.CameraDB[3].SpeedFactor;
            else
                fingerSpeedTemp = PlayerPrefs.GetFloat("sensitivity");
            highSpeedFactorTemp = StoreJson.Instance.CameraDB[3].swipeSpeedHigh;
            swipeSpeedTemp = StoreJson.Instance.CameraDB[3].swipeSpeedLow;
        }
        else if (PlayerPrefs.GetInt("LODLevel") == 3)
        {
            if (PlayerPrefs.GetInt("sensitivityChange") == 0)
                fingerSpeedTemp = StoreJson.Instance.CameraDB[2].SpeedFactor;
            else
                fingerSpeedTemp = PlayerPrefs.GetFloat("sensitivity");
            highSpeedFactorTemp = StoreJson.Instance.CameraDB[2].swipeSpeedHigh;
            swipeSpeedTemp = StoreJson.Instance.CameraDB[2].swipeSpeedLow;
        }
        else if (PlayerPrefs.GetInt("LODLevel") == 2)
        {
            if (PlayerPrefs.GetInt("sensitivityChange") == 0)
                fingerSpeedTemp = StoreJson.Instance.CameraDB[1].SpeedFactor;
            else
                fingerSpeedTemp = PlayerPrefs.GetFloat("sensitivity");
            highSpeedFactorTemp = StoreJson.Instance.CameraDB[1].swipeSpeedHigh;
            swipeSpeedTemp = StoreJson.Instance.CameraDB[1].swipeSpeedLow;
        }
        else
        {
            if (PlayerPrefs.GetInt("sensitivityChange") == 0)
                fingerSpeedTemp = StoreJson.Instance.CameraDB[0].SpeedFactor;
            else
                fingerSpeedTemp = PlayerPrefs.GetFloat("sensitivity");
            highSpeedFactorTemp = StoreJson.Instance.CameraDB[0].swipeSpeedHigh;
            swipeSpeedTemp = StoreJson.Instance.CameraDB[0].swipeSpeedLow;

        }
        fingerSpeed=fingerSpeedTemp;
        highSpeedFactor=highSpeedFactorTemp;
        // Here isFrenchTown may already be true from Start, so the French Town limits can apply to
        // this nudge.
        moveWithTouch(0.05f, 0.05f); 
		if (Application.loadedLevelName == "Special_Abbey")
            isAbbey=true;
        if (Application.loadedLevelName == "Special_FrenchTown")
        {
            isFrenchTown = true;
            if (PlayerPrefs.GetInt("FrenchPlayerGunPos") == 1)
            {
                clampYMinvalue = 55f;
                clampYMaxvalue = 50f;
            }
            else
            { 
                clampYMinvalue = 40f;
                clampYMaxvalue = 50f;
            }
        }
        gameCtrlScript = (GameCtrl)FindObjectOfType(typeof(GameCtrl));
    }
    /// <summary>
    /// 2 and 3 change the finger speed, 0 and 1 the fast factor, and 4 and 5 the slow factor, each
    /// by 0.1. Any other value changes nothing but still refreshes the labels and active values.
    /// </summary>
    public void BtnAction(int type)
    {
        switch (type)
        {
            case 2:
                fingerSpeedTemp += 0.1f;
                break;
            case 3:
                fingerSpeedTemp -= 0.1f;
                break;
            case 0:
                highSpeedFactorTemp += 0.1f;
                break;
            case 1:
                highSpeedFactorTemp -= 0.1f;
                break;
            case 4:
                swipeSpeedTemp += 0.1f;
                break;
            case 5:
                swipeSpeedTemp -= 0.1f;
                break;
        }
        swipeSpeedText.text = swipeSpeedTemp.ToString();
        cameraValue.text = highSpeedFactorTemp.ToString();
        fingerValue.text = fingerSpeedTemp.ToString();
        // Copies all three values to the active ones, so swipeSpeed takes the slow factor until
        // the next touch picks a factor.
        fingerSpeed = fingerSpeedTemp;
        highSpeedFactor = highSpeedFactorTemp;
        swipeSpeed = swipeSpeedTemp;
    }
}
