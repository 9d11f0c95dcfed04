/*
 * Runs the store screen. On Start it reads PlayerPrefs progress keys (MoveFromSubCat, storeTut,
 * ttLevel, SurfaceAction) to choose the camera and squad animator states, then fills the currency
 * header, the equipped machine gun and the XP bar after short Invoke delays. Each frame, Update
 * raycasts forward from playerEnd to label whatever item collider it hits, and rotates the camera
 * toward Target while IsGunSelect is set. Item buttons go through BttnAction, which saves a
 * GunType code and loads another scene half a second later behind the ImgeAnim1 overlay. Several
 * handlers share the static CameraInStore.CamScript, setting its touchEnabled flag and calling its
 * camera functions, so whether touch works depends on which handler ran last.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class StoreCameraCtrl : MonoBehaviour
{
    public Animator StoreCam;
    public Animator squadAnimator;
    public Camera Cam;
    public Transform playerEnd;
    /// <summary>
    /// While true, Update lerps Cam's local rotation toward Target every frame.
    /// CamStartEventHandler and the zoomed-out branch of BackBtnClicK set it; BackFnEnd and
    /// CamAnimEnd clear it.
    /// </summary>
    private bool IsGunSelect;
    public Transform Target;
    public GameObject CamRoot;
    private GameObject GunPrefab;
    private float NextFOV;
    private float TimeForFOV;
    public bool isLookAt;
    public Transform LookObj;
    public GameObject TargetObj;
    public GameObject PistolTargetObj;
    public bool isCameraZoom;
    public Animator ImgeAnim1, ImgeAnim2;
    public GameObject BackBtn;
    /// <summary>
    /// At 0, BackBtnClicK loads a scene. At any other value it zooms the camera back instead.
    /// CamZoomMoveMent sets it to 1, and Start and BackFnEnd reset it to 0.
    /// </summary>
    public int backBtnType;
    private int TargetType;
    public Text CashCount;
    public Text GoldCount;
    /// <summary>
    /// SpriteOff reads indexes 0 to 4, so this array needs at least five entries when ttLevel is 3
    /// and storeTut is 1.
    /// </summary>
    public GameObject[] StoreTutPopUP;
    public Text StoreText;
    public bool isFinishCameraAnim;
    public bool IsIpad;
    public static StoreCameraCtrl scriptCamCtrl;
    /// <summary>
    /// Indexed directly by the saved "GunEquiped" value, so it needs an entry for every value that
    /// can be stored under that key, or MachineGunDisplay throws.
    /// </summary>
    public GameObject[] MachineGunGroup;
    public GameObject CamMoveObj;
    /// <summary>
    /// Camera shift state for CamaeraBtn: 0 is the centre position, 1 is the shift made by button
    /// type 0, and 2 is the shift made by the other button.
    /// </summary>
    private int camMoveCount;
    public GameObject RightBtn;
    public GameObject LeftBtn;
    public Text SelectedItemName;
    public GameObject IndiactionObj;
    public AudioSource soundSourceList;
    public Slider playerXPSlider;
    public Text playerXpLevel;
    public Text playerCurrentXpValue;
    float xPosition;
    /// <summary>
    /// firstPressPos and secondPressPos are filled by swiped (touch) or swipeWithMouse (mouse) and
    /// compared in checkSwipeDir, which sets isSwipeActive.
    /// </summary>
    private Vector2 firstPressPos;
    private Vector2 secondPressPos;
    private Vector2 currentSwipe;
    private bool isSwipeActive;
    public Vector3 temppos;
    public GameObject surfacePopUP;
    /// <summary>
    /// While true, BttnAction ignores item types 0 to 14. surfacePopUPCall sets it, and the end of
    /// every BttnAction call clears it.
    /// </summary>
    private bool isSurfaceActive;
    public GameObject machineGunCollider;
    public Text SquadCount;
    /// <summary>
    /// Cached so that each pass of squadAnimation's loop reuses one 14-second wait instead of
    /// allocating a new one.
    /// </summary>
    private WaitForSeconds smAnim = new WaitForSeconds(14f);
    [HideInInspector]
    public float smooth = 1f;
    public float smooth1 = 100f;
    float yVelocity = 100.0f;
    public float damping = 6.0f;
    public RectTransform rightArrow;
    public RectTransform leftArrow;
    /// <summary>
    /// XP needed to fill each level, indexed by the saved "xpLevel". With 18 entries, valid levels
    /// are 0 to 17; from index 7 on, every level needs 24880.
    /// </summary>
    int[] playerXP = { 200, 600, 1800, 3600, 7200, 12960, 20740, 24880, 24880, 24880, 24880, 24880, 24880, 24880, 24880, 24880, 24880, 24880 };

    public GameObject andriodBackuppopUp;

    /// <summary>
    /// Endless coroutine: sets the "StoreSMIdle" blend float from the values table, waits 14
    /// seconds, then fires the "StoreIdle" trigger. Random.Range with int bounds excludes the upper
    /// bound, so the first pick is 0 to 3. If it matches the last pick, it is redrawn from 0 to 2.
    /// </summary>
    private IEnumerator squadAnimation()
    {
        bool callIdle = true;
        int random = 0;
        int lastRandom = 0;
        float[] values = { 0, 0.3f, 0.5f, 1, .9f };
        while (callIdle)
        {
            random = Random.Range(0, 4);
            if (lastRandom == random)
            {
                random = Random.Range(0, 3);
            }

            lastRandom = random;
            squadAnimator.SetFloat("StoreSMIdle", values[random]);
            yield return smAnim;
            squadAnimator.SetTrigger("StoreIdle");
        }
    }


    /// <summary>
    /// Chooses the opening camera and squad poses from saved progress, then schedules the header
    /// and sprite updates. Those run after 0.2 s and 1 s, so they see the ttLevel change made
    /// below.
    /// </summary>
    void Start()
    {
        // On screens wider than 2400 pixels the arrows are pulled in to ±160 on x; their y is
        // kept.
        if (Screen.width > 2400)
        {
            rightArrow.transform.localPosition = new Vector3(-160, rightArrow.transform.localPosition.y, 0);
            leftArrow.transform.localPosition = new Vector3(160, leftArrow.transform.localPosition.y, 0);
        }

        // MoveFromSubCat is a one-shot flag: it is cleared at once, so the next Start falls
        // through to the other branches unless something sets it again.
        if (PlayerPrefs.GetInt("MoveFromSubCat") == 1)
        {
            PlayerPrefs.SetInt("MoveFromSubCat", 0);
            if (PlayerPrefs.GetInt("storeTut") == 0)
            {
                StoreCam.SetTrigger("TutGrenade");
            }
            else
            {
                // Normalized time 2 lies past the clip's end, so the camera appears at the end of
                // the move instead of replaying it. Camera movement is then handed to
                // BlockCameraMovement.
                StoreCam.Play("Player_Move0", 0, 2);
                BlockCameraMovement();
            }

            squadAnimator.Play("StorePose", 0, 2);
        }
        else if (PlayerPrefs.GetInt("storeTut") == 0 && PlayerPrefs.GetInt("ttLevel") == 3)
        {
            StoreCam.SetTrigger("TutGrenade");
            squadAnimator.Play("StorePose", 0, 2);
        }
        else
        {
            // First store visit for this save: the squad shows gun types and the surface popup is
            // scheduled for 5 seconds later. SurfaceAction is set to 1 so this happens once.
            if (PlayerPrefs.GetInt("SurfaceAction") == 0)
            {
                squadAnimator.SetBool("ShowGunType", true);
                squadAnimator.SetTrigger("StorePose");
                Invoke("surfacePopUPCall", 5f);
                PlayerPrefs.SetInt("SurfaceAction", 1);
            }
            else
            {
                squadAnimator.SetTrigger("StorePose");
            }
        }

        // Promotes ttLevel 1 to 2. SpriteOff runs one second later and reads the new value to show
        // tutorial popups 0 and 1.
        if (PlayerPrefs.GetInt("ttLevel") == 1)
            PlayerPrefs.SetInt("ttLevel", 2);
        // The ImgeAnim2 overlay is shown here and hidden by SpriteOff after the 1-second Invoke.
        ImgeAnim2.gameObject.SetActive(true);
        TimeForFOV = 0.35F;
        Cam.fieldOfView = 50;
        IsIpad = false;
        NextFOV = 50;
        // Invoke looks methods up by string, so renaming HeaderUpdates or SpriteOff breaks these
        // calls without a compile error.
        Invoke("HeaderUpdates", 0.2f);
        Invoke("SpriteOff", 1f);
        backBtnType = 0;
        MachineGunDisplay();
        playerXpCalculation();
    }

    /// <summary>
    /// Stops the store camera and sets isSurfaceActive, so item buttons stay blocked until some
    /// BttnAction call clears it and hides the popup.
    /// </summary>
    private void surfacePopUPCall()
    {
        isSurfaceActive = true;
        CameraInStore.CamScript.StopCameraFn();
        surfacePopUP.SetActive(true);
    }


    /// <summary>
    /// Slider value is xp / requirement × 10, cast to int. Example: 300 xp at level 1 (requirement
    /// 600) gives 0.5 × 10 = 5. The label shows "300/600". A saved xpLevel outside 0 to 17 throws
    /// on the array lookup.
    /// </summary>
    private void playerXpCalculation()
    {
        float xpCalculation = 0, playerCurrentXp = 0, levelXp = 0;
        playerCurrentXp = PlayerPrefs.GetInt("xp");
        levelXp = playerXP[PlayerPrefs.GetInt("xpLevel")];
        xpCalculation = (playerCurrentXp / levelXp) * 10f;
        playerXPSlider.value = (int)xpCalculation;
        playerXpLevel.text = PlayerPrefs.GetInt("xpLevel").ToString();
        playerCurrentXpValue.text = PlayerPrefs.GetInt("xp").ToString() + "/" + playerXP[PlayerPrefs.GetInt("xpLevel")].ToString();

    }

    /// <summary>
    /// Turns on the model for the equipped gun. Only gun indexes 0, 2 and 3 also enable the machine
    /// gun collider, which the playerEnd raycast in Update can then hit.
    /// </summary>
    private void MachineGunDisplay()
    {
        MachineGunGroup[PlayerPrefs.GetInt("GunEquiped")].SetActive(true);
        if (PlayerPrefs.GetInt("GunEquiped") == 0 || PlayerPrefs.GetInt("GunEquiped") == 2 || PlayerPrefs.GetInt("GunEquiped") == 3)
        {
            machineGunCollider.SetActive(true);
        }
    }

    /// <summary>
    /// Copies the three saved counters straight into the header texts. A missing key reads as 0.
    /// </summary>
    private void HeaderUpdates()
    {
        GoldCount.text = PlayerPrefs.GetInt("soverigns").ToString();
        CashCount.text = PlayerPrefs.GetInt("warBonds").ToString();
        SquadCount.text = PlayerPrefs.GetInt("ActiveSquadCount").ToString();
    }
    /// <summary>
    /// Hides the ImgeAnim2 overlay and opens tutorial popups by step. At ttLevel 2 it shows 0 and
    /// 1. At ttLevel 3 with storeTut 0 it shows 0, 2 and 3 and also hides both arrows so the camera
    /// cannot be shifted. At ttLevel 3 with storeTut 1 it shows 0, 2 and 4.
    /// </summary>
    private void SpriteOff()
    {
        ImgeAnim2.gameObject.SetActive(false);
        if (PlayerPrefs.GetInt("ttLevel") == 2)
        {
            StoreTutPopUP[0].SetActive(true);
            StoreTutPopUP[1].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("ttLevel") == 3)
        {
            if (PlayerPrefs.GetInt("storeTut") == 0)
            {
                StoreTutPopUP[0].SetActive(true);
                StoreTutPopUP[2].SetActive(true);
                StoreTutPopUP[3].SetActive(true);
                RightBtn.SetActive(false);
                LeftBtn.SetActive(false);
            }
            else if (PlayerPrefs.GetInt("storeTut") == 1)
            {
                StoreTutPopUP[0].SetActive(true);
                StoreTutPopUP[2].SetActive(true);
                StoreTutPopUP[4].SetActive(true);
            }
        }
    }

    /// <summary>
    /// Delegates to CameraInStore's BoveCameraFn. Start uses it after jumping the camera animation
    /// to its end, and BttnAction uses it for type 21.
    /// </summary>
    public void BlockCameraMovement()
    {
        CameraInStore.CamScript.BoveCameraFn();
    }

    /// <summary>
    /// Tracks every touch: Began records the start point, Moved overwrites the latest point, and
    /// Ended evaluates the swipe from those two points.
    /// </summary>
    private void swiped()
    {
        if (Input.touchCount > 0)
        {
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Began)
                {
                    xPosition = touch.position.x;
                    firstPressPos = new Vector2(touch.position.x, touch.position.y);
                }
                else if (touch.phase == TouchPhase.Moved)
                {
                    float xPositionMove = touch.position.x;
                    secondPressPos = new Vector2(touch.position.x, touch.position.y);
                }
                else if (touch.phase == TouchPhase.Ended)
                {
                    checkSwipeDir();
                }
            }
        }
    }



    /// <summary>
    /// Normalizes the drag vector and counts it as a swipe only when it is nearly horizontal: |x|
    /// above 0.95 means within about 18° of the x axis. Example: a drag of (100, 20) normalizes to
    /// x ≈ 0.98 and counts; (100, 50) gives x ≈ 0.89 and does not. This method only ever sets
    /// isSwipeActive to true.
    /// </summary>
    void checkSwipeDir()
    {
        currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
        currentSwipe.Normalize();
        if (currentSwipe.x < -0.95f)
        {
            isSwipeActive = true;
        }
        else
        {
            if (currentSwipe.x > 0.95f)
            {
                isSwipeActive = true;
            }
        }
    }


    /// <summary>
    /// Mouse version of the swipe check: the press records the start and resets isSwipeActive, and
    /// the release records the end and evaluates the drag.
    /// </summary>
    void swipeWithMouse()
    {
        if (Input.GetMouseButtonDown(0))
        {
            isSwipeActive = false;
            firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        }

        if (Input.GetMouseButtonUp(0))
        {
            secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            checkSwipeDir();
        }
    }

    void mltiTouch()
    {
        if (Input.touchCount > 0)
        {
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Moved)
                {

                }
                else if (touch.phase == TouchPhase.Ended)
                {

                }
            }
        }
        else
        {
        }
    }

    void runingEditor()
    {

    }

    /// <summary>
    /// Back-button popup control: 0 opens the confirm popup, 1 closes it, and 2 quits the
    /// application. Any other value does nothing.
    /// </summary>
    public void AndroidBackBtnAction(int type)
    {
        switch (type)
        {
            case 0:
                andriodBackuppopUp.SetActive(true);
                break;
            case 1:
                andriodBackuppopUp.SetActive(false);
                break;
            case 2:
                Application.Quit();
                break;

            default:
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Unity reports the Android back button as KeyCode.Escape, so pressing it opens the quit
        // confirmation.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            AndroidBackBtnAction(0);
        }
        RaycastHit hit;
        // Looks up to 100 units along playerEnd's forward axis and maps the hit collider's name to
        // a category label. A hit on an unlisted name hides the indicator. A frame with no hit
        // leaves the indicator and label as they were.
        if (Physics.Raycast(playerEnd.position, playerEnd.forward, out hit, 100f))
        {
            switch (hit.collider.name)
            {
                case "Lewis":
                    IndiactionObj.SetActive(true);
                    SelectedItemName.text = "MACHINEGUN";
                    break;

                case "heavy helmet":
                    IndiactionObj.SetActive(true);
                    SelectedItemName.text = "HELMET";
                    break;

                case "maxim":
                    IndiactionObj.SetActive(true);
                    SelectedItemName.text = "LIGHT MACHINE GUN";
                    break;

                case "mp18":
                    IndiactionObj.SetActive(true);
                    SelectedItemName.text = "SUBMACHINE GUN";
                    break;

                case "Winchester_Rifle":
                    IndiactionObj.SetActive(true);
                    SelectedItemName.text = "SHOT GUN";
                    break;

                case "lee_enfield":
                    IndiactionObj.SetActive(true);
                    SelectedItemName.text = "BOLT ACTION RIFLES";
                    break;

                case "polySurface33":
                    IndiactionObj.SetActive(true);
                    SelectedItemName.text = "SEMI AUTO RIFLES";
                    break;

                case "mask":
                    IndiactionObj.SetActive(true);
                    SelectedItemName.text = "MASK";
                    break;

                case "armour_body":
                    IndiactionObj.SetActive(true);
                    SelectedItemName.text = "ARMOUR";
                    break;

                case "cash_box":
                    IndiactionObj.SetActive(true);
                    SelectedItemName.text = "WARBONDS";
                    break;

                case "safe_locker":
                    IndiactionObj.SetActive(true);
                    SelectedItemName.text = "SOVEREIGNS";
                    break;

                case "Grenade":
                    IndiactionObj.SetActive(true);
                    SelectedItemName.text = "GRENADES";
                    break;

                case "AirStrike":
                    IndiactionObj.SetActive(true);
                    SelectedItemName.text = "PERKS";
                    break;


                case "Hotchkiss":
                    IndiactionObj.SetActive(true);
                    SelectedItemName.text = "MACHINEGUN";
                    break;

                case "viker":
                    IndiactionObj.SetActive(true);
                    SelectedItemName.text = "MACHINEGUN";
                    break;

                case "Mesh":
                    IndiactionObj.SetActive(true);
                    SelectedItemName.text = "CLOSE QUARTER COMBAT";
                    break;

                case "knife4":
                    IndiactionObj.SetActive(true);
                    SelectedItemName.text = "CLOSE QUARTER COMBAT";
                    break;

                case "knife3":
                    IndiactionObj.SetActive(true);
                    SelectedItemName.text = "CLOSE QUARTER COMBAT";
                    break;

                case "Pistol":
                    IndiactionObj.SetActive(true);
                    SelectedItemName.text = "CLOSE QUARTER COMBAT";
                    break;

                case "grenade_box":
                    IndiactionObj.SetActive(true);
                    SelectedItemName.text = "GRENADES";
                    break;

                default:
                    IndiactionObj.SetActive(false);
                    break;
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            RaycastHit hit1;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit1, 100))
            {
            }
        }

        // The lerp factor scales with frame time, so the rotation eases toward Target at a similar
        // rate whatever the frame rate.
        if (IsGunSelect)
        {
            Cam.transform.localRotation = Quaternion.Lerp(Cam.transform.localRotation, Target.rotation, 3f * smooth * Time.deltaTime);
        }

    }
    public void SelectBtnClicK()
    {
        StoreCam.SetTrigger("GunSlection");
    }

    /// <summary>
    /// Works only after the tutorial is done (ttLevel ≥ 3 and storeTut 3). With backBtnType 0 it
    /// saves lastScene 11 and loads scene 1. Otherwise it zooms out: IsGunSelect drives Update's
    /// rotation toward Target for 2 seconds, and then BackFnEnd restores touch.
    /// </summary>
    public void BackBtnClicK()
    {
        if (PlayerPrefs.GetInt("ttLevel") >= 3 && PlayerPrefs.GetInt("storeTut") == 3)
        {
            if (backBtnType == 0)
            {
                ImgeAnim1.gameObject.SetActive(true);
                PlayerPrefs.SetInt("lastScene", 11);
                UnityEngine.SceneManagement.SceneManager.LoadScene(1);
            }
            else
            {
                isCameraZoom = false;
                isLookAt = false;
                if (IsIpad)
                    NextFOV = 30F;
                else
                    NextFOV = 30f;
                IsGunSelect = true;
                Invoke("BackFnEnd", 2f);
            }
        }
    }

    /// <summary>
    /// Same tutorial gate as BackBtnClicK. It saves lastScene 11, then loads scene 18 when
    /// TrenchDayMode is 1 and ttLevel is at least 6, and scene 1 otherwise.
    /// </summary>
    public void BackBtnClicKNew()
    {
        if (PlayerPrefs.GetInt("ttLevel") >= 3 && PlayerPrefs.GetInt("storeTut") == 3)
        {
            soundSourceList.Play();
            ImgeAnim1.gameObject.SetActive(true);
            PlayerPrefs.SetInt("lastScene", 11);
            if (PlayerPrefs.GetInt("TrenchDayMode") == 1 && PlayerPrefs.GetInt("ttLevel") >= 6)
            {
                UnityEngine.SceneManagement.SceneManager.LoadScene(18);
            }
            else
            {
                UnityEngine.SceneManagement.SceneManager.LoadScene(1);
            }                
        }
    }
    /// <summary>
    /// Same routing as BackBtnClicKNew; the only difference is that lastScene is saved as 23.
    /// </summary>
    public void LoadOutBtnClick()
    {
        if (PlayerPrefs.GetInt("ttLevel") >= 3 && PlayerPrefs.GetInt("storeTut") == 3)
        {
            soundSourceList.Play();
            ImgeAnim1.gameObject.SetActive(true);
            PlayerPrefs.SetInt("lastScene", 23);
            if (PlayerPrefs.GetInt("TrenchDayMode") == 1 && PlayerPrefs.GetInt("ttLevel") >= 6)
            {
                UnityEngine.SceneManagement.SceneManager.LoadScene(18);
            }
            else
            {
                UnityEngine.SceneManagement.SceneManager.LoadScene(1);
            }
        }
    }
    /// <summary>
    /// Same routing as BackBtnClicKNew; the only difference is that lastScene is saved as 24.
    /// </summary>
    public void FightBtnClick()
    {
        if (PlayerPrefs.GetInt("ttLevel") >= 3 && PlayerPrefs.GetInt("storeTut") == 3)
        {
            soundSourceList.Play();
            ImgeAnim1.gameObject.SetActive(true);
            PlayerPrefs.SetInt("lastScene", 24);
            if (PlayerPrefs.GetInt("TrenchDayMode") == 1 && PlayerPrefs.GetInt("ttLevel") >= 6)
            {
                UnityEngine.SceneManagement.SceneManager.LoadScene(18);
            }
            else
            {
                UnityEngine.SceneManagement.SceneManager.LoadScene(1);
            }
        }
    }
    /// <summary>
    /// Ends the zoom-out started by BackBtnClicK: stops the rotation lerp, gives touch back to
    /// CameraInStore, and makes the next back press load a scene.
    /// </summary>
    void BackFnEnd()
    {
        IsGunSelect = false;
        CameraInStore.CamScript.touchEnabled = true;
        backBtnType = 0;
    }

    /// <summary>
    /// Start of a camera animation: turns on the Update rotation toward Target and turns off
    /// CameraInStore touch input until CamAnimEnd restores it.
    /// </summary>
    public void CamStartEventHandler()
    {
        IsGunSelect = true;
        CameraInStore.CamScript.touchEnabled = false;


    }
    /// <summary>
    /// Waits one second after a camera animation ends before CamAnimEnd resets the CameraInStore
    /// camera and re-enables touch.
    /// </summary>
    public void CamEndEventHandler()
    {
        Invoke("CamAnimEnd", 1f);
    }
    void CamAnimEnd()
    {
        CameraInStore.CamScript.CamReset();
        CameraInStore.CamScript.touchEnabled = true;
        CameraInStore.CamScript.IsStoreCamAnim = true;
        IsGunSelect = false;

    }
    /// <summary>
    /// Puts the back button into zoom-out mode (backBtnType 1) and re-enables touch, with
    /// CameraInStore's IsStoreAnimType reset to 0.
    /// </summary>
    void CamZoomMoveMent()
    {
        backBtnType = 1;
        isLookAt = false;
        CameraInStore.CamScript.touchEnabled = true;
        CameraInStore.CamScript.IsStoreAnimType = 0;

    }

    private void ResourceFetcing(int Index)
    {
        string ResourcePath = string.Empty;
        ResourcePath = "UIPrefabs/Bikes/";
        switch (Index)
        {
            case 0:
                {
                    ResourcePath = ResourcePath + "Bike1";

                    break;

                }
            case 1:
                {
                    ResourcePath = ResourcePath + "Bike2";

                    break;

                }
            case 2:
                {
                    ResourcePath = ResourcePath + "Bike3";

                    break;

                }
            case 3:
                {
                    ResourcePath = ResourcePath + "Bike4";

                    break;

                }
        }

    }

    /// <summary>
    /// Loads three prefabs from Resources and instantiates each one with hard-coded pose values.
    /// Each load overwrites GunPrefab, so the field ends up holding only the last instance. With no
    /// parent given, the local values set here are world values.
    /// </summary>
    private void GunCreation()
    {
        string ResourcePath = string.Empty;
        ResourcePath = "Store/GunPrefab/Farquhar Hill";
        GunPrefab = Instantiate(Resources.Load(ResourcePath, typeof(GameObject))) as GameObject;
        GunPrefab.SetActive(true);
        GunPrefab.transform.localPosition = new Vector3(0.219F, -0.6042798F, -0.137F);
        GunPrefab.transform.localEulerAngles = new Vector3(0, 278.7f, -281.269f);
        GunPrefab.transform.localScale = Vector3.one;

        ResourcePath = "Store/GunPrefab/Howell Automatic Rifle";
        GunPrefab = Instantiate(Resources.Load(ResourcePath, typeof(GameObject))) as GameObject;
        GunPrefab.SetActive(true);
        GunPrefab.transform.localPosition = new Vector3(0.202f, -0.643f, -0.324f);
        GunPrefab.transform.localEulerAngles = new Vector3(180f, -92.25201f, 90f);
        GunPrefab.transform.localScale = Vector3.one;

        ResourcePath = "Store/GunPrefab/HOUT ROSS";
        GunPrefab = Instantiate(Resources.Load(ResourcePath, typeof(GameObject))) as GameObject;
        GunPrefab.SetActive(true);
        GunPrefab.transform.localPosition = new Vector3(0.238F, -0.608f, 0.057F);
        GunPrefab.transform.localEulerAngles = new Vector3(0f, -90f, 90f);
    }

    /// <summary>
    /// Target of the delayed Invoke in BttnAction; the 0.5-second delay lets the click sound and
    /// the ImgeAnim1 overlay start before scene 7 loads.
    /// </summary>
    private void SceneSwitch()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(7);
    }


    /// <summary>
    /// Shifts CamMoveObj sideways between three x positions: centre 0.218, 1.39 for type 0, and
    /// -1.30 for any other type. From the centre, a button moves the camera to its side and hides
    /// itself so it cannot be pressed twice. From a side, the opposite button returns to the centre
    /// and both arrows are shown. Example: centre → type 0 → x 1.39 with state 1 → type 1 → x 0.218
    /// with state 0.
    /// </summary>
    public void CamaeraBtn(int type)
    {
        soundSourceList.Play();
        if (camMoveCount == 0)
        {
            if (type == 0)
            {
                CamMoveObj.transform.localPosition = new Vector3(1.39f, .246f, 6.71f);
                camMoveCount = 1;
                LeftBtn.SetActive(false);
                RightBtn.SetActive(true);
            }
            else
            {
                CamMoveObj.transform.localPosition = new Vector3(-1.30f, .246f, 6.71f);
                camMoveCount = 2;
                RightBtn.SetActive(false);
                LeftBtn.SetActive(true);
            }
        }
        else
        {
            LeftBtn.SetActive(true);
            RightBtn.SetActive(true);
            if (type == 0)
            {
                if (camMoveCount != 1)
                {
                    CamMoveObj.transform.localPosition = new Vector3(0.218f, .246f, 6.71f);
                    camMoveCount = 0;
                }
            }
            else
            {
                if (camMoveCount != 2)
                {
                    CamMoveObj.transform.localPosition = new Vector3(0.218f, .246f, 6.71f);
                    camMoveCount = 0;
                }

            }
        }
    }

    /// <summary>
    /// Item buttons 0 to 14 act only while the surface popup is not active. Each one that passes
    /// its gate plays the click, saves a GunType code and loads scene 7 after 0.5 s. Types 20 and
    /// 21 come from the surface popup and are handled even while it is active. Every call, even one
    /// blocked by its gate, ends by closing the popup and resetting the squad pose.
    /// </summary>
    public void BttnAction(int type)
    {
        if (isSurfaceActive==false)
        {
            switch (type)
            {

                case 0://machine Gun
                    if (PlayerPrefs.GetInt("ttLevel") >= 3 && PlayerPrefs.GetInt("storeTut") == 3)
                    {
                        soundSourceList.Play();
                        TargetType = 1;
                        isCameraZoom = true;
                        ImgeAnim1.gameObject.SetActive(true);
                        PlayerPrefs.SetInt("GunType", 0);
                        Invoke("SceneSwitch", 0.5f);
                    }
                    break;

                case 1://Light MachineGun
                    if (PlayerPrefs.GetInt("ttLevel") >= 3 && PlayerPrefs.GetInt("storeTut") == 3)
                    {
                        soundSourceList.Play();
                        TargetType = 1;
                        isCameraZoom = true;
                        ImgeAnim1.gameObject.SetActive(true);
                        PlayerPrefs.SetInt("GunType", 5);
                        Invoke("SceneSwitch", 0.5f);
                    }

                    break;

                case 2://quick draw
                    if (PlayerPrefs.GetInt("ttLevel") >= 3 && PlayerPrefs.GetInt("storeTut") == 3)
                    {
                        soundSourceList.Play();
                        TargetType = 1;
                        isCameraZoom = true;
                        ImgeAnim1.gameObject.SetActive(true);
                        PlayerPrefs.SetInt("GunType", 4);
                        Invoke("SceneSwitch", 0.5f);
                    }
                    break;

                case 3:// sub Machine gun
                    // Allowed either once storeTut is 3, whatever ttLevel is, or during the
                    // ttLevel 2 tutorial step. It is the only item reachable at that step.
                    if (PlayerPrefs.GetInt("storeTut") == 3)
                    {
                        if (isCameraZoom == false)
                        {
                            soundSourceList.Play();
                            TargetType = 1;
                        }
                        else
                        {

                            ImgeAnim1.gameObject.SetActive(true);
                            PlayerPrefs.SetInt("GunType", 3);
                            Invoke("SceneSwitch", 0.5f);
                        }


                        ImgeAnim1.gameObject.SetActive(true);
                        PlayerPrefs.SetInt("GunType", 3);
                        Invoke("SceneSwitch", 0.5f);
                    }
                    else
                    {
                        if (PlayerPrefs.GetInt("ttLevel") == 2)
                        {
                            if (isCameraZoom == false)
                            {
                                soundSourceList.Play();
                                TargetType = 1;
                            }
                            else
                            {

                                ImgeAnim1.gameObject.SetActive(true);
                                PlayerPrefs.SetInt("GunType", 3);
                                Invoke("SceneSwitch", 0.5f);
                            }


                            ImgeAnim1.gameObject.SetActive(true);
                            PlayerPrefs.SetInt("GunType", 3);
                            Invoke("SceneSwitch", 0.5f);
                        }
                    }
                    break;

                case 4:// mask
                    if (PlayerPrefs.GetInt("ttLevel") >= 3 && PlayerPrefs.GetInt("storeTut") == 3)
                    {

                        soundSourceList.Play();
                        TargetType = 1;
                        isCameraZoom = true;
                        ImgeAnim1.gameObject.SetActive(true);
                        PlayerPrefs.SetInt("GunType", 6);
                        Invoke("SceneSwitch", 0.5f);
                    }
                    break;

                case 5:// armour
                    // Armour opens after the tutorial, or earlier once storeTut is at least 1 with
                    // ttLevel at least 3.
                    if (PlayerPrefs.GetInt("storeTut") >= 3)
                    {

                        soundSourceList.Play();
                        TargetType = 1;
                        isCameraZoom = true;
                        ImgeAnim1.gameObject.SetActive(true);
                        PlayerPrefs.SetInt("GunType", 11);
                        Invoke("SceneSwitch", 0.5f);
                    }
                    else
                    {
                        if (PlayerPrefs.GetInt("storeTut") >= 1 && PlayerPrefs.GetInt("ttLevel") >= 3)
                        {
                            soundSourceList.Play();
                            TargetType = 1;
                            isCameraZoom = true;
                            ImgeAnim1.gameObject.SetActive(true);
                            PlayerPrefs.SetInt("GunType", 11);
                            Invoke("SceneSwitch", 0.5f);
                        }
                    }

                    break;

                case 6:// grn
                    if (PlayerPrefs.GetInt("ttLevel") >= 3 && PlayerPrefs.GetInt("storeTut") == 3)
                    {

                        soundSourceList.Play();
                        TargetType = 1;
                        isCameraZoom = true;
                        ImgeAnim1.gameObject.SetActive(true);
                        PlayerPrefs.SetInt("GunType", 12);
                        Invoke("SceneSwitch", 0.5f);
                    }
                    break;

                case 7:// parachute
                    if (PlayerPrefs.GetInt("ttLevel") >= 3 && PlayerPrefs.GetInt("storeTut") == 3)
                    {

                        soundSourceList.Play();
                        TargetType = 1;
                        isCameraZoom = true;
                        ImgeAnim1.gameObject.SetActive(true);
                        PlayerPrefs.SetInt("GunType", 10);
                        Invoke("SceneSwitch", 0.5f);
                    }
                    break;

                case 8:// lee -enfield
                    if (PlayerPrefs.GetInt("ttLevel") >= 3 && PlayerPrefs.GetInt("storeTut") == 3)
                    {

                        soundSourceList.Play();
                        TargetType = 1;
                        isCameraZoom = true;
                        ImgeAnim1.gameObject.SetActive(true);
                        PlayerPrefs.SetInt("GunType", 16);
                        Invoke("SceneSwitch", 0.5f);
                    }
                    break;

                case 9:// semi auto rifles
                    if (PlayerPrefs.GetInt("ttLevel") >= 3 && PlayerPrefs.GetInt("storeTut") == 3)
                    {

                        soundSourceList.Play();
                        TargetType = 1;
                        isCameraZoom = true;
                        ImgeAnim1.gameObject.SetActive(true);
                        PlayerPrefs.SetInt("GunType", 17);
                        Invoke("SceneSwitch", 0.5f);
                    }
                    break;




                case 10:// helmet 
                    // Helmet opens after the tutorial, or at the very first store tutorial step
                    // (storeTut 0 with ttLevel at least 3).
                    if (PlayerPrefs.GetInt("storeTut") >= 3)
                    {

                        soundSourceList.Play();
                        TargetType = 1;
                        isCameraZoom = true;
                        ImgeAnim1.gameObject.SetActive(true);
                        PlayerPrefs.SetInt("GunType", 13);
                        Invoke("SceneSwitch", 0.5f);
                    }
                    else
                    {
                        if (PlayerPrefs.GetInt("storeTut") == 0 && PlayerPrefs.GetInt("ttLevel") >= 3)
                        {
                            soundSourceList.Play();
                            TargetType = 1;
                            isCameraZoom = true;
                            ImgeAnim1.gameObject.SetActive(true);
                            PlayerPrefs.SetInt("GunType", 13);
                            Invoke("SceneSwitch", 0.5f);
                        }
                    }
                    break;

                case 11:// vikers
                    if (PlayerPrefs.GetInt("ttLevel") >= 3 && PlayerPrefs.GetInt("storeTut") == 3)
                    {

                        soundSourceList.Play();
                        TargetType = 1;
                        isCameraZoom = true;
                        ImgeAnim1.gameObject.SetActive(true);
                        PlayerPrefs.SetInt("GunType", 14);
                        Invoke("SceneSwitch", 0.5f);
                    }
                    break;

                case 12:// shot Gun
                    if (PlayerPrefs.GetInt("ttLevel") >= 3 && PlayerPrefs.GetInt("storeTut") == 3)
                    {

                        soundSourceList.Play();
                        TargetType = 1;
                        isCameraZoom = true;
                        ImgeAnim1.gameObject.SetActive(true);
                        PlayerPrefs.SetInt("GunType", 2);
                        Invoke("SceneSwitch", 0.5f);
                    }
                    break;

                case 13:// ammo


                    if (PlayerPrefs.GetInt("ttLevel") >= 3 && PlayerPrefs.GetInt("storeTut") == 3)
                    {

                        soundSourceList.Play();
                        TargetType = 1;
                        isCameraZoom = true;
                        ImgeAnim1.gameObject.SetActive(true);
                        PlayerPrefs.SetInt("GunType", 15);
                        Invoke("SceneSwitch", 0.5f);
                    }
                    break;

                case 14:// vehicle
                    if (PlayerPrefs.GetInt("ttLevel") >= 3 && PlayerPrefs.GetInt("storeTut") == 3)
                    {

                        soundSourceList.Play();
                        TargetType = 1;
                        isCameraZoom = true;
                        ImgeAnim1.gameObject.SetActive(true);
                        PlayerPrefs.SetInt("GunType", 1);
                        Invoke("SceneSwitch", 0.5f);
                    }
                    break;
            }
        }
        // The surface popup's action button: it hides the popup and opens the same GunType 4
        // screen as item 2, without the tutorial gate.
        if (type == 20)
        {
            surfacePopUP.SetActive(false);
            soundSourceList.Play();
            TargetType = 1;
            isCameraZoom = true;
            ImgeAnim1.gameObject.SetActive(true);
            PlayerPrefs.SetInt("GunType", 4);
            Invoke("SceneSwitch", 0.5f);
        }
        else if (type == 21)
        {
            CameraInStore.CamScript.BoveCameraFn();
        }

        // Runs for every type, so any button press also unblocks the item buttons and returns the
        // squad to its store pose at normalized time 2.
        isSurfaceActive = false;
        squadAnimator.SetBool("ShowGunType", false);
        squadAnimator.Play("StorePose", 0, 2);
        surfacePopUP.SetActive(false);
    }
}
