/*
 * Runs a store scene for one item category: Start reads the "GunType" preference into
 * selectItemType, and LoadSubStoreItem shows that category's display set and places the camera
 * rig. Each frame, Update eases the camera toward whatever pose the zoom flags ask for. Then, on a
 * left-button release, it raycasts from the main camera and dispatches on the hit collider's name
 * to a per-category store controller, also recording selectItemNo, playing a click and sending an
 * analytics event. Zooming onto accessory boxes and back again runs through shared flags and
 * SelectionCount, which timed Invoke calls flip later. UpgradeBtnClick relies on the category and
 * item index left by the last tap.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;




/// <summary>
/// References without HideInInspector are assigned in the Inspector and used without null checks,
/// so an unassigned one only fails when the branch that touches it runs. The public HideInInspector
/// fields hold runtime state that the methods below set and clear.
/// </summary>
public class StoreSubCategoryCtrl : MonoBehaviour
{

    /// <summary>
    /// Camera whose rotation, local position and fieldOfView Update eases toward targets. Its
    /// GameObject also carries the CamMove component, which the zoom code disables while it moves
    /// the camera itself and re-enables afterwards.
    /// </summary>
    public Camera Cam;
    /// <summary>
    /// Animator that CamAnimBack switches off before handing control back to touch input.
    /// </summary>
    public Animator PlayerCam;

    /// <summary>
    /// Set whenever a tap is handled. CamZoomMoveMent clears it again; CamAnimBack and BtnClick
    /// cases 2 and 3 schedule that call two seconds ahead.
    /// </summary>
    [HideInInspector]
    public bool isLookAt;
    /// <summary>
    /// Transform of the last tapped item, or the target transform when the view is reset.
    /// </summary>
    [HideInInspector]
    public Transform LookObj;
    /// <summary>
    /// Field of view that Update lerps toward while either zoom flag is set: 15 when zooming in on
    /// an accessory box, and 30 (35 when IsIpad) when zooming back out.
    /// </summary>
    [HideInInspector]
    public float NextFOV;
    [HideInInspector]
    public float TimeForFOV;

    /// <summary>
    /// Object the camera turns to face each frame while isSubCatogoryClick is true; a tap on
    /// "mp18magDefault" replaces it with the tapped collider. It must be assigned before that flag
    /// is first set, because Update reads its transform inside that branch without a check.
    /// </summary>
    public GameObject TargetObj;
    public GameObject[] TargetObjArr;

    /// <summary>
    /// Rest point for the view: CamAnimBack and BtnClick cases 2 and 3 point LookObj back at it.
    /// </summary>
    public Transform target;
    /// <summary>
    /// Offset chosen per tapped item, for example y 0.2 for most machine guns and -0.335 for two of
    /// the sub-machine guns. It returns to (0, 0, 0.07) whenever the view goes back to target.
    /// </summary>
    [HideInInspector]
    public Vector3 targetPosition;
    private float yVelocity = 0.0f;

    public GameObject CamRoot;

    /// <summary>
    /// Overlay animator switched on just before every scene change triggered from here; ImgeAnim2
    /// is kept hidden by Start and SpriteOff.
    /// </summary>
    public Animator ImgeAnim1;
    public Animator ImgeAnim2;

    /// <summary>
    /// Marks that a tap finished on an item. Each handled tap and UpgradeBtnClick set it;
    /// CamZoomMoveMent and BtnClick(1) clear it.
    /// </summary>
    [HideInInspector]
    public bool IsTouchEnd;
    /// <summary>
    /// Reset to 0 in Start.
    /// </summary>
    [HideInInspector]
    public int GunsetType;

    /// <summary>
    /// Parent of the paging arrows. LoadSubStoreItem shows it only for categories 0, 1, 2 and 5,
    /// which have more than one page of items.
    /// </summary>
    public GameObject ArrowObj;

    /// <summary>
    /// Paging arrows: on the first page only RightArrow is visible and on the last only LeftArrow,
    /// and ArrowBtnClick swaps them as pages change.
    /// </summary>
    public GameObject RightArrow;
    public GameObject LeftArrow;

    /// <summary>
    /// Shown by LoadSubStoreItem and hidden by UpgradeBtnClick when the detail view opens.
    /// </summary>
    public GameObject GunControlerObj;

    /// <summary>
    /// One display set per weapon category. LoadSubStoreItem switches on the set matching
    /// selectItemType but does not switch the others off, whereas CashAnadGoldFn hides them all
    /// before showing cash or gold.
    /// </summary>
    public GameObject MachineGunSet;
    public GameObject RifflesGunSet;
    public GameObject PisolGunSet;
    public GameObject Sub_MachineGunSet;
    public GameObject ShotunSet;
    public GameObject lightMachineGunSet;
    public GameObject SemiAutomaticGunSet;

    /// <summary>
    /// Camera rig. Every category and view writes a fixed local position and Euler rotation to it,
    /// with (0.057, 0.671, 6.085) at 54.848 degrees pitch as the common default.
    /// </summary>
    public GameObject CamObjct;
    /// <summary>
    /// Pistol pages are flipped both by ArrowBtnClick and by BtnClick cases 2 and 3. The two rifle
    /// child sets are flipped only by BtnClick, since ArrowBtnClick pages rifles through
    /// RifleGunSet1 and RifleGunSet2. Each flip activates one of a pair and deactivates the other.
    /// </summary>
    public GameObject PistolChildGunset1;
    public GameObject PistolChildGunset2;
    public GameObject RiffleChildGunset1;
    public GameObject RiffleChildGunset2;

    public GameObject VikerCoolantObj;
    public GameObject VikerAmmoBoxObj;

    /// <summary>
    /// Collider object recorded by the "viker" detail path and by the last MP18 branch.
    /// </summary>
    [HideInInspector]
    public GameObject SelectedGunObj;


    /// <summary>
    /// Found once in Awake. Almost every handler reaches the store UI through its StoreUiCtrl (the
    /// click at soundSourceList[0], the buy and upgrade panels, BackBtnType), so the scene must
    /// contain a CommonController.
    /// </summary>
    CommonController CommonControlObject;
    /// <summary>
    /// Display objects for the upgrade view. DisplayMachineGuns hides the first three
    /// MachineGunDisplay entries, shows one and makes it ParentObj.
    /// </summary>
    public GameObject MachineGunDisplayGroup;
    public GameObject SubMachineGunDisplayGroup;
    public GameObject[] MachineGunDisplay;
    public GameObject[] SubMachineGunDisplay;



    /// <summary>
    /// While true, Update turns Cam toward TargetObj and eases the field of view to NextFOV.
    /// Accessory-box taps and ModifiedOptionClick set it; zoom-out and BtnClick(1) clear it.
    /// </summary>
    [HideInInspector]
    public bool isSubCatogoryClick;
    /// <summary>
    /// Focus point written by the zoom-in taps: (-0.297, -0.232, 1.4) for the ammo side, (0.366,
    /// -0.346, 1.094) for the acid side, or the tapped magazine's local position.
    /// </summary>
    [HideInInspector]
    public Vector3 SubTargetPosition;
    private Vector3 StartcamPosition;
    /// <summary>
    /// Zoom stage of the accessory area. At 0 the view is not yet zoomed, so the next box tap zooms
    /// in and increments it; at 1 or more, box taps select an item instead. Zoom-out and BtnClick
    /// cases 1 and 4 put it back to 0.
    /// </summary>
    [HideInInspector]
    public int SelectionCount;

    /// <summary>
    /// Display object whose StoreMachineGun or StoreSubMachineGun component receives highlight and
    /// selection calls for the accessory boxes. It must carry the component the current category
    /// expects, because GetComponent returns null otherwise and the following call throws.
    /// </summary>
    public GameObject ParentObj;

    /// <summary>
    /// Looked up by hierarchy path when "viker" is tapped and the stored value is not 0.
    /// </summary>
    public GameObject DisplayGunObj;

    /// <summary>
    /// While true, Update eases Cam back to the saved rotation and PrevPos and widens the field of
    /// view, and box taps are ignored. CamMoveActive clears it one second after a zoom-out starts.
    /// </summary>
    [HideInInspector]
    public bool IsOuterColliderClick;
    /// <summary>
    /// Cam local position captured on the first box tap of a zoom session; the zoom-out returns to
    /// this point.
    /// </summary>
    [HideInInspector]
    public Vector3 PrevPos;
    /// <summary>
    /// Holds Cam's local rotation from the same moment as PrevPos, so the zoom-out can slerp back
    /// to it.
    /// </summary>
    public GameObject CamRefObj;
    /// <summary>
    /// Guards the capture of PrevPos and the CamRefObj rotation so only the first box tap of a
    /// session records them. Without it, a later tap would save the already zoomed pose as the
    /// return point. Every zoom-out clears it.
    /// </summary>
    [HideInInspector]
    public bool IsFirstTimeClick;
    /// <summary>
    /// Armed by FloorClickActive one second after a zoom-in, so a floor tap within that second
    /// cannot undo the zoom at once. Zoom-out and BtnClick(1) disarm it again.
    /// </summary>
    [HideInInspector]
    public bool IsFloorClickAcive;
    /// <summary>
    /// Forced to false in Start, so the 30-degree branches run unless something sets it later. When
    /// true, zoom-out uses 35 degrees instead.
    /// </summary>
    [HideInInspector]
    public bool IsIpad;

    /// <summary>
    /// Last weapon collider object tapped. The armour, helmet, mask, grenade, perk and currency
    /// branches leave it unchanged.
    /// </summary>
    public GameObject PrevGunSlectedObj;
    /// <summary>
    /// Used as Time.deltaTime * damping for the per-frame Slerp and Lerp fractions. At 60 frames
    /// per second that is about 6 × 0.0167 ≈ 0.1, so each frame covers roughly a tenth of the
    /// remaining gap. Unity clamps the fraction to 1, so a frame longer than 1/6 s snaps straight
    /// to the target.
    /// </summary>
    [HideInInspector]
    public float damping = 6f;

    /// <summary>
    /// Rough time Vector3.SmoothDamp takes to bring Cam back to PrevPos during a zoom-out.
    /// </summary>
    [HideInInspector]
    public float smoothTime = 0.3f;
    /// <summary>
    /// SmoothDamp's running velocity. It has to persist across frames for the motion to stay
    /// smooth, and nothing here resets it, so leftover velocity carries into the next zoom-out.
    /// </summary>
    [HideInInspector]
    Vector3 velocity = Vector3.zero;
    [HideInInspector]
    public float smooth = 0.3f;
    [HideInInspector]
    public float distance = 5f;

	/// <summary>
	/// Stays 0 until the tutorial MP18 tap sets it to 1, which limits that tutorial branch to a
	/// single run per scene load.
	/// </summary>
	[HideInInspector]
	public int iSTutorialActiveCount;

	/// <summary>
	/// Time.time of the most recent tap, written by most branches.
	/// </summary>
	[HideInInspector]
	public float InitialTouch = 0.0f;


    /// <summary>
    /// Awake runs before any Start, so CommonControlObject is ready when Start and Update use it.
    /// FindObjectOfType returns an active CommonController, or null if there is none.
    /// </summary>
    private void Awake()
    {
        CommonControlObject = FindObjectOfType(typeof(CommonController)) as CommonController;

    }
    void Start()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so with no saved "GunType" the scene
        // opens category 0.
        selectItemType = PlayerPrefs.GetInt("GunType");
        // Starting field of view; the zoom-out paths return to the same 30 unless IsIpad is set.
        Cam.fieldOfView = 30;
        IsIpad = false;
        // No accessory zoom has happened yet in this scene.
        SelectionCount = 0;
        GunsetType = 0;
        ImgeAnim2.gameObject.SetActive(false);

        // Tells the sub-category camera script, reached through its static SubCatCamScript member,
        // that it is in this scene, and lets it take touch input. That member must already be set
        // when this Start runs.
        CameraInSubCatStore.SubCatCamScript.IsSubCategoryScene = true;
        CameraInSubCatStore.SubCatCamScript.touchEnabled = true;
        // Must come after selectItemType is read, because its switch depends on it.
        LoadSubStoreItem();


    }
    public GameObject RifleGunSet1;
    public GameObject RifleGunSet2;


    public GameObject MachineGunSet1;
    public GameObject MachineGunSet2;
    public GameObject MachineGunSet3;
    public GameObject MachineGunSet4;

    public GameObject semiAutoGunSet1;
    public GameObject semiAutoGunSet2;

    public GameObject ArmorSet;

    public GameObject HelmetSet;
    public GameObject maskSet;
    public GameObject GrenadeSet;
    public GameObject SquadMateItem;
    public GameObject BayonetSet;
    public GameObject PerksSet;
    public GameObject CashSet;
    public GameObject GoldSet;
    /// <summary>
    /// Hides the arrows and every category set, then shows a single currency set: type 0 shows
    /// GoldSet, and any other value, such as 1 or -1, shows CashSet. LeftArrow is not touched.
    /// </summary>
    public void CashAnadGoldFn(int type){
        ArrowObj.SetActive (false);
        RightArrow.SetActive(false);
        RifflesGunSet.SetActive(false);
        MachineGunSet.SetActive(false);
        PisolGunSet.SetActive(false);
        Sub_MachineGunSet.SetActive(false);
        ShotunSet.SetActive(false);
        SemiAutomaticGunSet.SetActive (false);
        lightMachineGunSet.SetActive (false);
        ArmorSet.SetActive (false);
        HelmetSet.SetActive (false);
        maskSet.SetActive (false);
        GrenadeSet.SetActive (false);
        BayonetSet.SetActive (false);
        CashSet.SetActive (false);
        GoldSet.SetActive (false);
        PerksSet.SetActive (false);

        if (type==0) {
            GoldSet.SetActive (true);
        }
        else
        {
            CashSet.SetActive(true);
        }

    }
    void DelayCall(){
        
    }
    /// <summary>
    /// Shows the display set for selectItemType and writes the rig pose for it. Codes 7–9 and
    /// anything above 17 match no case, which leaves only GunControlerObj shown and the rig where
    /// it was.
    /// </summary>
    public void LoadSubStoreItem()
    {
        GunControlerObj.SetActive(true);
        // Cash and gold are hidden first, so cases 16 and 17 are the only way to leave this method
        // with either of them on.
        CashSet.SetActive (false);
        GoldSet.SetActive (false);
        switch (selectItemType)
        {
            case 0:
                {
                    // Paged categories start on their first page, with only the right arrow
                    // showing.
                    ArrowObj.SetActive(true);
                    RightArrow.SetActive(true);
                    LeftArrow.SetActive(false);

                    // RifflesGunSet is the category container; RifleGunSet1 and RifleGunSet2 are
                    // its two pages.
                    RifflesGunSet.SetActive(true);
                    RifleGunSet2.SetActive(false);
                    RifleGunSet1.SetActive(true);
                    // Default rig pose shared by most categories; BtnClick(1) and ArrowBtnClick(0)
                    // write the same values.
                    CamObjct.transform.localPosition = new Vector3(0.057f, 0.671f, 6.085f);
                    CamObjct.transform.localEulerAngles = new Vector3(54.848f, 0, -0.88f);


                }
                break;
            case 1:
                {
                    ArrowObj.SetActive(true);
                    RightArrow.SetActive(true);
                    LeftArrow.SetActive(false);
                    MachineGunSet.SetActive(true);
                    // Machine guns have four pages, and ArrowBtnClick steps through them one at a
                    // time.
                    MachineGunSet1.SetActive(true);
                    MachineGunSet2.SetActive(false);
                    MachineGunSet3.SetActive(false);
                    MachineGunSet4.SetActive(false);
                    CamObjct.transform.localPosition = new Vector3(0.057f, 0.671f, 6.085f);
                    CamObjct.transform.localEulerAngles = new Vector3(54.848f, 0, -0.88f);
                }
                break;
            case 2:
                {
                    PisolGunSet.SetActive(true);
                    ArrowObj.SetActive(true);
                    RightArrow.SetActive(true);
                    LeftArrow.SetActive(false);
                    PistolChildGunset1.SetActive(true);
                    PistolChildGunset2.SetActive(false);
                    // Pistols use a slightly lower and closer pose, with a roll of -1 instead of
                    // -0.88.
                    CamObjct.transform.localPosition = new Vector3(0.083f, 0.508f, 6.261f);
                    CamObjct.transform.localEulerAngles = new Vector3(54.848f, 0, -1);


                }
                break;
            case 3:
                {
                    // ArrowObj is not activated here, so sub-machine guns show a single page, as
                    // do shotguns and light machine guns.
                    Sub_MachineGunSet.SetActive(true);

                    CamObjct.transform.localPosition = new Vector3(0.057f, 0.671f, 6.085f);
                    CamObjct.transform.localEulerAngles = new Vector3(54.848f, 0, -0.88f);

                }
                break;
            case 4:
                {
                    ShotunSet.SetActive(true);

                    CamObjct.transform.localPosition = new Vector3(0.057f, 0.671f, 6.085f);
                    CamObjct.transform.localEulerAngles = new Vector3(54.848f, 0, -0.88f);

                }
                break;

            case 5:
                {
                    // Semi-automatic rifles have two pages and start on the first.
                    SemiAutomaticGunSet.SetActive(true);
                    semiAutoGunSet1.SetActive(true);
                    semiAutoGunSet2.SetActive(false);
                    ArrowObj.SetActive(true);
                    RightArrow.SetActive(true);
                    LeftArrow.SetActive(false);
                    CamObjct.transform.localPosition = new Vector3(0.057f, 0.671f, 6.085f);
                    CamObjct.transform.localEulerAngles = new Vector3(54.848f, 0, -0.88f);

                }
                break;
            case 6:
                {
                    lightMachineGunSet.SetActive(true);

                    CamObjct.transform.localPosition = new Vector3(0.057f, 0.671f, 6.085f);
                    CamObjct.transform.localEulerAngles = new Vector3(54.848f, 0, -0.88f);

                }
                break;
            case 10:
                {
                    // Armour and the other non-weapon categories have a single display set and no
                    // arrows.
                    ArmorSet.SetActive(true);

                    CamObjct.transform.localPosition = new Vector3(0.057f, 0.671f, 6.085f);
                    CamObjct.transform.localEulerAngles = new Vector3(54.848f, 0, -0.88f);

                }
                break;
            case 11:
                {
                    HelmetSet.SetActive(true);

                    // Helmets use a lower, closer pose with a shallower 27.25-degree pitch.
                    CamObjct.transform.localPosition = new Vector3(0.057f, 0.1f, 5.760f);
                    CamObjct.transform.localEulerAngles = new Vector3(27.25f, 0, -0.88f);

                }
                break;
            case 12:
                {
                    maskSet.SetActive(true);

                    CamObjct.transform.localPosition = new Vector3(0.057f, 0.671f, 6.085f);
                    CamObjct.transform.localEulerAngles = new Vector3(54.848f, 0, -0.88f);

                }
                break;
            case 13:
                {
                    GrenadeSet.SetActive(true);

                    CamObjct.transform.localPosition = new Vector3(0.057f, 0.671f, 6.085f);
                    CamObjct.transform.localEulerAngles = new Vector3(54.848f, 0, -0.88f);

                }
                break;
            case 14:
                {
                    BayonetSet.SetActive(true);

                    CamObjct.transform.localPosition = new Vector3(0.057f, 0.671f, 6.085f);
                    CamObjct.transform.localEulerAngles = new Vector3(54.848f, 0, -0.88f);

                }
                break;
            case 15:
                {
                    PerksSet.SetActive(true);

                    CamObjct.transform.localPosition = new Vector3(0.057f, 0.671f, 6.085f);
                    CamObjct.transform.localEulerAngles = new Vector3(54.848f, 0, -0.88f);

                }
                break;
            case 16:
                {
                    CashSet.SetActive(true);

                    // Cash and gold share a pose at 36.658 degrees pitch.
                    CamObjct.transform.localPosition = new Vector3(0.057f, 0.285f, 6.004f);
                    CamObjct.transform.localEulerAngles = new Vector3(36.658f, 0, -0.854f);

                }
                break;
            case 17:
                {
                    GoldSet.SetActive(true);

                    CamObjct.transform.localPosition = new Vector3(0.057f, 0.285f, 6.004f);
                    CamObjct.transform.localEulerAngles = new Vector3(36.658f, 0, -0.854f);

                }
                break;
        }

    }
    /// <summary>
    /// Hides ImgeAnim2's object, the same step Start performs.
    /// </summary>
    void SpriteOff(){
        ImgeAnim2.gameObject.SetActive (false);
    }

    #region To get swipe
    /// <summary>
    /// Screen x where the last touch began; checkSwipeDir does not read it.
    /// </summary>
    private float xPosition;

    /// <summary>
    /// Start and end points of the current drag, shared by the touch and mouse paths.
    /// </summary>
    private Vector2 firstPressPos;
    private Vector2 secondPressPos;
    private Vector2 currentSwipe;
    private bool isSwipeActive;

    /// <summary>
    /// Every active touch writes into the same fields, so with several fingers down the last one
    /// processed in a frame wins. A touch that ends without a Moved phase is checked against
    /// whatever secondPressPos held before.
    /// </summary>
    void swiped()
    {
        if (Input.touchCount > 0)
        {
            foreach (var touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Began)
                {
                    xPosition = touch.position.x;
                    firstPressPos = new Vector2(touch.position.x, touch.position.y);
                }
                else if (touch.phase == TouchPhase.Moved)
                {
                    float xPosition = touch.position.x;
                    // Updated on every Moved phase, so at release it holds the last reported
                    // position.
                    secondPressPos = new Vector2(touch.position.x, touch.position.y);
                }
                else if (touch.phase == TouchPhase.Ended)
                {
                    // Evaluated once per ended touch, using the most recent start and end.
                    checkSwipeDir();
                }
            }
        }
    }

    void checkSwipeDir()
    {
        // Drag vector from press to release; for example, (100, 200) to (300, 210) gives (200,
        // 10).
        currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);

        // Normalizing turns (200, 10) into about (0.999, 0.050). Unity turns a vector too short to
        // normalize into zero, so a press and release at the same point is never a swipe.
        currentSwipe.Normalize();

        // An x above 0.95 in size means the drag lies within about 18 degrees of horizontal. (200,
        // 10) qualifies, while (60, 80) normalizes to (0.6, 0.8) and does not. Both directions set
        // the same flag, so the direction itself is not kept.
        if (currentSwipe.x < -0.95f)
        {
            isSwipeActive = true;
        }

        else if (currentSwipe.x > 0.95f)
        {
            isSwipeActive = true;
        }

    }

    /// <summary>
    /// Mouse version of the swipe check: pressing clears isSwipeActive and records the start, and
    /// releasing records the end and runs checkSwipeDir. The touch path never clears the flag.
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
    #endregion

    /// <summary>
    /// Category code from the "GunType" preference. Codes 0–6 are the weapon categories handled by
    /// LoadSubStoreItem, UpgradeBtnClick and SelectedGunDetailView; 10–17 are the other item
    /// categories.
    /// </summary>
    private int selectItemType;
    /// <summary>
    /// Index of the last tapped item within its category. UpgradeBtnClick passes it to
    /// GunDetailsShow, and SelectedGunDetailView uses it to index the Detail arrays, so it has to
    /// stay within that category's fixed count.
    /// </summary>
    private int selectItemNo;

    /// <summary>
    /// Detail objects per category, indexed by selectItemNo; SelectedGunDetailView keeps one
    /// visible at a time.
    /// </summary>
    public GameObject[] Detail_Rifile;
    public GameObject[] Detail_Pistol;
    public GameObject[] Detail_SubMachineGun;
    public GameObject[] Detail_ShotGun;
    public GameObject[] Detail_SemiAutoRifile;
    public GameObject[] Detail_MachineGun;
    public GameObject[] Detail_LightMachineGun;

    /// <summary>
    /// Holds the StoreSubMachineGun component used by the "mag " selection stage and by
    /// UpgradebtnAction for category 3.
    /// </summary>
    public GameObject tempParentObj;
    public bool isInsufientPopUp;

    /// <summary>
    /// Two independent stages each frame: camera easing driven by the zoom flags, then tap handling
    /// on a left-button release.
    /// </summary>
    void Update()
    {
        if (isSubCatogoryClick)
        {
            // The aim rotation is recomputed every frame, so the turn follows TargetObj if it
            // moves or is replaced.
            Quaternion camTurnAngle = Quaternion.LookRotation(TargetObj.transform.position - Cam.transform.position);
            // An exponential ease rather than a timed tween: at a fraction of 0.1 per frame the
            // camera is within about 1% of the aim after roughly 44 frames, and it keeps
            // converging as long as the flag stays set.
            Cam.transform.rotation = Quaternion.Slerp(Cam.transform.rotation, camTurnAngle, Time.deltaTime * damping);
            // From 30 toward 15 at a fraction of 0.1: 28.5, then 27.15, then about 25.9.
            Cam.fieldOfView = Mathf.Lerp(Cam.fieldOfView, NextFOV, Time.deltaTime * damping);
         
        }
        // Zoom-out moves rotation and field of view by the damping fraction and position by
        // SmoothDamp, each independently. Box taps and the zoom-out paths clear one flag when they
        // set the other, so the two easing blocks do not pull against each other.
        if (IsOuterColliderClick)
        {
            // Slerps toward CamRefObj's local rotation, which holds the rotation saved on the
            // first box tap.
            Cam.transform.localRotation = Quaternion.Slerp(Cam.transform.localRotation, CamRefObj.transform.localRotation, Time.deltaTime * damping);
            // SmoothDamp decelerates on approach, and its pace is set by smoothTime rather than by
            // damping.
            Cam.transform.localPosition = Vector3.SmoothDamp(Cam.transform.localPosition, PrevPos, ref velocity, smoothTime);
            Cam.fieldOfView = Mathf.Lerp(Cam.fieldOfView, NextFOV, Time.deltaTime * damping);
        }
        // Fires once, on the frame the left button is released. Unity also raises mouse events for
        // a single touch by default, so taps on a device take this path too.
        if (Input.GetMouseButtonUp(0)) {
           
            // Casts from Camera.main, the camera tagged MainCamera, which need not be Cam.
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            // Only the nearest collider within 100 units counts; a release that hits nothing in
            // range does nothing.
            if (Physics.Raycast(ray, out hit, 100.0f)) {              

                // Dispatch is by exact, case-sensitive GameObject name, including spaces such as
                // in "mag " and "M  1909". Renaming a collider in the scene silently disconnects
                // its branch.
                if (hit.collider.name == "HOUT_ROSS")
                {
                    // The same index goes to the category controller below, and selectItemNo keeps
                    // it for UpgradeBtnClick.
                    selectItemNo = 2;
                    // Element 0 of soundSourceList is the click played on handled taps.
                    CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
                    InitialTouch = Time.time;
                    // Remembers which weapon object was tapped last.
                    PrevGunSlectedObj = hit.collider.gameObject;
                    // Forwarded with the item index to the semi-automatic rifle controller; the
                    // other weapon branches do the same with their own category controller.
                    SemiAutomaticGunSet.GetComponent<SemiAutoRifilesCtrl>().BtnClick(2);
                    // IsTouchEnd and isLookAt together mark that a tapped item is in focus, and
                    // LookObj names which one.
                    IsTouchEnd = true;


                    isLookAt = true;
                    LookObj = hit.transform;

                    // Each tap event carries the current "warBonds", "soverigns" and "xpLevel"
                    // preferences, a display name and a category label, followed by 0.
                    PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Tap",
                        PlayerPrefs.GetInt("warBonds"),
                        PlayerPrefs.GetInt("soverigns"),
                        PlayerPrefs.GetInt("xpLevel"),
                        "Hout Ross",
                        "SEMI_AUTO_RIFLES", 0);

                }
                else if (hit.collider.name == "FarquharHill")
                {
                    selectItemNo = 3;
                    CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
                    InitialTouch = Time.time;
                    PrevGunSlectedObj = hit.collider.gameObject;
                    SemiAutomaticGunSet.GetComponent<SemiAutoRifilesCtrl>().BtnClick(3);
                    
                    IsTouchEnd = true;


                    isLookAt = true;
                    LookObj = hit.transform;

                    PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Tap",
                        PlayerPrefs.GetInt("warBonds"),
                        PlayerPrefs.GetInt("soverigns"),
                        PlayerPrefs.GetInt("xpLevel"),
                        "Farquhar Hill",
                        "SEMI_AUTO_RIFLES", 0);

                }
                else if (hit.collider.name == "Howell_Automatic_Rifle")
                {
                    selectItemNo = 0;
                    CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
                    InitialTouch = Time.time;
                    PrevGunSlectedObj = hit.collider.gameObject;
                    SemiAutomaticGunSet.GetComponent<SemiAutoRifilesCtrl>().BtnClick(0);
                    IsTouchEnd = true;


                    isLookAt = true;
                    LookObj = hit.transform;

                    PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Tap",
                        PlayerPrefs.GetInt("warBonds"),
                        PlayerPrefs.GetInt("soverigns"),
                        PlayerPrefs.GetInt("xpLevel"),
                        "Howell Automatic",
                        "SEMI_AUTO_RIFLES", 0);

                }
                else if (hit.collider.name == "mondragon")
                {
                    selectItemNo = 1;
                    CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
                    InitialTouch = Time.time;
                    PrevGunSlectedObj = hit.collider.gameObject;
                    SemiAutomaticGunSet.GetComponent<SemiAutoRifilesCtrl>().BtnClick(1);
                    IsTouchEnd = true;


                    isLookAt = true;
                    LookObj = hit.transform;

                    PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Tap",
                        PlayerPrefs.GetInt("warBonds"),
                        PlayerPrefs.GetInt("soverigns"),
                        PlayerPrefs.GetInt("xpLevel"),
                        "Mondragon",
                        "SEMI_AUTO_RIFLES", 0);

                }
                else if (hit.collider.name == "Lee enfield")
                {
                    selectItemNo = 1;
                    CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
                    InitialTouch = Time.time;
                    PrevGunSlectedObj = hit.collider.gameObject;
                    // Rifle branches use the StoreRifleGuns controller on RifflesGunSet with
                    // indices 0–3, matching the four Detail_Rifile entries.
                    RifflesGunSet.GetComponent<StoreRifleGuns>().BtnClick(1);
                    IsTouchEnd = true;


                    isLookAt = true;
                    LookObj = hit.transform;

                    PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Tap",
                        PlayerPrefs.GetInt("warBonds"),
                        PlayerPrefs.GetInt("soverigns"),
                        PlayerPrefs.GetInt("xpLevel"),
                        "Lee-Enfield",
                        "BOLT_ACTION_RIFLES", 0);

                }
                else if (hit.collider.name == "mosin")
                {
                    selectItemNo = 2;

                    CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
                    InitialTouch = Time.time;
                    PrevGunSlectedObj = hit.collider.gameObject;
                    RifflesGunSet.GetComponent<StoreRifleGuns>().BtnClick(2);
                    IsTouchEnd = true;


                    isLookAt = true;
                    LookObj = hit.transform;


                    PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Tap",
                        PlayerPrefs.GetInt("warBonds"),
                        PlayerPrefs.GetInt("soverigns"),
                        PlayerPrefs.GetInt("xpLevel"),
                        "Mosin",
                        "BOLT_ACTION_RIFLES", 0);
                }
                else if (hit.collider.name == "springfield")
                {
                    selectItemNo = 3;

                    CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
                    InitialTouch = Time.time;
                    PrevGunSlectedObj = hit.collider.gameObject;
                    RifflesGunSet.GetComponent<StoreRifleGuns>().BtnClick(3);
                    IsTouchEnd = true;


                    isLookAt = true;
                    LookObj = hit.transform;


                    PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Tap",
                        PlayerPrefs.GetInt("warBonds"),
                        PlayerPrefs.GetInt("soverigns"),
                        PlayerPrefs.GetInt("xpLevel"),
                        "Springfield",
                        "BOLT_ACTION_RIFLES", 0);
                }
                else if (hit.collider.name == "Mauser13m")
                {
                    selectItemNo = 0;

                    CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
                    InitialTouch = Time.time;
                    PrevGunSlectedObj = hit.collider.gameObject;
                    RifflesGunSet.GetComponent<StoreRifleGuns>().BtnClick(0);
                    IsTouchEnd = true;

                    isLookAt = true;
                    LookObj = hit.transform;

                    PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Tap",
                        PlayerPrefs.GetInt("warBonds"),
                        PlayerPrefs.GetInt("soverigns"),
                        PlayerPrefs.GetInt("xpLevel"),
                        "Mauser 13mm AT",
                        "BOLT_ACTION_RIFLES", 0);
                }
                else if (hit.collider.name == "Winchester_Rifle")
                {
                    selectItemNo = 0;

                    CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
                    InitialTouch = Time.time;
                    PrevGunSlectedObj = hit.collider.gameObject;
                    // Shotguns use ShotGunCtrl on ShotunSet with indices 0 and 1, matching the two
                    // Detail_ShotGun entries.
                    ShotunSet.GetComponent<ShotGunCtrl>().BtnClick(0);
                    IsTouchEnd = true;

                    isLookAt = true;
                    LookObj = hit.transform;

                    PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Tap",
                        PlayerPrefs.GetInt("warBonds"),
                        PlayerPrefs.GetInt("soverigns"),
                        PlayerPrefs.GetInt("xpLevel"),
                        "Winchester 1897 (SG)",
                        "Shotgun", 0);
                }
                else if (hit.collider.name == "Remington")
                {
                    selectItemNo = 1;

                    CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
                    InitialTouch = Time.time;
                    PrevGunSlectedObj = hit.collider.gameObject;
                    ShotunSet.GetComponent<ShotGunCtrl>().BtnClick(1);
                    IsTouchEnd = true;

                    isLookAt = true;
                    LookObj = hit.transform;

                    PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Tap",
                        PlayerPrefs.GetInt("warBonds"),
                        PlayerPrefs.GetInt("soverigns"),
                        PlayerPrefs.GetInt("xpLevel"),
                        "Remington",
                        "Shotgun", 0);

                }
                else if (hit.collider.name == "chauchat")
                {
                    selectItemNo = 0;

                    CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
                    InitialTouch = Time.time;
                    PrevGunSlectedObj = hit.collider.gameObject;
                    // Light machine guns use StoreLightMachineGunCtrl on lightMachineGunSet with
                    // indices 0 to 2.
                    lightMachineGunSet.GetComponent<StoreLightMachineGunCtrl>().BtnClick(0);
                    IsTouchEnd = true;


                    isLookAt = true;
                    LookObj = hit.transform;

                    PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Tap",
                        PlayerPrefs.GetInt("warBonds"),
                        PlayerPrefs.GetInt("soverigns"),
                        PlayerPrefs.GetInt("xpLevel"),
                        "Maxim 7.92mm",
                        "MACHINGUNS ", 0);
                }
                else if (hit.collider.name == "burton")
                {
                    selectItemNo = 1;
                    CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
                    InitialTouch = Time.time;
                    PrevGunSlectedObj = hit.collider.gameObject;
                    lightMachineGunSet.GetComponent<StoreLightMachineGunCtrl>().BtnClick(1);
                    IsTouchEnd = true;


                    isLookAt = true;
                    LookObj = hit.transform;

                    PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Tap",
                        PlayerPrefs.GetInt("warBonds"),
                        PlayerPrefs.GetInt("soverigns"),
                        PlayerPrefs.GetInt("xpLevel"),
                        "Maxim 7.92mm",
                        "MACHINGUNS ", 0);
                }

                else if (hit.collider.name == "Maxim_MG")
                {
                    selectItemNo = 2;
                    CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
                    InitialTouch = Time.time;
                    PrevGunSlectedObj = hit.collider.gameObject;
                    lightMachineGunSet.GetComponent<StoreLightMachineGunCtrl>().BtnClick(2);
                    IsTouchEnd = true;


                    isLookAt = true;
                    LookObj = hit.transform;

                    PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Tap",
                        PlayerPrefs.GetInt("warBonds"),
                        PlayerPrefs.GetInt("soverigns"),
                        PlayerPrefs.GetInt("xpLevel"),
                        "Maxim 7.92mm",
                        "MACHINGUNS ", 0);
                }
				else if (hit.collider.name == "Armour") 
				{
					// From here the gear branches do not record PrevGunSlectedObj, and several are
					// gated on the "storeTut" preference.
					selectItemNo = 0;

					CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
					InitialTouch = Time.time;
					ArmorSet.GetComponent<StoreArmorCtrl> ().BtnClick (0);
					IsTouchEnd = true;
					// Sets the look-at state like the weapon taps but keeps the earlier
					// PrevGunSlectedObj.
					isLookAt = true;
					LookObj = hit.transform;
					PlayFabEvent.playfabEventScript.OnEventTutStore ("Armoury_Tap",
						PlayerPrefs.GetInt ("warBonds"),
						PlayerPrefs.GetInt ("soverigns"),
						PlayerPrefs.GetInt ("xpLevel"),
						"Armour",
						"Armour", 0);

				}
				else if (hit.collider.name == "shambler_Helmet")
				{
					selectItemNo = 0;
					// Handled for any "storeTut" value except 2. At 2 only selectItemNo changes
					// and the tap is otherwise ignored.
					if (PlayerPrefs.GetInt ("storeTut") != 2) {
						CommonControlObject.StoreUiCtrl.soundSourceList [0].Play ();
						InitialTouch = Time.time;
						// Helmets use StoreHelmetCtrl with indices 0–2.
						HelmetSet.GetComponent<StoreHelmetCtrl> ().BtnClick (0);
						IsTouchEnd = true;
						isLookAt = true;
						LookObj = hit.transform;
						PlayFabEvent.playfabEventScript.OnEventTutStore ("Armoury_Tap",
							PlayerPrefs.GetInt ("warBonds"),
							PlayerPrefs.GetInt ("soverigns"),
							PlayerPrefs.GetInt ("xpLevel"),
							"Stimpanzer_M1917",
							"Helmet", 0);
					}
				}
				else if (hit.collider.name == "Heavy_Helmet")
				{
					selectItemNo = 1;
					// Handled only once "storeTut" is 3 or higher; at lower values only
					// selectItemNo changes.
					if (PlayerPrefs.GetInt ("storeTut") >= 3) {
						if (PlayerPrefs.GetInt ("storeTut") == 1) {
							PlayFabEvent.playfabEventScript.OnEventTutStore ("FTUE_ArmouryHelmetTap",
								PlayerPrefs.GetInt ("warBonds"),
								PlayerPrefs.GetInt ("soverigns"),
								PlayerPrefs.GetInt ("xpLevel"),
								".Brodie_M1917",
								"Helmet", 0);
						} else {
							PlayFabEvent.playfabEventScript.OnEventTutStore ("Armoury_Tap",
								PlayerPrefs.GetInt ("warBonds"),
								PlayerPrefs.GetInt ("soverigns"),
								PlayerPrefs.GetInt ("xpLevel"),
								".Brodie_M1917",
								"Helmet", 0);
						}
						CommonControlObject.StoreUiCtrl.soundSourceList [0].Play ();
						InitialTouch = Time.time;
						HelmetSet.GetComponent<StoreHelmetCtrl> ().BtnClick (1);
						IsTouchEnd = true;
						isLookAt = true;
						LookObj = hit.transform;
					}
				}
				else if (hit.collider.name == "Rifleman_Helmet")
				{
					selectItemNo = 2;
					// Same gate as "Heavy_Helmet": "storeTut" must be at least 3.
					if (PlayerPrefs.GetInt ("storeTut") >= 3) {
						CommonControlObject.StoreUiCtrl.soundSourceList [0].Play ();
						InitialTouch = Time.time;
						HelmetSet.GetComponent<StoreHelmetCtrl> ().BtnClick (2);
						IsTouchEnd = true;
						isLookAt = true;
						LookObj = hit.transform;
						PlayFabEvent.playfabEventScript.OnEventTutStore ("Armoury_Tap",
							PlayerPrefs.GetInt ("warBonds"),
							PlayerPrefs.GetInt ("soverigns"),
							PlayerPrefs.GetInt ("xpLevel"),
							"Stahlhelm_M1916",
							"Helmet", 0);
					}
				}
				else if (hit.collider.name == "Mask")
				{
					// Masks have no gate; they are indices 0 and 1 on StoreMaskCtrl.
					selectItemNo = 0;

					CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
					InitialTouch = Time.time;
					maskSet.GetComponent<StoreMaskCtrl> ().BtnClick (0);
					IsTouchEnd = true;
					isLookAt = true;
					LookObj = hit.transform;
					PlayFabEvent.playfabEventScript.OnEventTutStore ("Armoury_Tap",
						PlayerPrefs.GetInt ("warBonds"),
						PlayerPrefs.GetInt ("soverigns"),
						PlayerPrefs.GetInt ("xpLevel"),
						"GasMask",
						"Mask", 0);

				}
				else if (hit.collider.name == "mask_with_grill")
				{
					selectItemNo = 1;
					CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
					InitialTouch = Time.time;
					maskSet.GetComponent<StoreMaskCtrl> ().BtnClick (1);
					IsTouchEnd = true;
					isLookAt = true;
					LookObj = hit.transform;
					PlayFabEvent.playfabEventScript.OnEventTutStore ("Armoury_Tap",
						PlayerPrefs.GetInt ("warBonds"),
						PlayerPrefs.GetInt ("soverigns"),
						PlayerPrefs.GetInt ("xpLevel"),
						"Grill Mask",
						"Mask", 0);
				}
				else if (hit.collider.name == "Grenade1")
				{
					selectItemNo = 0;
					// Needs "storeTut" of at least 2. Grenades go through SquadMateItem's
					// StoreSquadMateItemsCtrl rather than a component on GrenadeSet.
					if (PlayerPrefs.GetInt ("storeTut") >= 2) {
						CommonControlObject.StoreUiCtrl.soundSourceList [0].Play ();
						InitialTouch = Time.time;
						SquadMateItem.GetComponent<StoreSquadMateItemsCtrl> ().BtnClick (0);
						IsTouchEnd = true;
						isLookAt = true;
						LookObj = hit.transform;
						PlayFabEvent.playfabEventScript.OnEventTutStore ("Armoury_Tap",
							PlayerPrefs.GetInt ("warBonds"),
							PlayerPrefs.GetInt ("soverigns"),
							PlayerPrefs.GetInt ("xpLevel"),
							"MillsBomb",
							"Grenade", 0);
					}
				}
				else if (hit.collider.name == "Grenade2")
				{
					selectItemNo = 1;

					// Ignored only when "storeTut" is exactly 1. At 0 the tap is reported as
					// "FTUE_ArmouryGrenadeTap", and at 2 or more as the ordinary "Armoury_Tap"; in
					// both cases the selection then goes ahead.
					if (PlayerPrefs.GetInt ("storeTut") != 1) {
						if (PlayerPrefs.GetInt ("storeTut") == 0) {
							PlayFabEvent.playfabEventScript.OnEventTutStore ("FTUE_ArmouryGrenadeTap",
								PlayerPrefs.GetInt ("warBonds"),
								PlayerPrefs.GetInt ("soverigns"),
								PlayerPrefs.GetInt ("xpLevel"),
								"APstick",
								"Grenade", 0);
						} else {
							PlayFabEvent.playfabEventScript.OnEventTutStore ("Armoury_Tap",
								PlayerPrefs.GetInt ("warBonds"),
								PlayerPrefs.GetInt ("soverigns"),
								PlayerPrefs.GetInt ("xpLevel"),
								"APstick",
								"Grenade", 0);
						}
						CommonControlObject.StoreUiCtrl.soundSourceList [0].Play ();
						InitialTouch = Time.time;
						SquadMateItem.GetComponent<StoreSquadMateItemsCtrl> ().BtnClick (1);
						IsTouchEnd = true;
						isLookAt = true;
						LookObj = hit.transform;

					}
				}
				else if (hit.collider.name == "TankGrenadeSet")
				{
					selectItemNo = 2;
					// Same gate as "Grenade1".
					if (PlayerPrefs.GetInt ("storeTut") >= 2) {
						CommonControlObject.StoreUiCtrl.soundSourceList [0].Play ();
						InitialTouch = Time.time;
						SquadMateItem.GetComponent<StoreSquadMateItemsCtrl> ().BtnClick (2);
						IsTouchEnd = true;
						isLookAt = true;
						LookObj = hit.transform;
						PlayFabEvent.playfabEventScript.OnEventTutStore ("Armoury_Tap",
							PlayerPrefs.GetInt ("warBonds"),
							PlayerPrefs.GetInt ("soverigns"),
							PlayerPrefs.GetInt ("xpLevel"),
							"StickGrenades",
							"Grenade", 0);
					}
				}
				else if (hit.collider.name == "Bayonet")
				{
					selectItemNo = 0;

					CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
					InitialTouch = Time.time;
					// The bayonet is also forwarded to the squad-mate controller, at index 0.
					SquadMateItem.GetComponent<StoreSquadMateItemsCtrl> ().BtnClick (0);
					IsTouchEnd = true;
					isLookAt = true;
					LookObj = hit.transform;
					PlayFabEvent.playfabEventScript.OnEventTutStore ("Armoury_Tap",
						PlayerPrefs.GetInt ("warBonds"),
						PlayerPrefs.GetInt ("soverigns"),
						PlayerPrefs.GetInt ("xpLevel"),
						"Bayonet",
						"Bayonet", 0);

				}
				else if (hit.collider.name == "COLT")
                {
                    selectItemNo = 2;

                    CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
                    InitialTouch = Time.time;
                    // Pistols use StorePistolCtrl on PisolGunSet with indices 0–3, matching the
                    // four Detail_Pistol entries.
                    PisolGunSet.GetComponent<StorePistolCtrl>().BtnClick(2);
                    IsTouchEnd = true;


                    isLookAt = true;
                    LookObj = hit.transform;

                    PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Tap",
                        PlayerPrefs.GetInt("warBonds"),
                        PlayerPrefs.GetInt("soverigns"),
                        PlayerPrefs.GetInt("xpLevel"),
                        ".45 1911 Colt",
                        "PISTOL - CQC ", 0);

                }
                else if (hit.collider.name == "MAUSER_C96")
                {
                    selectItemNo = 3;

                    CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
                    InitialTouch = Time.time;
                    PisolGunSet.GetComponent<StorePistolCtrl>().BtnClick(3);
                    IsTouchEnd = true;


                    isLookAt = true;
                    LookObj = hit.transform;

                    PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Tap",
                        PlayerPrefs.GetInt("warBonds"),
                        PlayerPrefs.GetInt("soverigns"),
                        PlayerPrefs.GetInt("xpLevel"),
                        ".Mauser C96 ‘Broom Handle’ 7.63mm",
                        "PISTOL - CQC ", 0);
                }
                else if (hit.collider.name == "LUGER_P08")
                {
                    selectItemNo = 0;

                    CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
                    InitialTouch = Time.time;
                    PisolGunSet.GetComponent<StorePistolCtrl>().BtnClick(0);
                    IsTouchEnd = true;

                    isLookAt = true;
                    LookObj = hit.transform;

                    PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Tap",
                        PlayerPrefs.GetInt("warBonds"),
                        PlayerPrefs.GetInt("soverigns"),
                        PlayerPrefs.GetInt("xpLevel"),
                        "Luger-08",
                        "PISTOL - CQC ", 0);

                }
                else if (hit.collider.name == "Luger_4_inch")
                {
                    selectItemNo = 1;

                    CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
                    InitialTouch = Time.time;
                    PisolGunSet.GetComponent<StorePistolCtrl>().BtnClick(1);
                    IsTouchEnd = true;

                    isLookAt = true;
                    LookObj = hit.transform;

                    PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Tap",
                        PlayerPrefs.GetInt("warBonds"),
                        PlayerPrefs.GetInt("soverigns"),
                        PlayerPrefs.GetInt("xpLevel"),
                        "Luger LP08 4 inch",
                        "PISTOL - CQC ", 0);

                }
                else if (hit.collider.name == "Howitizer")
                {
                    selectItemNo = 1;

                    CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
                    InitialTouch = Time.time;
                    // The perk taps also go to the squad-mate controller.
                    SquadMateItem.GetComponent<StoreSquadMateItemsCtrl>().BtnClick(0);
                    IsTouchEnd = true;


                    isLookAt = true;
                    LookObj = hit.transform;

                    PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Tap",
                        PlayerPrefs.GetInt("warBonds"),
                        PlayerPrefs.GetInt("soverigns"),
                        PlayerPrefs.GetInt("xpLevel"),
                        "Howitizer",
                        "Perks ", 0);
                }
                else if (hit.collider.name == "AirStrike")
                {
                    selectItemNo = 0;

                    CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
                    InitialTouch = Time.time;
                    SquadMateItem.GetComponent<StoreSquadMateItemsCtrl>().BtnClick(1);
                    IsTouchEnd = true;

                    isLookAt = true;
                    LookObj = hit.transform;

                    PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Tap",
                        PlayerPrefs.GetInt("warBonds"),
                        PlayerPrefs.GetInt("soverigns"),
                        PlayerPrefs.GetInt("xpLevel"),
                        "AirStrike",
                        "Perks ", 0);

                }
                else if (hit.collider.name == "FlareGun ")
                {
                    selectItemNo = 2;

                    CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
                    InitialTouch = Time.time;
                    SquadMateItem.GetComponent<StoreSquadMateItemsCtrl>().BtnClick(2);
                    IsTouchEnd = true;

                    isLookAt = true;
                    LookObj = hit.transform;

                    PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Tap",
                        PlayerPrefs.GetInt("warBonds"),
                        PlayerPrefs.GetInt("soverigns"),
                        PlayerPrefs.GetInt("xpLevel"),
                        "FlareGun",
                        "Perks ", 0);
                }
                else if (hit.collider.name == "Currency0")
                {
                    selectItemNo = 0;
                    CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
                    InitialTouch = Time.time;
                    // Currency taps call CashBtnClick with the number from the collider name and
                    // leave LookObj unchanged. "Currency3" to "Currency5" send no analytics event.
                    SquadMateItem.GetComponent<StoreSquadMateItemsCtrl>().CashBtnClick(0);
                    IsTouchEnd = true;
                    isLookAt = true;
                     

                    PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Tap",
                        PlayerPrefs.GetInt("warBonds"),
                        PlayerPrefs.GetInt("soverigns"),
                        PlayerPrefs.GetInt("xpLevel"),
                        "Currency0",
                        "WarBonds", 0);

                }
                else if (hit.collider.name == "Currency1")
                {
                    selectItemNo = 1;

                    CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
                    InitialTouch = Time.time;
                    SquadMateItem.GetComponent<StoreSquadMateItemsCtrl>().CashBtnClick(1);
                    IsTouchEnd = true;
                    isLookAt = true;
                     

                    PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Tap",
                        PlayerPrefs.GetInt("warBonds"),
                        PlayerPrefs.GetInt("soverigns"),
                        PlayerPrefs.GetInt("xpLevel"),
                        "Currency1",
                        "WarBonds", 0);
                }
                else if (hit.collider.name == "Currency2")
                {
                    selectItemNo = 2;

                    CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
                    InitialTouch = Time.time;
                    SquadMateItem.GetComponent<StoreSquadMateItemsCtrl>().CashBtnClick(2);
                    IsTouchEnd = true;
                    isLookAt = true;
                    PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Tap",
                        PlayerPrefs.GetInt("warBonds"),
                        PlayerPrefs.GetInt("soverigns"),
                        PlayerPrefs.GetInt("xpLevel"),
                        "Currency2",
                        "WarBonds", 0);

                }
                else if (hit.collider.name == "Currency3")
                {
                    selectItemNo = 3;

                    CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
                    InitialTouch = Time.time;
                    SquadMateItem.GetComponent<StoreSquadMateItemsCtrl>().CashBtnClick(3);
                    IsTouchEnd = true;
                    isLookAt = true;

                }
                else if (hit.collider.name == "Currency4")
                {
                    selectItemNo = 4;

                    CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
                    InitialTouch = Time.time;
                    SquadMateItem.GetComponent<StoreSquadMateItemsCtrl>().CashBtnClick(4);
                    IsTouchEnd = true;
                    isLookAt = true;

                }
                else if (hit.collider.name == "Currency5")
                {
                    selectItemNo = 5;

                    CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
                    InitialTouch = Time.time;
                    SquadMateItem.GetComponent<StoreSquadMateItemsCtrl>().CashBtnClick(5);
                    IsTouchEnd = true;
                    isLookAt = true;
                }
                else if (hit.collider.name == "CoinBag1")
                {
                    selectItemNo = 0;

                    CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
                    InitialTouch = Time.time;
                    // Coin bags call GoldBtnClick with indices 0 to 2.
                    SquadMateItem.GetComponent<StoreSquadMateItemsCtrl>().GoldBtnClick(0);
                    IsTouchEnd = true;
                     isLookAt = true;
                    PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Tap",
                        PlayerPrefs.GetInt("warBonds"),
                        PlayerPrefs.GetInt("soverigns"),
                        PlayerPrefs.GetInt("xpLevel"),
                        "CoinBag1",
                        "Soverigns", 0);

                }
                else if (hit.collider.name == "CoinBag2")
                {
                    selectItemNo = 1;
                    CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
                    InitialTouch = Time.time;
                    SquadMateItem.GetComponent<StoreSquadMateItemsCtrl>().GoldBtnClick(1);
                    IsTouchEnd = true;
                     isLookAt = true;
                    PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Tap",
                        PlayerPrefs.GetInt("warBonds"),
                        PlayerPrefs.GetInt("soverigns"),
                        PlayerPrefs.GetInt("xpLevel"),
                        "CoinBag2",
                        "Soverigns", 0);

                }
                else if (hit.collider.name == "CoinBag3")
                {
                    selectItemNo = 2;

                    CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
                    InitialTouch = Time.time;
                    SquadMateItem.GetComponent<StoreSquadMateItemsCtrl>().GoldBtnClick(2);
                    IsTouchEnd = true;
                     isLookAt = true;
                    PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Tap",
                        PlayerPrefs.GetInt("warBonds"),
                        PlayerPrefs.GetInt("soverigns"),
                        PlayerPrefs.GetInt("xpLevel"),
                        "CoinBag2",
                        "Soverigns", 0);
                }
                else
                {
                    // Remaining names: sub-machine guns, machine guns, the accessory boxes around
                    // them and the floor collider.
                    if (hit.collider.name == "Hellriegel")
                    {
                        selectItemNo = 1;

                        // Sub-machine gun taps need the "ttLevel" preference to be at least 3.
                        if (PlayerPrefs.GetInt("ttLevel") >= 3)
                        {
                            CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
                            PrevGunSlectedObj = hit.collider.gameObject;
                            // Sub-machine guns use StoreSMGTable with indices 0–3, matching the
                            // four Detail_SubMachineGun entries.
                            Sub_MachineGunSet.GetComponent<StoreSMGTable>().BtnClick(1);
                            IsTouchEnd = true;


                            isLookAt = true;
                            LookObj = hit.transform;
                            // Cancels any pending CamZoomMoveMent from CamAnimBack or BtnClick
                            // cases 2 and 3, so it cannot clear isLookAt and IsTouchEnd right
                            // after this tap set them.
                            CancelInvoke("CamZoomMoveMent");
                            targetPosition = new Vector3(0f, 0.2f, 0.07f);
                            PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Tap",
                                PlayerPrefs.GetInt("warBonds"),
                                PlayerPrefs.GetInt("soverigns"),
                                PlayerPrefs.GetInt("xpLevel"),
                                "Helgriegal",
                                "SUB- MACHINE_GUNS", 0);

                        }
                    }
                    else if (hit.collider.name == "beretta")
                    {
                        selectItemNo = 2;

                        if (PlayerPrefs.GetInt("ttLevel") >= 3)
                        {
                            CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
                            PrevGunSlectedObj = hit.collider.gameObject;
                            Sub_MachineGunSet.GetComponent<StoreSMGTable>().BtnClick(2);
                            IsTouchEnd = true;


                            isLookAt = true;
                            LookObj = hit.transform;
                            CancelInvoke("CamZoomMoveMent");
                            targetPosition = new Vector3(0f, 0.2f, 0.07f);

                            PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Tap",
                                PlayerPrefs.GetInt("warBonds"),
                                PlayerPrefs.GetInt("soverigns"),
                                PlayerPrefs.GetInt("xpLevel"),
                                "Beretta",
                                "SUB- MACHINE_GUNS", 0);

                        }
                    }
                    else if (hit.collider.name == "proto thomson")
                    {
                        selectItemNo = 3;
						// Unlike the other sub-machine guns, this one plays the click even when
						// the "ttLevel" gate fails.
						CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
                        if (PlayerPrefs.GetInt("ttLevel") >= 3)
                        {                            
                            PrevGunSlectedObj = hit.collider.gameObject;
                            Sub_MachineGunSet.GetComponent<StoreSMGTable>().BtnClick(3);
                            IsTouchEnd = true;

                            isLookAt = true;
                            LookObj = hit.transform;
                            CancelInvoke("CamZoomMoveMent");
                            targetPosition = new Vector3(0f, -0.335f, 0.07f);
                            PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Tap",
                                PlayerPrefs.GetInt("warBonds"),
                                PlayerPrefs.GetInt("soverigns"),
                                PlayerPrefs.GetInt("xpLevel"),
                                "Proto Thompson",
                                "SUB- MACHINE_GUNS", 0);
                        }
                    }

                    else if (hit.collider.name == "MP18")
                    {
                        selectItemNo = 0;
                        CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
                        // Three paths, checked in order. With "ttLevel" exactly 2 and no tutorial
                        // tap yet, it selects the gun, sets iSTutorialActiveCount to 1 and reports
                        // "FTUE_WeponTap", without touching IsTouchEnd or the look-at state. With
                        // "ttLevel" 3 or more and "storeTut" above 0 it is an ordinary selection.
                        // A second tap at "ttLevel" 2 fails all three conditions and only plays
                        // the click.
                        if (PlayerPrefs.GetInt("ttLevel") == 2 && iSTutorialActiveCount == 0)
                        {
                            Sub_MachineGunSet.GetComponent<StoreSMGTable>().BtnClick(0);
                            PrevGunSlectedObj = hit.collider.gameObject;
                            // From here on the tutorial branch cannot run again in this scene.
                            iSTutorialActiveCount = 1;
                            PlayFabEvent.playfabEventScript.OnEventTutStore("FTUE_WeponTap",
                                PlayerPrefs.GetInt("warBonds"),
                                PlayerPrefs.GetInt("soverigns"),
                                PlayerPrefs.GetInt("xpLevel"),
                                "MP18",
                                "SUB- MACHINE GUNS", 0);
                        }
                        else if (PlayerPrefs.GetInt("ttLevel") >=3 && PlayerPrefs.GetInt("storeTut")>0)
                        {
                            PrevGunSlectedObj = hit.collider.gameObject;
                            Sub_MachineGunSet.GetComponent<StoreSMGTable>().BtnClick(0);
                            IsTouchEnd = true;


                            isLookAt = true;
                            LookObj = hit.transform;
                            CancelInvoke("CamZoomMoveMent");
                            targetPosition = new Vector3(0f, -0.335f, 0.07f);

                            PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Tap",
                                PlayerPrefs.GetInt("warBonds"),
                                PlayerPrefs.GetInt("soverigns"),
                                PlayerPrefs.GetInt("xpLevel"),
                                "MP18",
                                "SUB- MACHINE GUNS", 0);
                        }
                        else if (iSTutorialActiveCount!=1 && PlayerPrefs.GetInt("storeTut") > 0)
                        {
                            if (PlayerPrefs.GetInt("ttLevel") == 2)
                            {
                                CommonControlObject.StoreUiCtrl.TutorialActions(5);
                            }
                           
							targetPosition = new Vector3(0f, -0.09f, 0.07f);
                            SelectedGunObj = hit.collider.gameObject;


                            Sub_MachineGunSet.GetComponent<StoreSMGTable>().BtnClick(0);
                            IsTouchEnd = true;


                            isLookAt = true;
                            LookObj = hit.transform;
                            CancelInvoke("CamZoomMoveMent");
                            targetPosition = new Vector3(0f, -0.335f, 0.07f);

                            PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Tap",
                                PlayerPrefs.GetInt("warBonds"),
                                PlayerPrefs.GetInt("soverigns"),
                                PlayerPrefs.GetInt("xpLevel"),
                                "MP18",
                                "SUB- MACHINE GUNS", 0);

                        }

                    }
                    else if (hit.collider.name == "Lewis")
                    {
                        selectItemNo = 1;
                        CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
                        InitialTouch = Time.time;
                        PrevGunSlectedObj = hit.collider.gameObject;
                        // The six machine gun branches use StoreMachineGunCtrl indices 0–5,
                        // matching the six Detail_MachineGun entries.
                        MachineGunSet.GetComponent<StoreMachineGunCtrl>().BtnClick(1);
                        IsTouchEnd = true;


                        isLookAt = true;
                        LookObj = hit.transform;
                        CancelInvoke("CamZoomMoveMent");
                        targetPosition = new Vector3(0f, 0.2f, 0.07f);

                        PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Tap",
                            PlayerPrefs.GetInt("warBonds"),
                            PlayerPrefs.GetInt("soverigns"),
                            PlayerPrefs.GetInt("xpLevel"),
                            "Lewis Gun .303",
                            "MACHINE GUNS", 0);
                    }
                    else if (hit.collider.name == "viker")
                    {
                        selectItemNo = 0;

                        // Branches on the stored "MACHINEGUNS" detail for item 0, converted to a
                        // 16-bit integer. At 0 the tap is a normal selection that also shows the
                        // buy button with its "buyIn" animation; any other value goes straight to
                        // the upgrade view. Neither branch plays the click.
                        if (Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("MACHINEGUNS", 0, 0)) == 0)
                        {
                            InitialTouch = Time.time;
                            PrevGunSlectedObj = hit.collider.gameObject;
                            MachineGunSet.GetComponent<StoreMachineGunCtrl>().BtnClick(0);
                            CommonControlObject.StoreUiCtrl.GunBuyBtn.SetActive(true);
                            CommonControlObject.StoreUiCtrl.buyButtonEffect.SetTrigger("buyIn");
                            IsTouchEnd = true;


                            isLookAt = true;
                            LookObj = hit.transform;
                            CancelInvoke("CamZoomMoveMent");
                            targetPosition = new Vector3(0f, 0.2f, 0.07f);

                            PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Tap",
                                PlayerPrefs.GetInt("warBonds"),
                                PlayerPrefs.GetInt("soverigns"),
                                PlayerPrefs.GetInt("xpLevel"),
                                "Vickers .303",
                                "MACHINE GUNS", 0);
                        }
                        else
                        {
                            selectItemNo = 0;
                            DisplayGunObj = GameObject.Find("MachineGunDisplayGroup/viker");
                            MachineGunSet.GetComponent<StoreMachineGunCtrl>().BtnClick(0);
                            IsTouchEnd = true;
                            // Places the rig for the machine gun display and makes
                            // MachineGunDisplay[0] the ParentObj used by later box taps.
                            DisplayMachineGuns(0);
                            // BackBtnType 0 is the same value UpgradeBtnClick sets when it opens
                            // the detail view.
                            CommonControlObject.StoreUiCtrl.BackBtnType = 0;
                            CommonControlObject.StoreUiCtrl.GunUpgradePanel.SetActive(true);
                            // Category 1 and item 0 are passed as literals: the machine gun
                            // category code and this gun's index.
                            CommonControlObject.StoreUiCtrl.GunDetailsShow(1, 0);

                            SelectedGunObj = hit.collider.gameObject;
                            CommonControlObject.StoreUiCtrl.GunBuyBtn.SetActive(false);
                            ArrowObj.SetActive(false);
                            // Stops the sub-category camera script from taking touch input and
                            // hands camera movement to CamMove for the detail view.
                            CameraInSubCatStore.SubCatCamScript.touchEnabled = false;
                            Cam.gameObject.transform.GetComponent<CamMove>().enabled = true;
                        }
                    }
                    else if (hit.collider.name == "Hotchkiss")
                    {
                        selectItemNo = 2;

                        CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
                        InitialTouch = Time.time;
                        PrevGunSlectedObj = hit.collider.gameObject;
                        MachineGunSet.GetComponent<StoreMachineGunCtrl>().BtnClick(2);
                        IsTouchEnd = true;


                        isLookAt = true;
                        LookObj = hit.transform;
                        CancelInvoke("CamZoomMoveMent");
                        targetPosition = new Vector3(0f, 0.2f, 0.07f);

                        PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Tap",
                            PlayerPrefs.GetInt("warBonds"),
                            PlayerPrefs.GetInt("soverigns"),
                            PlayerPrefs.GetInt("xpLevel"),
                            "Hotchkiss Model 1915 8mm  ",
                            "MACHINE GUNS", 0);
                    }
                    else if (hit.collider.name == "gast")
                    {
                        selectItemNo = 5;

                        CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
                        InitialTouch = Time.time;
                        PrevGunSlectedObj = hit.collider.gameObject;
                        MachineGunSet.GetComponent<StoreMachineGunCtrl>().BtnClick(5);
                        IsTouchEnd = true;


                        isLookAt = true;
                        LookObj = hit.transform;
                        CancelInvoke("CamZoomMoveMent");
                        targetPosition = new Vector3(0f, 0.2f, 0.07f);

                        PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Tap",
                            PlayerPrefs.GetInt("warBonds"),
                            PlayerPrefs.GetInt("soverigns"),
                            PlayerPrefs.GetInt("xpLevel"),
                            "Ghast x2 Machine Gun ",
                            "MACHINE GUNS", 0);
                    }
                    else if (hit.collider.name == "Maxim MG08")
                    {
                        selectItemNo = 4;

                        CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
                        InitialTouch = Time.time;
                        PrevGunSlectedObj = hit.collider.gameObject;
                        MachineGunSet.GetComponent<StoreMachineGunCtrl>().BtnClick(4);
                        IsTouchEnd = true;


                        isLookAt = true;
                        LookObj = hit.transform;
                        CancelInvoke("CamZoomMoveMent");
                        targetPosition = new Vector3(0f, 0.2f, 0.07f);

                        PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Tap",
                            PlayerPrefs.GetInt("warBonds"),
                            PlayerPrefs.GetInt("soverigns"),
                            PlayerPrefs.GetInt("xpLevel"),
                            "Maxim 7.92mm",
                            "MACHINE GUNS", 0);
                    }
                    else if (hit.collider.name == "M  1909")
                    {
                        selectItemNo = 3;

                        CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
                        PrevGunSlectedObj = hit.collider.gameObject;
                        MachineGunSet.GetComponent<StoreMachineGunCtrl>().BtnClick(3);
                        IsTouchEnd = true;


                        isLookAt = true;
                        LookObj = hit.transform;
                        CancelInvoke("CamZoomMoveMent");
                        targetPosition = new Vector3(0f, 0.2f, 0.07f);

                        PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Tap",
                            PlayerPrefs.GetInt("warBonds"),
                            PlayerPrefs.GetInt("soverigns"),
                            PlayerPrefs.GetInt("xpLevel"),
                            "Model M1909 ",
                            "MACHINE GUNS", 0);
                    }
                    else if (hit.collider.name == "ammoboxDefault" && Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("MACHINEGUNS", 0, 0)) == 1)
                    {
                        if (!IsOuterColliderClick)
                        {
                            CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
                            // First box tap of a session: CamMove is disabled so it does not move
                            // the camera while Update eases it, and the current pose is saved for
                            // the return trip.
                            if (!IsFirstTimeClick)
                            {
                                IsFirstTimeClick = true;
                                Cam.gameObject.transform.GetComponent<CamMove>().enabled = false;
                                PrevPos = Cam.gameObject.transform.localPosition;
                                CamRefObj.transform.localRotation = Cam.gameObject.transform.localRotation;

                            }

                            // BackBtnType 2 is one of the conditions the floor tap checks before
                            // zooming out.
                            CommonControlObject.StoreUiCtrl.BackBtnType = 2;
                            isSubCatogoryClick = true;
                            // Clears any zoom-out in progress so the two easing blocks in Update
                            // do not run together.
                            IsOuterColliderClick = false;


                            // Stage one zooms toward the ammo side at field of view 15 (both
                            // IsIpad branches use 15), notifies the UI with action 19, and allows
                            // a floor tap to zoom out one second later.
                            if (SelectionCount == 0)
                            {
                                if (IsIpad)
                                {
                                    NextFOV = 15;

                                }
                                else
                                {
                                    NextFOV = 15;
                                }
                                // Moves to the selection stage, so the next box tap picks an item
                                // instead of zooming.
                                SelectionCount++;
                                SubTargetPosition = new Vector3(-0.297f, -0.232f, 1.4f);
                                CommonControlObject.StoreUiCtrl.BtnAction(19);
                                // Invoked by method name, so renaming FloorClickActive breaks this
                                // without a compile error; the same holds for CamMoveActive,
                                // CamZoomMoveMent, CamAnimBack and SceneSwitch.
                                Invoke("FloorClickActive", 1.0f);


                            }
                            else
                            {
                                // Stage two on the default box: clears the highlight, selects the
                                // default box, and hides both the buy button and the buy panel.
                                ParentObj.GetComponent<StoreMachineGun>().ClearBgColor();
                                ParentObj.GetComponent<StoreMachineGun>().ClickDefaulitBox();
                                CommonControlObject.StoreUiCtrl.GunBuyBtn.SetActive(false);
                                CommonControlObject.StoreUiCtrl.BuyPanel.SetActive(false);
                                // Across the machine gun boxes, the default boxes pass 100 with a
                                // third argument of 0, the small boxes 100 with 1, and the large
                                // boxes 250 with 2. The last argument is 0 on the ammo side and 1
                                // on the acid side.
                                CommonControlObject.StoreUiCtrl.BuyPanelValueset(100, 0, 0, 0);
                            }
                        }
                    }
                    else if (hit.collider.name == "ammosmall Floor" && Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("MACHINEGUNS", 0, 0)) == 1)
                    {
                        if (!IsOuterColliderClick)
                        {
                            CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
                            if (!IsFirstTimeClick)
                            {
                                IsFirstTimeClick = true;
                                Cam.gameObject.transform.GetComponent<CamMove>().enabled = false;
                                PrevPos = Cam.gameObject.transform.localPosition;
                                CamRefObj.transform.localRotation = Cam.gameObject.transform.localRotation;
                            }
                            CommonControlObject.StoreUiCtrl.BackBtnType = 2;
                            isSubCatogoryClick = true;
                            IsOuterColliderClick = false;


                            if (SelectionCount == 0)
                            {
                                if (IsIpad)
                                {
                                    NextFOV = 15;

                                }
                                else
                                {
                                    NextFOV = 15;
                                }
                                SelectionCount++;
                                SubTargetPosition = new Vector3(-0.297f, -0.232f, 1.4f);
                                CommonControlObject.StoreUiCtrl.BtnAction(19);
                                Invoke("FloorClickActive", 1.0f);

                            }
                            else
                            {
                                // Stage two on the small ammo box: highlight 0 and ammo selection
                                // 0, with the buy panel shown and the equip panel hidden.
                                ParentObj.GetComponent<StoreMachineGun>().ChangeBgColor(0);
                                ParentObj.GetComponent<StoreMachineGun>().AmmoBoxSelection(0);
                                CommonControlObject.StoreUiCtrl.GunBuyBtn.SetActive(false);
                                CommonControlObject.StoreUiCtrl.BuyPanel.SetActive(true);
                                CommonControlObject.StoreUiCtrl.GunEquipPanel.SetActive(false);
                                CommonControlObject.StoreUiCtrl.BuyPanelValueset(100, 0, 1, 0);
                            }
                            // Sent after either stage, so a zoom-in tap is reported the same way
                            // as a selection. The two default boxes send nothing.
                            PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Tap",
                            PlayerPrefs.GetInt("warBonds"),
                            PlayerPrefs.GetInt("soverigns"),
                            PlayerPrefs.GetInt("xpLevel"),
                            "Vickers AmmoBoxSmall",
                            "Mag", 0);
                        }
                    }
                    else if (hit.collider.name == "ammolargeFloor" && Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("MACHINEGUNS", 0, 0)) == 1)
                    {
                        if (!IsOuterColliderClick)
                        {
                            CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
                            if (!IsFirstTimeClick)
                            {
                                IsFirstTimeClick = true;
                                Cam.gameObject.transform.GetComponent<CamMove>().enabled = false;
                                PrevPos = Cam.gameObject.transform.localPosition;
                                CamRefObj.transform.localRotation = Cam.gameObject.transform.localRotation;
                            }
                            CommonControlObject.StoreUiCtrl.BackBtnType = 2;
                            isSubCatogoryClick = true;
                            IsOuterColliderClick = false;


                            if (SelectionCount == 0)
                            {
                                if (IsIpad)
                                {
                                    NextFOV = 15;

                                }
                                else
                                {
                                    NextFOV = 15;
                                }
                                SelectionCount++;
                                SubTargetPosition = new Vector3(-0.297f, -0.232f, 1.4f);
                                CommonControlObject.StoreUiCtrl.BtnAction(19);
                                Invoke("FloorClickActive", 1.0f);

                            }
                            else
                            {
                                // Large ammo box: highlight 1 and ammo selection 1.
                                ParentObj.GetComponent<StoreMachineGun>().ChangeBgColor(1);
                                ParentObj.GetComponent<StoreMachineGun>().AmmoBoxSelection(1);
                                CommonControlObject.StoreUiCtrl.GunBuyBtn.SetActive(false);
                                CommonControlObject.StoreUiCtrl.BuyPanel.SetActive(true);
                                CommonControlObject.StoreUiCtrl.GunEquipPanel.SetActive(false);
                                CommonControlObject.StoreUiCtrl.BuyPanelValueset(250, 0, 2, 0);
                            }
                            PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Tap",
                            PlayerPrefs.GetInt("warBonds"),
                            PlayerPrefs.GetInt("soverigns"),
                            PlayerPrefs.GetInt("xpLevel"),
                            "Vickers AmmoBoxLarge",
                            "Mag", 0);
                        }
                    }

                    else if (hit.collider.name == "acidboxsmallFloor" && Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("MACHINEGUNS", 0, 0)) == 1)
                    {
                        if (!IsOuterColliderClick)
                        {
                            CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
                            if (!IsFirstTimeClick)
                            {
                                IsFirstTimeClick = true;
                                Cam.gameObject.transform.GetComponent<CamMove>().enabled = false;
                                PrevPos = Cam.gameObject.transform.localPosition;
                                CamRefObj.transform.localRotation = Cam.gameObject.transform.localRotation;
                            }
                            CommonControlObject.StoreUiCtrl.BackBtnType = 2;
                            isSubCatogoryClick = true;
                            IsOuterColliderClick = false;


                            if (SelectionCount == 0)
                            {
                                if (IsIpad)
                                {
                                    NextFOV = 15;

                                }
                                else
                                {
                                    NextFOV = 15;
                                }
                                // The acid side zooms to a different point and notifies the UI
                                // with action 20 instead of 19.
                                SubTargetPosition = new Vector3(0.366f, -0.346f, 1.094f);
                                CommonControlObject.StoreUiCtrl.BtnAction(20);
                                SelectionCount++;
                                Invoke("FloorClickActive", 1.0f);

                            }
                            else
                            {
                                // Acid boxes use highlights 2 and 3 and call AcidBoxSelction with
                                // 0 and 1.
                                ParentObj.GetComponent<StoreMachineGun>().ChangeBgColor(2);
                                ParentObj.GetComponent<StoreMachineGun>().AcidBoxSelction(0);
                                CommonControlObject.StoreUiCtrl.GunBuyBtn.SetActive(false);
                                CommonControlObject.StoreUiCtrl.BuyPanel.SetActive(true);
                                CommonControlObject.StoreUiCtrl.GunEquipPanel.SetActive(false);
                                CommonControlObject.StoreUiCtrl.BuyPanelValueset(100, 0, 1, 1);
                            }
                            PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Tap",
                            PlayerPrefs.GetInt("warBonds"),
                            PlayerPrefs.GetInt("soverigns"),
                            PlayerPrefs.GetInt("xpLevel"),
                            "Vickers AcidBoxSmall",
                            "coolant", 0);
                        }
                    }
                    else if (hit.collider.name == "acidboxlargeFloor" && Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("MACHINEGUNS", 0, 0)) == 1)
                    {
                        if (!IsOuterColliderClick)
                        {
                            CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
                            if (!IsFirstTimeClick)
                            {
                                IsFirstTimeClick = true;
                                Cam.gameObject.transform.GetComponent<CamMove>().enabled = false;
                                PrevPos = Cam.gameObject.transform.localPosition;
                                CamRefObj.transform.localRotation = Cam.gameObject.transform.localRotation;
                            }
                            CommonControlObject.StoreUiCtrl.BackBtnType = 2;
                            isSubCatogoryClick = true;
                            IsOuterColliderClick = false;


                            if (SelectionCount == 0)
                            {
                                if (IsIpad)
                                {
                                    NextFOV = 15;

                                }
                                else
                                {
                                    NextFOV = 15;
                                }
                                CommonControlObject.StoreUiCtrl.BtnAction(20);
                                SubTargetPosition = new Vector3(0.366f, -0.346f, 1.094f);
                                SelectionCount++;
                                Invoke("FloorClickActive", 1.0f);

                            }
                            else
                            {
                                ParentObj.GetComponent<StoreMachineGun>().ChangeBgColor(3);
                                ParentObj.GetComponent<StoreMachineGun>().AcidBoxSelction(1);
                                CommonControlObject.StoreUiCtrl.GunBuyBtn.SetActive(false);
                                CommonControlObject.StoreUiCtrl.BuyPanel.SetActive(true);
                                CommonControlObject.StoreUiCtrl.GunEquipPanel.SetActive(false);
                                CommonControlObject.StoreUiCtrl.BuyPanelValueset(250, 0, 2, 1);
                            }
                            PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Tap",
                            PlayerPrefs.GetInt("warBonds"),
                            PlayerPrefs.GetInt("soverigns"),
                            PlayerPrefs.GetInt("xpLevel"),
                            "Vickers AcidBoxLarge",
                            "coolant", 0);
                        }
                    }

                    else if (hit.collider.name == "acidboxDefault" && Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("MACHINEGUNS", 0, 0)) == 1)
                    {
                        if (!IsOuterColliderClick)
                        {
                            CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
                            if (!IsFirstTimeClick)
                            {
                                IsFirstTimeClick = true;
                                Cam.gameObject.transform.GetComponent<CamMove>().enabled = false;
                                PrevPos = Cam.gameObject.transform.localPosition;
                                CamRefObj.transform.localRotation = Cam.gameObject.transform.localRotation;

                            }

                            CommonControlObject.StoreUiCtrl.BackBtnType = 2;
                            isSubCatogoryClick = true;
                            IsOuterColliderClick = false;

                            if (SelectionCount == 0)
                            {
                                if (IsIpad)
                                {
                                    NextFOV = 15;

                                }
                                else
                                {
                                    NextFOV = 15;
                                }
                                SubTargetPosition = new Vector3(0.366f, -0.346f, 1.094f);
                                CommonControlObject.StoreUiCtrl.BtnAction(20);
                                SelectionCount++;
                                Invoke("FloorClickActive", 1.0f);

                            }
                            else
                            {
                                ParentObj.GetComponent<StoreMachineGun>().ClearBgColor();
                                ParentObj.GetComponent<StoreMachineGun>().ClickDefaulitBox();
                                CommonControlObject.StoreUiCtrl.GunBuyBtn.SetActive(false);
                                CommonControlObject.StoreUiCtrl.BuyPanel.SetActive(false);
                                CommonControlObject.StoreUiCtrl.BuyPanelValueset(100, 0, 0, 1);
                            }
                        }
                    }


                    else if (hit.collider.name == "mag ")
                    {
						// The magazine box is gated on the "ttLevel" and "storeTut" preferences
						// rather than on the stored machine gun value. Its selection stage goes
						// through tempParentObj's StoreSubMachineGun.
						if (!IsOuterColliderClick && PlayerPrefs.GetInt("ttLevel") >= 3 && PlayerPrefs.GetInt("storeTut")>0)
                        {
                            CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
                            if (!IsFirstTimeClick)
                            {
                                IsFirstTimeClick = true;
                                Cam.gameObject.transform.GetComponent<CamMove>().enabled = false;
                                PrevPos = Cam.gameObject.transform.localPosition;
                                CamRefObj.transform.localRotation = Cam.gameObject.transform.localRotation;
                            }

                            CommonControlObject.StoreUiCtrl.BackBtnType = 2;
                            isSubCatogoryClick = true;
                            IsOuterColliderClick = false;


                            if (SelectionCount == 0)
                            {
                                if (IsIpad)
                                {
                                    NextFOV = 15;

                                }
                                else
                                {
                                    NextFOV = 15;
                                }
                                SelectionCount++;
                                SubTargetPosition = new Vector3(-0.297f, -0.232f, 1.4f);
                                CommonControlObject.StoreUiCtrl.BtnAction(19);
                                Invoke("FloorClickActive", 1.0f);

                            }
                            else
                            {
                                tempParentObj.GetComponent<StoreSubMachineGun>().ChangeBgColor(0);
                                tempParentObj.GetComponent<StoreSubMachineGun>().AmmoBoxSelection(0);
                                CommonControlObject.StoreUiCtrl.GunBuyBtn.SetActive(false);
                                CommonControlObject.StoreUiCtrl.BuyPanel.SetActive(true);
                                CommonControlObject.StoreUiCtrl.GunEquipPanel.SetActive(false);
                                CommonControlObject.StoreUiCtrl.BuyPanelValueset(100, 0, 1, 0);

                            }
                        }

                    }

                    else if (hit.collider.name == "mp18magDefault")
                    {
                        if (!IsOuterColliderClick)
                        {
                            CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
                            if (!IsFirstTimeClick)
                            {
                                IsFirstTimeClick = true;
                                Cam.gameObject.transform.GetComponent<CamMove>().enabled = false;
                                PrevPos = Cam.gameObject.transform.localPosition;
                                CamRefObj.transform.localRotation = Cam.gameObject.transform.localRotation;
                            }

                            CommonControlObject.StoreUiCtrl.BackBtnType = 2;
                            isSubCatogoryClick = true;
                            IsOuterColliderClick = false;


                            if (SelectionCount == 0)
                            {
                                if (IsIpad)
                                {
                                    NextFOV = 15;

                                }
                                else
                                {
                                    NextFOV = 15;
                                }
                                SelectionCount++;
                                // Zooms to the tapped magazine itself: its local position becomes
                                // SubTargetPosition, and it replaces TargetObj, so from the next
                                // frame Update turns the camera toward it.
                                SubTargetPosition = hit.collider.transform.localPosition;
                                CommonControlObject.StoreUiCtrl.BtnAction(19);
                                TargetObj = hit.collider.gameObject;
                                Invoke("FloorClickActive", 1.0f);

                            }
                            else
                            {
                                // This stage reaches StoreSubMachineGun through ParentObj, so
                                // ParentObj must be a sub-machine gun display at this point.
                                ParentObj.GetComponent<StoreSubMachineGun>().ClearBgColor();
                                ParentObj.GetComponent<StoreSubMachineGun>().ClickDefaulitBox();
                                CommonControlObject.StoreUiCtrl.GunBuyBtn.SetActive(false);
                                CommonControlObject.StoreUiCtrl.BuyPanel.SetActive(false);
                                CommonControlObject.StoreUiCtrl.BuyPanelValueset(100, 0, 1, 0);
                            }
                            PlayFabEvent.playfabEventScript.OnEventTutStore("ArmouryWeapon_Tap",
                            PlayerPrefs.GetInt("warBonds"),
                            PlayerPrefs.GetInt("soverigns"),
                            PlayerPrefs.GetInt("xpLevel"),
                            "MP 18 Mag",
                            "Mag", 0);

                        }

                    }
                    else if (hit.collider.name == "FloorCollider" && IsFloorClickAcive && PlayerPrefs.GetInt("ttLevel") >= 3)
                    {
                        // With the upgrade buy panel open, only taps in a central band count: x
                        // from width / 2.5 up to four fifths of the width, and y above a sixth of
                        // the height. On 1920 × 1080 that is 768 ≤ x < 1536 and y > 180.
                        if (CommonControlObject.StoreUiCtrl.GunUpgradeBuyPanel.active)
                        {
                            if (Input.mousePosition.x < Screen.width - (Screen.width / 5))
                            {
                                if (Input.mousePosition.y > Screen.height / 6)
                                {
                                    // The UI must also be in back-button mode 2, and no zoom-out
                                    // may already be running.
                                    if (Input.mousePosition.x >= Screen.width / 2.5f && CommonControlObject.StoreUiCtrl.BackBtnType == 2 && !IsOuterColliderClick)
                                    {
                                        // Resets the zoom session. The next box tap will save a
                                        // fresh return pose and zoom in again, because
                                        // SelectionCount goes back to 0; meanwhile the field of
                                        // view widens and the floor is disarmed.
                                        IsFirstTimeClick = false;

                                        if (IsIpad)
                                        {
                                            NextFOV = 35f;
                                        }
                                        else
                                        {
                                            NextFOV = 30f;
                                        }
                                        // Starts the return easing in Update.
                                        IsOuterColliderClick = true;
                                        IsFloorClickAcive = false;

                                        SelectionCount = 0;
                                        isSubCatogoryClick = false;
                                        // After one second, CamMove comes back and
                                        // IsOuterColliderClick clears, which limits how long
                                        // Update eases the camera back.
                                        Invoke("CamMoveActive", 1.0f);

                                        CommonControlObject.StoreUiCtrl.GroundFloorSelect();

                                        // Only categories 1 and 3 have box highlights to clear;
                                        // other categories skip this step.
                                        switch (PlayerPrefs.GetInt("GunType"))
                                        {
                                            case 1:
                                                {
                                                    ParentObj.GetComponent<StoreMachineGun>().ClearBgColor();
                                                }
                                                break;

                                            case 3:
                                                {
                                                    ParentObj.GetComponent<StoreSubMachineGun>().ClickDefaulitBox();
                                                    ParentObj.GetComponent<StoreSubMachineGun>().ClearBgColor();

                                                }
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Without the buy panel only the left boundary applies, for example x
                            // ≥ 768 on a screen 1920 pixels wide.
                            if (Input.mousePosition.x >= Screen.width / 2.5f && CommonControlObject.StoreUiCtrl.BackBtnType == 2 && !IsOuterColliderClick)
                            {
                                IsFirstTimeClick = false;
                               
                                if (IsIpad)
                                {
                                    NextFOV = 35f;
                                }
                                else
                                {
                                    NextFOV = 30f;
                                }
                                IsOuterColliderClick = true;
                                IsFloorClickAcive = false;

                                SelectionCount = 0;
                                isSubCatogoryClick = false;
                                Invoke("CamMoveActive", 1.0f);

                                CommonControlObject.StoreUiCtrl.GroundFloorSelect();

                                switch (PlayerPrefs.GetInt("GunType"))
                                {
                                    case 1:
                                        {
                                            ParentObj.GetComponent<StoreMachineGun>().ClearBgColor();
                                        }
                                        break;

                                    case 3:
                                        {
                                            ParentObj.GetComponent<StoreSubMachineGun>().ClickDefaulitBox();
                                            ParentObj.GetComponent<StoreSubMachineGun>().ClearBgColor();

                                        }
                                        break;
                                }
                            }
                        }
                    }

                }
              }
           }
        }


        /// <summary>
        /// The same zoom-out as a floor tap, but without the screen-region, back-button or
        /// in-progress checks. For category 3 it clears the highlight through tempParentObj.
        /// </summary>
        public void UpgradebtnAction()
        {
            IsFirstTimeClick = false;

            if (IsIpad)
            {
                NextFOV = 35f;
            }
            else
            {
                NextFOV = 30f;
            }
            IsOuterColliderClick = true;
            IsFloorClickAcive = false;

            SelectionCount = 0;
            isSubCatogoryClick = false;
            // Invoked by name, one second ahead, like the floor-tap path.
            Invoke("CamMoveActive", 1.0f);

            CommonControlObject.StoreUiCtrl.GroundFloorSelect();

            switch (PlayerPrefs.GetInt("GunType"))
            {
                case 1:
                    {
                      
                        ParentObj.GetComponent<StoreMachineGun>().ClearBgColor();
                    }
                    break;

                case 3:
                    {
                        tempParentObj.GetComponent<StoreSubMachineGun>().ClickDefaulitBox();
                        tempParentObj.GetComponent<StoreSubMachineGun>().ClearBgColor();

                    }
                    break;
            }

        }

        /// <summary>
        /// Runs one second after a zoom-out starts. CamMove is re-enabled only for categories 1 and
        /// 3, but IsOuterColliderClick is cleared for every category, which stops the return easing
        /// whether or not the camera has arrived.
        /// </summary>
        void CamMoveActive()
        {
            switch (PlayerPrefs.GetInt("GunType"))
            {
                case 1:
                    {
                        Cam.gameObject.transform.GetComponent<CamMove>().enabled = true;
                    }
                    break;

                case 3:
                    {
                        Cam.gameObject.transform.GetComponent<CamMove>().enabled = true;
                    }
                    break;
            }

            IsOuterColliderClick = false;
        }

        /// <summary>
        /// Invoked one second after a zoom-in, to arm the floor tap that zooms back out.
        /// </summary>
        public void FloorClickActive()
        {
            IsFloorClickAcive = true;
        }
        /// <summary>
        /// Places the rig for the machine gun display and shows the group. The array needs at least
        /// three entries, and type must be one of its indices.
        /// </summary>
        void DisplayMachineGuns(int type)
        {
            CamObjct.transform.localPosition = new Vector3(0.81f, 0.108f, 6.42f);
            CamObjct.transform.localEulerAngles = new Vector3(27.311f, -114.085f, 0);
            MachineGunDisplayGroup.SetActive(true);

            // The fixed bound of 3 means entries past index 2 are never hidden here.
            for (int i = 0; i < 3; i++)
            {
                MachineGunDisplay[i].SetActive(false);
            }
            MachineGunDisplay[type].SetActive(true);

            // ParentObj now points at the shown display, which the box taps and BtnClick(4) reach
            // through StoreMachineGun.
            ParentObj = MachineGunDisplay[type];
			// Cam's own local offset for this view, applied after the rig pose.
			Cam.gameObject.transform.localPosition = new Vector3 (00f, 00.1f, -00.2f);
        }

        /// <summary>
        /// Sub-machine gun counterpart of DisplayMachineGuns; it shows the chosen entry without
        /// hiding the others first.
        /// </summary>
        void DisplaySubMachineGuns(int type)
        {
            CamObjct.transform.localPosition = new Vector3(1.768f, 0.756f, 6.131f);
            CamObjct.transform.localEulerAngles = new Vector3(54.656f, 0, 0f);
            SubMachineGunDisplayGroup.SetActive(true);
            SubMachineGunDisplay[type].SetActive(true);
            ParentObj = SubMachineGunDisplay[type];
            Cam.gameObject.transform.localPosition = new Vector3(00f, 00f, -00.100f);
        }


        /// <summary>
        /// Ends the look-at state. It runs only through Invoke, two seconds after CamAnimBack or
        /// BtnClick cases 2 and 3, unless a later tap cancels it.
        /// </summary>
        void CamZoomMoveMent()
        {
            isLookAt = false;
            IsTouchEnd = false;
        }



        /// <summary>
        /// Writes "MoveFromSubCat" as 1 before loading build index 4 in the background, so the flag
        /// is already stored when that scene starts.
        /// </summary>
        void SceneSwitch()
        {
            PlayerPrefs.SetInt("MoveFromSubCat", 1);
            SceneManager.LoadSceneAsync(4);
        }

        /// <summary>
        /// Shows the overlay, records "lastScene" as 24, and loads build index 18 when
        /// "TrenchDayMode" is 1 and "ttLevel" is at least 6, otherwise index 1. For example,
        /// TrenchDayMode 1 with ttLevel 5 loads index 1. LoadoutBtnClick and HomeBtnClick differ
        /// only in the "lastScene" value, 23 and 11.
        /// </summary>
        public void FightBtnClick()
        {
            CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
            ImgeAnim1.gameObject.SetActive(true);
            PlayerPrefs.SetInt("lastScene", 24);
            if (PlayerPrefs.GetInt("TrenchDayMode") == 1 && PlayerPrefs.GetInt("ttLevel") >= 6)
            {
                SceneManager.LoadScene(18);
            }
            else
            {
                SceneManager.LoadScene(1);
            }
        }
        public void LoadoutBtnClick()
        {
            CommonControlObject.StoreUiCtrl.soundSourceList[0].Play(); 
            ImgeAnim1.gameObject.SetActive(true);
            PlayerPrefs.SetInt("lastScene", 23);
            if (PlayerPrefs.GetInt("TrenchDayMode") == 1 && PlayerPrefs.GetInt("ttLevel") >= 6)
            {
                SceneManager.LoadScene(18);
            }
            else
            {
                SceneManager.LoadScene(1);
            }
        }

        /// <summary>
        /// Loads any build index directly, without the "lastScene" write or the "TrenchDayMode"
        /// check.
        /// </summary>
        public void LoadTrenchScene(int sceneNo)
        {
            CommonControlObject.StoreUiCtrl.soundSourceList[0].Play(); 
            ImgeAnim1.gameObject.SetActive(true);
            SceneManager.LoadScene(sceneNo);
        }
        public void HomeBtnClick()
        {
            CommonControlObject.StoreUiCtrl.soundSourceList[0].Play(); 
            ImgeAnim1.gameObject.SetActive(true);

            PlayerPrefs.SetInt("lastScene", 11);
            if (PlayerPrefs.GetInt("TrenchDayMode") == 1 && PlayerPrefs.GetInt("ttLevel") >= 6)
            {
                SceneManager.LoadScene(18);
            }
            else
            {
                SceneManager.LoadScene(1);
            }
        }

        /// <summary>
        /// Hands control back after the animated camera move: stops the PlayerCam animator,
        /// re-enables touch input and looks back at target, with the look-at state cleared two
        /// seconds later.
        /// </summary>
        void CamAnimBack()
        {
            PlayerCam.enabled = false;
            CameraInSubCatStore.SubCatCamScript.touchEnabled = true;

            isLookAt = true;
            LookObj = target;
            targetPosition = new Vector3(0f, 0f, 0.07f);
            Invoke("CamZoomMoveMent", 2f);
        }

        /// <summary>
        /// Loads build index 14 without the click sound or a "lastScene" write.
        /// </summary>
        public void HospitalBtnClick()
        {
            ImgeAnim1.gameObject.SetActive(true);
            SceneManager.LoadScene(14);
        }

        /// <summary>
        /// Type 0 leaves the scene, 1 resets the view, 2 and 3 flip the rifle or pistol page, and 4
        /// clears the machine gun highlight; other values do nothing.
        /// </summary>
        public void BtnClick(int Type)
        {
            switch (Type)
            {
                case 0:
                    {
                        ImgeAnim1.gameObject.SetActive(true);
                        // The one-second delay lets the overlay show before the load starts.
                        Invoke("SceneSwitch", 1f);
                    }
                    break;

                case 1:
                    {
                        // CamAnimBack runs 0.1 s later, after the pose reset below has already
                        // been applied.
                        Invoke("CamAnimBack", 0.1f);
                        isSubCatogoryClick = false;
                        
                        IsFirstTimeClick = false;
                        IsFloorClickAcive = false;
                        // Back to the state before any accessory zoom, so the next box tap zooms
                        // in and saves a new return pose.
                        SelectionCount = 0;
                      
                        switch (PlayerPrefs.GetInt("GunType"))
                        {
                            case 1:
                                {

                                }
                                break;

                            case 3:
                                {

                                }
                                break;
                        }
                        // Puts the rig, Cam and field of view back to the defaults Start and
                        // LoadSubStoreItem use for most categories, whichever category is open.
                        Cam.gameObject.transform.GetComponent<CamMove>().enabled = false;
                        CamObjct.transform.localPosition = new Vector3(0.057f, 0.671f, 6.085f);
                        CamObjct.transform.localEulerAngles = new Vector3(54.848f, 0, -0.88f);
                        isSubCatogoryClick = false;
                        Cam.gameObject.transform.localPosition = new Vector3(00f, 00f, 00.07f);
                        Cam.gameObject.transform.localEulerAngles = new Vector3(00f, 00f, 00f);

                        if (IsIpad)
                        {
                            Cam.fieldOfView = 35;

                        }
                        else
                        {
                            Cam.fieldOfView = 30;
                        }

                        CommonControlObject.StoreUiCtrl.DescriptionPopup.SetActive(false);

                        // IsTouchEnd is cleared at once, whereas isLookAt is set again by
                        // CamAnimBack.
                        IsTouchEnd = false;


                    }
                    break;

                case 2:
                    {
                        // Cases 2 and 3 run identical code.
                        isLookAt = true;
                        LookObj = target;
                        targetPosition = new Vector3(0f, 0f, 0.07f);
                        Invoke("CamZoomMoveMent", 2f);

                        switch (PlayerPrefs.GetInt("GunType"))
                        {
                            case 0:
                                {
                                    // Toggle: if the first rifle child set is active, the second
                                    // replaces it; otherwise the first is shown. Categories 1 and
                                    // 3 change nothing here.
                                    if (RiffleChildGunset1.active)
                                    {
                                        RiffleChildGunset1.SetActive(false);
                                        RiffleChildGunset2.SetActive(true);
                                    }
                                    else
                                    {
                                        RiffleChildGunset1.SetActive(true);
                                        RiffleChildGunset2.SetActive(false);
                                    }
                                }
                                break;

                            case 1:
                                {
                                        
                                }
                                break;

                            case 2:
                                {
                                    if (PistolChildGunset1.active)
                                    {
                                        PistolChildGunset1.SetActive(false);
                                        PistolChildGunset2.SetActive(true);
                                    }
                                    else
                                    {
                                        PistolChildGunset1.SetActive(true);
                                        PistolChildGunset2.SetActive(false);
                                    }
                                }
                                break;
                            case 3:
                                {
                                    
                                }
                                break;
                        }
                    }
                    break;

                case 3:
                    {
                        isLookAt = true;
                        LookObj = target;
                        targetPosition = new Vector3(0f, 0f, 0.07f);
                        Invoke("CamZoomMoveMent", 2f);
                        switch (PlayerPrefs.GetInt("GunType"))
                        {
                            case 0:
                                {
                                    if (RiffleChildGunset1.active)
                                    {
                                        RiffleChildGunset1.SetActive(false);
                                        RiffleChildGunset2.SetActive(true);
                                    }
                                    else
                                    {
                                        RiffleChildGunset1.SetActive(true);
                                        RiffleChildGunset2.SetActive(false);
                                    }
                                }
                                break;

                            case 1:
                                {
                                }
                                break;

                            case 2:
                                {
                                    if (PistolChildGunset1.active)
                                    {
                                        PistolChildGunset1.SetActive(false);
                                        PistolChildGunset2.SetActive(true);
                                    }
                                    else
                                    {
                                        PistolChildGunset1.SetActive(true);
                                        PistolChildGunset2.SetActive(false);
                                    }
                                }
                                break;
                            case 3:
                                {
                                }
                                break;
                        }
                    }
                    break;

                case 4:
                    {
                        SubTargetPosition = new Vector3(00f, 00f, 00.07f);
                        // ParentObj must hold a StoreMachineGun here.
                        ParentObj.GetComponent<StoreMachineGun>().ClearBgColor();
                        SelectionCount = 0;
                    }
                    break;
            }
        }

        /// <summary>
        /// Enters the zoomed stage from a UI option instead of a box tap: type 0 targets the ammo
        /// side and any other value the acid side. SelectionCount goes up, so the next box tap
        /// selects rather than zooms. Neither NextFOV nor the saved return pose changes.
        /// </summary>
        public void ModifiedOptionClick(int type)
        {
            if (type == 0)
            {
                CommonControlObject.StoreUiCtrl.BackBtnType = 2;
                isSubCatogoryClick = true;
                SelectionCount++;
                SubTargetPosition = new Vector3(-0.297f, -0.232f, 1.4f);
            }
            else
            {
                CommonControlObject.StoreUiCtrl.BackBtnType = 2;
                isSubCatogoryClick = true;
                SubTargetPosition = new Vector3(0.366f, -0.346f, 1.094f);
                SelectionCount++;
            }

        }

        /// <summary>
        /// Applies the same highlight and buy-panel values as the selection stage of the matching
        /// machine gun box, without the box-selection call: 0 small ammo, 1 large ammo, 2 small
        /// acid, 3 large acid. Other values do nothing.
        /// </summary>
        public void ModifiedOptionItemClick(int type)
        {
            switch (type)
            {
                case 0:
                    {
                        ParentObj.GetComponent<StoreMachineGun>().ChangeBgColor(0);
                        CommonControlObject.StoreUiCtrl.GunBuyBtn.SetActive(false);
                        CommonControlObject.StoreUiCtrl.BuyPanel.SetActive(true);
                        CommonControlObject.StoreUiCtrl.GunEquipPanel.SetActive(false);
                        CommonControlObject.StoreUiCtrl.BuyPanelValueset(100, 0, 1, 0);
                    }
                    break;

                case 1:
                    {
                        ParentObj.GetComponent<StoreMachineGun>().ChangeBgColor(1);
                        CommonControlObject.StoreUiCtrl.GunBuyBtn.SetActive(false);
                        CommonControlObject.StoreUiCtrl.BuyPanel.SetActive(true);
                        CommonControlObject.StoreUiCtrl.GunEquipPanel.SetActive(false);
                        CommonControlObject.StoreUiCtrl.BuyPanelValueset(250, 0, 2, 0);
                    }
                    break;

                case 2:
                    {
                        ParentObj.GetComponent<StoreMachineGun>().ChangeBgColor(2);
                        CommonControlObject.StoreUiCtrl.GunBuyBtn.SetActive(false);
                        CommonControlObject.StoreUiCtrl.BuyPanel.SetActive(true);
                        CommonControlObject.StoreUiCtrl.GunEquipPanel.SetActive(false);
                        CommonControlObject.StoreUiCtrl.BuyPanelValueset(100, 0, 1, 1);
                    }
                    break;

                case 3:
                    {
                        ParentObj.GetComponent<StoreMachineGun>().ChangeBgColor(3);
                        CommonControlObject.StoreUiCtrl.GunBuyBtn.SetActive(false);
                        CommonControlObject.StoreUiCtrl.BuyPanel.SetActive(true);
                        CommonControlObject.StoreUiCtrl.GunEquipPanel.SetActive(false);
                        CommonControlObject.StoreUiCtrl.BuyPanelValueset(250, 0, 2, 1);
                    }
                    break;
            }
        }

        /// <summary>
        /// Type 0 pages forward and resets the rig to the default pose; any other value pages back
        /// and leaves the rig alone. Categories 0, 2 and 5 have two pages and swap the pair and the
        /// arrows.
        /// </summary>
        public void ArrowBtnClick(int type)
        {
          CommonControlObject.StoreUiCtrl.soundSourceList[0].Play();
            if (type == 0)
            {
                CamObjct.transform.localPosition = new Vector3(0.057f, 0.671f, 6.085f);
                CamObjct.transform.localEulerAngles = new Vector3(54.848f, 0, -0.88f);
                switch (PlayerPrefs.GetInt("GunType"))
                {
                    case 0:
                        {
                            RightArrow.SetActive(false);
                            LeftArrow.SetActive(true);
                            RifleGunSet2.SetActive(true);
                            RifleGunSet1.SetActive(false);
                        }
                        break;
                    case 5:
                        {
                            RightArrow.SetActive(false);
                            LeftArrow.SetActive(true);
                            semiAutoGunSet2.SetActive(true);
                            semiAutoGunSet1.SetActive(false);
                        }
                        break;
                    case 2:
                        {
                            RightArrow.SetActive(false);
                            LeftArrow.SetActive(true);
                            PistolChildGunset2.SetActive(true);
                            PistolChildGunset1.SetActive(false);
                        }
                        break;

                    // Machine guns step forward 1→2→3→4, and the right arrow disappears on
                    // reaching page 4. From page 4 no branch matches, and only the left arrow is
                    // shown again.
                    case 1:
                        {
                            LeftArrow.SetActive(true);
                            if (MachineGunSet1.active)
                            {
                                RightArrow.SetActive(true);
                                MachineGunSet2.SetActive(true);
                                MachineGunSet1.SetActive(false);
                                MachineGunSet3.SetActive(false);
                                MachineGunSet4.SetActive(false);
                            }
                            else if (MachineGunSet2.active)
                            {
                                RightArrow.SetActive(true);
                                MachineGunSet3.SetActive(true);
                                MachineGunSet1.SetActive(false);
                                MachineGunSet2.SetActive(false);
                                MachineGunSet4.SetActive(false);
                            }
                            else if (MachineGunSet3.active)
                            {
                                RightArrow.SetActive(false);
                                MachineGunSet3.SetActive(false);
                                MachineGunSet1.SetActive(false);
                                MachineGunSet2.SetActive(false);
                                MachineGunSet4.SetActive(true);
                            }
                        }
                        break;
                }

            }
            else
            {
                switch (PlayerPrefs.GetInt("GunType"))
                {
                    case 0:
                        {
                            RightArrow.SetActive(true);
                            LeftArrow.SetActive(false);
                            RifleGunSet2.SetActive(false);
                            RifleGunSet1.SetActive(true);
                        }
                        break;
                    case 5:
                        {
                            RightArrow.SetActive(true);
                            LeftArrow.SetActive(false);
                            semiAutoGunSet2.SetActive(false);
                            semiAutoGunSet1.SetActive(true);
                        }
                        break;
                    case 2:
                        {
                            RightArrow.SetActive(true);
                            LeftArrow.SetActive(false);
                            PistolChildGunset2.SetActive(false);
                            PistolChildGunset1.SetActive(true);
                        }
                        break;

                    // Backward steps go 4→3, 3→2 and 2→1, and the left arrow hides on reaching
                    // page 1. From page 1 no branch matches, so only the right arrow is shown
                    // again.
                    case 1:
                        {
                            RightArrow.SetActive(true);
                            if (MachineGunSet2.active)
                            {
                                LeftArrow.SetActive(false);
                                MachineGunSet2.SetActive(false);
                                MachineGunSet1.SetActive(true);
                                MachineGunSet3.SetActive(false);
                                MachineGunSet4.SetActive(false);
                            }
                            else if (MachineGunSet3.active)
                            {
                                LeftArrow.SetActive(true);
                                MachineGunSet3.SetActive(false);
                                MachineGunSet1.SetActive(false);
                                MachineGunSet2.SetActive(true);
                                MachineGunSet4.SetActive(false);
                            }
                            else if (MachineGunSet4.active)
                            {
                                LeftArrow.SetActive(true);
                                MachineGunSet3.SetActive(true);
                                MachineGunSet1.SetActive(false);
                                MachineGunSet2.SetActive(false);
                                MachineGunSet4.SetActive(false);
                            }
                        }
                        break;
                }

            }
        }

        /// <summary>
        /// Opens the detail view for the item left by the last tap. The matching detail object is
        /// shown, the upgrade panel receives the category and index, touch input is turned off, and
        /// CamMove takes over with a view type chosen per category. Categories above 6 get no rig
        /// pose or view type here, yet CamMove is still enabled.
        /// </summary>
        public void UpgradeBtnClick()
        {
            IsTouchEnd = true;
            isLookAt = true;
            ArrowObj.SetActive(false);
            GunControlerObj.SetActive(false);
            // Must follow the tap that set selectItemType and selectItemNo, since it indexes the
            // Detail arrays with them.
            SelectedGunDetailView();
            CommonControlObject.StoreUiCtrl.BackBtnType = 0;
            // Cancelling any pending reset keeps isLookAt and IsTouchEnd set while the detail view
            // is open.
            CancelInvoke("CamZoomMoveMent");
            CommonControlObject.StoreUiCtrl.GunUpgradePanel.SetActive(true);
            CommonControlObject.StoreUiCtrl.GunDetailsShow(selectItemType, selectItemNo);
            targetPosition = new Vector3(0f, -0.09f, 0.07f);
            CameraInSubCatStore.SubCatCamScript.touchEnabled = false;

			switch (selectItemType) {
			case 0: //Rifiles
				DisplaySubMachineGunsNew ();
				if (selectItemNo == 0) {
					// Rifle item 0 uses CamMove view type 4 and the other rifles 5.
					Cam.gameObject.transform.GetComponent<CamMove> ().selectGunTypeCat = 4;

				} else {
					Cam.gameObject.transform.GetComponent<CamMove> ().selectGunTypeCat = 5;
				}
				break;
			case 1: // maching Gun
				DisplayMachineGunsNew ();
				// Only machine gun item 0 updates ParentObj; other items keep whatever ParentObj
				// held before.
				if(selectItemNo==0)
{
	ParentObj = MachineGunDisplay[selectItemNo];
}
				Cam.gameObject.transform.GetComponent<CamMove> ().selectGunTypeCat = 1;
			
				break;
			case 2: // Pistal
				DisplaySubMachineGunsNew ();
				Cam.gameObject.transform.GetComponent<CamMove> ().selectGunTypeCat = 6;

				break;
			case 3: //SMG
				DisplaySubMachineGunsNew ();
				Cam.gameObject.transform.GetComponent<CamMove> ().selectGunTypeCat = 3;

				break;
			case 4: //Shotgun
				DisplaySubMachineGunsNew ();
				Cam.gameObject.transform.GetComponent<CamMove> ().selectGunTypeCat = 5;

				break;
			case 5: ///Semi-Automatic Rifls
				DisplaySubMachineGunsNew ();
				Cam.gameObject.transform.GetComponent<CamMove> ().selectGunTypeCat = 5;

				break;
			case 6: //light Machine Gun
				DisplaySubMachineGunsNew ();
				Cam.gameObject.transform.GetComponent<CamMove> ().selectGunTypeCat = 5;

				break;
			}
          // Enabled for every category, including codes no case above covers.
          Cam.gameObject.transform.GetComponent<CamMove>().enabled = true;
        }

        /// <summary>
        /// Shows only the selected item's detail object. The loop bounds are the fixed item counts
        /// per category (4, 6, 4, 4, 2, 4, 2), and each array needs at least that many entries.
        /// </summary>
        public void SelectedGunDetailView()
        {
            // A selectItemType outside 0–6, such as 10, matches no case, so no detail object
            // changes. Inside a case, a selectItemNo past the end of the array throws
            // IndexOutOfRangeException.
            switch (selectItemType)
            {
                case 0: // Riffles
                    {
                        for (int i = 0; i < 4; i++)
                        {
                            Detail_Rifile[i].SetActive(false);
                        }
                        // For example, rifle item 2: entries 0–3 are hidden, then entry 2 is
                        // shown.
                        Detail_Rifile[selectItemNo].SetActive(true);
                    }
                    break;

                case 1: // machineGuns
                    {
                        for (int i = 0; i < 6; i++)
                        {
                            Detail_MachineGun[i].SetActive(false);
                        }
                        Detail_MachineGun[selectItemNo].SetActive(true);
                    }
                    break;

                case 2: // Pistols
                    {
                        for (int i = 0; i < 4; i++)
                        {
                            Detail_Pistol[i].SetActive(false);
                        }
                        Detail_Pistol[selectItemNo].SetActive(true);
                    }
                    break;

                case 3: // SubMachine Guns
                    {
                        for (int i = 0; i < 4; i++)
                        {
                            Detail_SubMachineGun[i].SetActive(false);
                        }
                        Detail_SubMachineGun[selectItemNo].SetActive(true);
                    }
                    break;

                case 4: // Shot Guns
                    {
                        for (int i = 0; i < 2; i++)
                        {
                            Detail_ShotGun[i].SetActive(false);
                        }
                        Detail_ShotGun[selectItemNo].SetActive(true);
                    }
                    break;

                case 5: // Semi-Automatic Rifles
                    {
                        for (int i = 0; i < 4; i++)
                        {
                            Detail_SemiAutoRifile[i].SetActive(false);
                        }
                        Detail_SemiAutoRifile[selectItemNo].SetActive(true);
                    }
                    break;

                case 6: // light-machine-Gun
                    {
                        for (int i = 0; i < 2; i++)
                        {
                            Detail_LightMachineGun[i].SetActive(false);
                        }
                        Detail_LightMachineGun[selectItemNo].SetActive(true);
                    }
                    break;
            }
        }

        /// <summary>
        /// Same rig and Cam pose as DisplaySubMachineGuns, without showing a display object or
        /// changing ParentObj. In UpgradeBtnClick every weapon category except 1 uses it.
        /// </summary>
        private void DisplaySubMachineGunsNew()
        {
            CamObjct.transform.localPosition = new Vector3(1.768f, 0.756f, 6.131f);
            CamObjct.transform.localEulerAngles = new Vector3(54.656f, 0, 0f);
            Cam.gameObject.transform.localPosition = new Vector3(00f, 00f, -00.100f);
        }

		/// <summary>
		/// Same poses as DisplayMachineGuns, without activating any display or changing ParentObj.
		/// </summary>
		private void DisplayMachineGunsNew()
		{
			CamObjct.transform.localPosition = new Vector3(0.81f, 0.108f, 6.42f);
			CamObjct.transform.localEulerAngles = new Vector3(27.311f, -114.085f, 0);
			Cam.gameObject.transform.localPosition = new Vector3 (00f, 00.1f, -00.2f);
		}

    }
