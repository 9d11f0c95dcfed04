/*
 * Drives the home-screen camera: playCameraAnimation fires a transition trigger on the first
 * animator and a Move trigger on the second, and records which transition is running in AnimType
 * and isAnimPlay. A double tap on mobile (counted in Update) or a double click on desktop (counted
 * in OnPointerClick with the TickDown coroutine) calls DoubleClickAnimFn, which jumps the running
 * transition near its end. cameraEvent ends a move: it clears the skip flag, stops the shake and
 * hands the option code to HomeUI. HomeUI is looked up in Start, so the tap paths and cameraEvent
 * depend on Start having run first.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


public class CameraEvent : MonoBehaviour
{
    /// <summary>
    /// Index 0 plays the camera's moves between screens and index 1 plays the Move/Stop shake, so
    /// the array needs at least two entries.
    /// </summary>
    public Animator[] cameraAnimators;
    public GameObject homeCtrl;
    private HomeUI homeUIScript;
    /// <summary>
    /// True between a Move and a Stop trigger on animator 1, so repeated calls to
    /// playCameraAnimation send Move only once.
    /// </summary>
    private bool isMoving;
    public GameObject Cameraobject;

    /// <summary>
    /// Shared by every TickDown run: a lone desktop click still counts toward a double click for
    /// one second.
    /// </summary>
    WaitForSeconds doubleClickTreashHold = new WaitForSeconds(1f);

    /// <summary>
    /// Code of the transition last started; DoubleClickAnimFn switches on it to pick which state to
    /// jump ahead in.
    /// </summary>
    private int AnimType;
    /// <summary>
    /// Set when a transition starts and cleared when it is skipped or when cameraEvent runs, so one
    /// transition can be skipped at most once.
    /// </summary>
    public bool isAnimPlay;

    void stopShakeAnimation()
    {
        isMoving = false;

        cameraAnimators[1].SetTrigger("Stop");
    }

    void SwichAnimFn()
    {
    }

    /// <summary>
    /// Each listed code fires one trigger on animator 0 and records the code; an unlisted code
    /// still starts the shake but records nothing to skip.
    /// </summary>
    public void playCameraAnimation(int option)
    {
        if (!isMoving)
        {
            cameraAnimators[1].SetTrigger("Move");
            isMoving = true;
        }

        if (option == 0)
        {
            AnimType = 0;
            isAnimPlay = true;
            cameraAnimators[0].SetTrigger("toHq");
        }
        else if (option == 3)
        {
            AnimType = 3;
            isAnimPlay = true;
            cameraAnimators[0].SetTrigger("toStore");
        }
        else if (option == 4)
        {
            AnimType = 4;
            isAnimPlay = true;
            cameraAnimators[0].SetTrigger("toLoadOut");
        }
        else if (option == 10)
        {
            AnimType = 10;
            isAnimPlay = true;
            cameraAnimators[0].SetTrigger("FromLoadout");
        }
        else if (option == 11)
        {
            AnimType = 11;
            isAnimPlay = true;
            cameraAnimators[0].SetTrigger("FromStore");
        }
        else if (option == 12)
        {
            AnimType = 12;
            isAnimPlay = true;
            cameraAnimators[0].SetTrigger("FromHq");
        }
        else if (option == 13)
        {
            AnimType = 13;
            isAnimPlay = true;
            cameraAnimators[0].SetTrigger("ready");
        }
        else if (option == 100)
        {
            // For 100 the Move sent just above is followed at once by Stop, and isMoving ends as
            // false.
            stopShakeAnimation();
        }
        else if (option == 20)
        {
            AnimType = 20;
            isAnimPlay = true;
            cameraAnimators[0].SetTrigger("HqFromLoadout");
        }
        else if (option == 21)
        {
            AnimType = 21;
            isAnimPlay = true;
            cameraAnimators[0].SetTrigger("StoreFromLoadout");
        }
        else if (option == 22)
        {
            AnimType = 22;
            isAnimPlay = true;
            cameraAnimators[0].SetTrigger("LoadoutFromHq");
        }
        else if (option == 23)
        {
            AnimType = 23;
            isAnimPlay = true;
            cameraAnimators[0].SetTrigger("LoadoutFromStore");
        }
        else if (option == 24)
        {
            AnimType = 24;
            isAnimPlay = true;
            cameraAnimators[0].SetTrigger("HqFromStore");
        }
        else if (option == 25)
        {
            AnimType = 25;
            isAnimPlay = true;
            cameraAnimators[0].SetTrigger("StoreFromHq");
        }
        else if (option == 26)
        {
            AnimType = 26;
            isAnimPlay = true;
            cameraAnimators[0].SetTrigger("HospitalFromLoadOut");
        }
        else if (option == 27)
        {
            AnimType = 27;
            isAnimPlay = true;
            cameraAnimators[0].SetTrigger("LoadOutFromHospital");
        }
        else if (option == 28)
        {
            AnimType = 28;
            isAnimPlay = true;
            cameraAnimators[0].SetTrigger("HQFromHospital");
        }
        else if (option == 29)
        {
            AnimType = 29;
            isAnimPlay = true;
            cameraAnimators[0].SetTrigger("HomeFromHospital");
        }
        else if (option == 30)
        {
            AnimType = 30;
            isAnimPlay = true;
            cameraAnimators[0].SetTrigger("StoreFromHospital");
        }
    }

    /// <summary>
    /// Option 7 leaves the shake running; every other code stops it before HomeUI.doActionInUI gets
    /// the code.
    /// </summary>
    public void cameraEvent(int option)
    {
        isAnimPlay = false;
        if (option != 7)
        {
            stopShakeAnimation();
        }
        homeUIScript.doActionInUI(option);

        // When the saved ttLevel is 3 and the double-tap popup is showing, the popup is hidden as
        // soon as a move ends.
        if (PlayerPrefs.GetInt("ttLevel") == 3 && homeUIScript.doubleTapPopUp.activeSelf)
        {
            homeUIScript.doubleTapPopUp.SetActive(false);
        }
    }

    void Start()
    {
        tapCount = 0;
        // Both the double-tap paths and cameraEvent call homeUIScript, so they fail with a null
        // reference if they run before this line.
        homeUIScript = homeCtrl.GetComponent<HomeUI>();
    }


    /// <summary>
    /// Hides Cameraobject, fires the start trigger on animator 0 and stops the shake.
    /// </summary>
    public void CamAnimEvent()
    {
        Cameraobject.SetActive(false);
        cameraAnimators[0].SetTrigger("start");

        stopShakeAnimation();
    }

    void OnPointerClick()
    {
        // Example: the first click makes clickCount 1 and starts TickDown; a second click within
        // one second makes it 2, which resets the count and skips the transition.
        clickCount++;
        if (clickCount == 2)
        {
            clickCount = 0;
            //MovingAnimation
            DoubleClickAnimFn();
            if (PlayerPrefs.GetInt("ttLevel") == 3 && homeUIScript.doubleTapPopUp.activeSelf)
            {
               
                homeUIScript.doubleTapPopUp.SetActive(false);
                homeUIScript.LodOutTutStart(2);
            }
        }
        else
        {
            //ResetAnimation
            StartCoroutine(TickDown());
        }
    }


    IEnumerator TickDown()
    {
        yield return doubleClickTreashHold;
        // After a double click has already reset the count to 0, the TickDown started by the first
        // click finds 0 here, so the count never goes negative.
        if (clickCount > 0)
        {
            clickCount -= 1;
        }
    }

    float doubleTapTimer = 0;
    int tapCount = 0;
    int clickCount;

    void Update()
    {
        // Touch devices count touch begins with a frame timer here; other platforms send left
        // mouse presses to OnPointerClick.
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            if (Input.touchCount == 1)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    tapCount += 1;

                }
            }
            if (tapCount > 0)
            {
                // The timer only runs once a first tap is pending, and it already counts the frame
                // of that tap.
                doubleTapTimer += Time.deltaTime;
            }

            if (tapCount >= 2)
            {
                doubleTapTimer = 0;
                tapCount = 0;
                DoubleClickAnimFn();
                if (PlayerPrefs.GetInt("ttLevel") == 3 && homeUIScript.doubleTapPopUp.activeSelf)
                {
                    homeUIScript.doubleTapPopUp.SetActive(false);
                    homeUIScript.LodOutTutStart(2);
                }
            }

            // Example: a second tap 0.3 s after the first reaches the tapCount >= 2 branch and
            // skips; one after 0.6 s arrives after this reset, so it counts as a new first tap.
            if (doubleTapTimer > 0.5f)
            {
                doubleTapTimer = 0;
                tapCount = 0;
            }

        }
        else
        {
            if (Input.GetMouseButtonDown(0))
                OnPointerClick();
        }
   
    }


    void DoubleClickAnimFn()
    {
       // Clearing the flag before the switch means a further double tap during the same move does
       // nothing.
       if (isAnimPlay)
        { 

            isAnimPlay = false;


            // Each case restarts the running state on layer 0 at a normalized time of 0.6 to 0.8,
            // near its end; codes 1, 2, 13 and 26 only clear the flag.
            switch (AnimType)
            {
                case 1:
                    break;
                case 2:
                    break;
                case 0:
                    cameraAnimators[0].Play("To Hq", 0, 0.6f);
                    break;
                case 3:
                    cameraAnimators[0].Play("ToStore", 0, 0.7f);
                    break;
                case 4:
                    cameraAnimators[0].Play("To Loadout", 0, 0.8f);
                    break;
                case 10:
                    cameraAnimators[0].Play("FromLoadout", 0, 0.8f);
                    break;
                case 11:
                    cameraAnimators[0].Play("FromStore", 0, 0.7f);
                    break;
                case 12:
                    cameraAnimators[0].Play("FromHq", 0, 0.8f);
                    break;
                case 13:
                    break;
                case 20:
                    cameraAnimators[0].Play("Loadout_Hq", 0, 0.7f);
                    break;
                case 21:
                    cameraAnimators[0].Play("Loadout_Store", 0, 0.7f);
                    break;
                case 22:
                    cameraAnimators[0].Play("Hq_Loadout", 0, 0.8f);
                    break;
                case 23:
                    cameraAnimators[0].Play("Store_Loadout", 0, 0.8f);
                    break;
                case 24:
                    cameraAnimators[0].Play("Store_hq", 0, 0.8f);
                    break;
                case 25:
                    cameraAnimators[0].Play("Hq_Store", 0, 0.8f);
                    break;
                case 26:
                    break;
                case 27:
                    cameraAnimators[0].Play("hospital_loadout", 0, 0.8f);
                    break;
                case 28:
                    cameraAnimators[0].Play("hospital_hq", 0, 0.8f);
                    break;
                case 29:
                    cameraAnimators[0].Play("hospital_home", 0, 0.8f);
                    break;
                case 30:
                    cameraAnimators[0].Play("hospital_armoury", 0, 0.8f);
                    break;
            }
        }
    }

}
