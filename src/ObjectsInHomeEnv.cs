/*
 * Drives the squad-member figures in the home loadout scene. On start it gives every seated
 * animator a randomly chosen idle pose. After that it reacts to integer action codes passed to
 * callFromHome by selecting, swiping between, zooming out from, saluting or re-seating the
 * figures. Pose choice reads saved squad data through LoadoutCtrlScript, and several poses go to
 * the animator named by the SMValue component's sMPos rather than the slot being iterated.
 * loadOutSquads, SMBook, SMTeaCup and playerPosWithSM are all addressed by the same slot index, so
 * they must match in length and order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class ObjectsInHomeEnv : MonoBehaviour
{
    public Animator[] animatorList;
    public Animator[] loadOutSquads;
    public GameObject[] SMBook;
    public GameObject[] SMTeaCup;
    public Transform[] playerPosWithSM;
    public Transform playerTran;
    public Light spotLight;
    public int squadIndex;
    public LoadOutCtrl LoadoutCtrlScript;

    /// <summary>
    /// Cached yield instructions that the coroutines reuse, so a wait does not allocate a new
    /// object each time.
    /// </summary>
    private WaitForSeconds timeToRefresh = new WaitForSeconds(10f);
    private WaitForSeconds saluteTimeGap = new WaitForSeconds(0.03f);
    private WaitForSeconds IdleTimeGap = new WaitForSeconds(1f);
    private WaitForSeconds startTimeGap = new WaitForSeconds(1f);
    /// <summary>
    /// Keeps the showEffects loop running; action 0 clears it, and the loop then ends after its
    /// current 10 second wait.
    /// </summary>
    private bool callUntill = true;
    /// <summary>
    /// -100 means no figure is selected yet, so saluteSM skips resetting a previous animator on the
    /// first selection.
    /// </summary>
    private int lastSelectedSM = -100;
    private bool isLoadData = false;
    /// <summary>
    /// Pool of pose types 0 to 7 that smSitting fills; each animValueSet call removes the type it
    /// draws, so figures in one pass get different types while the pool lasts.
    /// </summary>
    private List<int> SMAnimRandom = new List<int>();
    /// <summary>
    /// Squad data read by pose cases 3, 5, 6 and 7; LoadSmDatafn loads it before any pose coroutine
    /// starts.
    /// </summary>
    private SquadData allSMs = null;
    /// <summary>
    /// originalSMIndex and originalpos are shared by every running animValueSet coroutine; each
    /// case assigns and uses them with no yield in between, so one coroutine never reads another's
    /// values.
    /// </summary>
    public int originalSMIndex;
    private int originalpos;

    public void LoadSmDatafn()
    {
        allSMs = LoadoutCtrlScript.gameInData.LoadSquad();
    }

    /// <summary>
    /// Picks a pose for one slot. It hides the slot's book and tea cup, draws a pose type from the
    /// pool and waits a random 0 to 1.2 seconds so the figures do not move in step. It then sets
    /// the "SMAnimValue" blend parameter, shows any prop and fires "Pose1".
    /// </summary>
    private IEnumerator animValueSet(int sqIndex)
    {
        SMBook[sqIndex].SetActive(false);
        SMTeaCup[sqIndex].SetActive(false);

        // The draw and removal run synchronously inside StartCoroutine, before the first yield, so
        // slots draw in loop order. Example: with a pool of 0 to 7, if slot 0 draws 3, slot 1
        // draws from the remaining seven.
        int type = SMAnimRandom[UnityEngine.Random.Range(0, SMAnimRandom.Count)];
        SMAnimRandom.Remove(type);

        float value = UnityEngine.Random.Range(0, 1.2f);
        yield return new WaitForSeconds(value);
        switch (type)
        {
            case 0:
                loadOutSquads[sqIndex].SetFloat("SMAnimValue", 0f);
                SMBook[sqIndex].SetActive(true);
                break;
            case 1:
                // This case and several later ones redirect to the slot stored in SMValue.sMPos on
                // this animator's object, so the pose and book may land on a different slot than
                // sqIndex.
                originalpos = loadOutSquads[sqIndex].gameObject.transform.GetComponent<SMValue>().sMPos;
                loadOutSquads[originalpos].SetFloat("SMAnimValue", 0f);
                SMBook[originalpos].SetActive(true);
                break;
            case 2:
                loadOutSquads[sqIndex].SetFloat("SMAnimValue", 0.285f);
                break;
            case 3:
                originalSMIndex = loadOutSquads[sqIndex].gameObject.transform.GetComponent<SMValue>().sMIndex;
                originalpos = loadOutSquads[sqIndex].gameObject.transform.GetComponent<SMValue>().sMPos;
                
                // Gun index 1 gives the book pose; any other gun gives the 0.285 pose.
                if (allSMs._iSmDetails[originalSMIndex].currentGunIndex == 1)
                {
                    loadOutSquads[originalpos].SetFloat("SMAnimValue", 0f);
                    SMBook[originalpos].SetActive(true);
                }
                else
                {

                    loadOutSquads[originalpos].SetFloat("SMAnimValue", 0.285f);
                }
                
                break;
            case 4:
                loadOutSquads[sqIndex].SetFloat("SMAnimValue", 0.571f);
                break;
            case 5:
                originalSMIndex = loadOutSquads[sqIndex].gameObject.transform.GetComponent<SMValue>().sMIndex;
                originalpos = loadOutSquads[sqIndex].gameObject.transform.GetComponent<SMValue>().sMPos;
                // A fifth equipment value of 1 or more replaces the tea cup pose with the 0.285
                // pose.
                if (allSMs._iSmDetails[originalSMIndex].equipItemValues[4] >= 1)
                {
                    loadOutSquads[originalpos].SetFloat("SMAnimValue", 0.285f);
                }
                else
                {
                    loadOutSquads[originalpos].SetFloat("SMAnimValue", 0.714f);
                    SMTeaCup[originalpos].SetActive(true);
                }
                
                break;
            case 6:
                originalSMIndex = loadOutSquads[sqIndex].gameObject.transform.GetComponent<SMValue>().sMIndex;
                originalpos = loadOutSquads[sqIndex].gameObject.transform.GetComponent<SMValue>().sMPos;
                if (allSMs._iSmDetails[originalSMIndex].equipItemValues[4] >= 1)
                {
                    loadOutSquads[originalpos].SetFloat("SMAnimValue", 0.285f);
                }
                else
                {
                    loadOutSquads[originalpos].SetFloat("SMAnimValue", 0.857f);
                    SMTeaCup[originalpos].SetActive(true);
                }
                
                break;
            case 7:
                originalSMIndex = loadOutSquads[sqIndex].gameObject.transform.GetComponent<SMValue>().sMIndex;
                originalpos = loadOutSquads[sqIndex].gameObject.transform.GetComponent<SMValue>().sMPos;
                if (allSMs._iSmDetails[originalSMIndex].equipItemValues[4] >= 1)
                {
                    loadOutSquads[originalpos].SetFloat("SMAnimValue", 0.285f);
                }
                else if (sqIndex != 7)
                {
                    loadOutSquads[originalpos].SetFloat("SMAnimValue", 1f);
                    SMTeaCup[originalpos].SetActive(true);
                }
                else
                {
                    loadOutSquads[originalpos].SetFloat("SMAnimValue", 0.285f);
                }
                break;
        }

        // Slot 6 always ends with the 0.142 book pose on its sMPos slot, overriding what the
        // switch set there; a tea cup shown by the switch stays visible.
        if (sqIndex == 6)
        {
            originalpos = loadOutSquads[sqIndex].gameObject.transform.GetComponent<SMValue>().sMPos;
            loadOutSquads[originalpos].SetFloat("SMAnimValue", 0.142f);
            SMBook[originalpos].SetActive(true);
        }

        // Fires on the slot's own animator, which may differ from the sMPos slot that received the
        // blend value.
        loadOutSquads[sqIndex].SetTrigger("Pose1");
    }

    /// <summary>
    /// Staggers the "IdleAfter" trigger. It makes up to 20 random draws, triggers each new index
    /// with a one-second gap and skips duplicates without waiting. Every index not yet drawn is
    /// then triggered at once.
    /// </summary>
    private IEnumerator afterIdleWithDelay()
    {
        bool stopThis = false;
        List<int> salutedSM = new List<int>();

        for (int a = 0; a < 20; a++)
        {
            // Integer Random.Range excludes its upper bound, so with 8 animators the draw yields 0
            // to 6 and the last animator is reached only by the loop below.
            int sqIndex = UnityEngine.Random.Range(0, (loadOutSquads.Length - 1));

            if (!salutedSM.Contains(sqIndex))
            {
                loadOutSquads[sqIndex].SetTrigger("IdleAfter");
                salutedSM.Add(sqIndex);
                yield return IdleTimeGap;
            }
        }

        for (int a = 0; a < loadOutSquads.Length; a++)
        {
            if (!salutedSM.Contains(a))
            {
                loadOutSquads[a].SetTrigger("IdleAfter");
            }
        }
    }

    /// <summary>
    /// Same draw pattern as the coroutines but with no waits, so all animators trigger in one
    /// frame; slot 6 receives "write" instead of "sitInLoadOut".
    /// </summary>
    private void callAnimAfter()
    {
        bool stopThis = false;
        List<int> localsalutedSM = new List<int>();

        for (int a = 0; a < 20; a++)
        {
            int sqIndex = UnityEngine.Random.Range(0, (loadOutSquads.Length - 1));
            if (!localsalutedSM.Contains(sqIndex))
            {
                if (sqIndex != 6)
                {
                    loadOutSquads[sqIndex].SetTrigger("sitInLoadOut");
                }
                else
                {
                    loadOutSquads[sqIndex].SetTrigger("write");
                }
                localsalutedSM.Add(sqIndex);
            }
        }

        for (int a = 0; a < loadOutSquads.Length; a++)
        {
            if (!localsalutedSM.Contains(a))
            {
                if (a != 6)
                {
                    loadOutSquads[a].SetTrigger("sitInLoadOut");
                }
                else
                {
                    loadOutSquads[a].SetTrigger("write");
                }
            }
        }
    }

    /// <summary>
    /// Same pattern as afterIdleWithDelay, using "sitInLoadOut" and a 0.03 second gap.
    /// </summary>
    private IEnumerator sitWithDelay()
    {
        bool stopThis = false;
        List<int> salutedSM = new List<int>();

        for (int a = 0; a < 20; a++)
        {
            int sqIndex = UnityEngine.Random.Range(0, (loadOutSquads.Length - 1));

            if (!salutedSM.Contains(sqIndex))
            {
                loadOutSquads[sqIndex].SetTrigger("sitInLoadOut");
                salutedSM.Add(sqIndex);
                yield return saluteTimeGap;
            }
        }

        for (int a = 0; a < loadOutSquads.Length; a++)
        {
            if (!salutedSM.Contains(a))
            {
                loadOutSquads[a].SetTrigger("sitInLoadOut");
            }
        }
    }

    /// <summary>
    /// Same pattern using "Salute" and a 0.03 second gap; action 4 starts it.
    /// </summary>
    private IEnumerator saluteWithDelay()
    {
        bool stopThis = false;
        List<int> localsalutedSM = new List<int>();

        for (int a = 0; a < 20; a++)
        {
            int sqIndex = UnityEngine.Random.Range(0, (loadOutSquads.Length - 1));

            if (!localsalutedSM.Contains(sqIndex))
            {
                loadOutSquads[sqIndex].SetTrigger("Salute");

                localsalutedSM.Add(sqIndex);
                yield return saluteTimeGap;
            }
        }

        for (int a = 0; a < loadOutSquads.Length; a++)
        {
            if (!localsalutedSM.Contains(a))
            {
                loadOutSquads[a].SetTrigger("Salute");
            }
        }
    }

    /// <summary>
    /// Refills the pose pool with 0 to 7 and starts one pose coroutine per animator. Squad data is
    /// loaded once, inside the loop, before the first coroutine begins. isLoadData stays set, so
    /// later calls reuse that data until UpdateSMDetails clears the flag.
    /// </summary>
    void smSitting()
    {
        float localTimeGap = 0.5f;
        for (int a = 0; a < 8; a++)
        {
            SMAnimRandom.Add(a);
        }

        for (int a = 0; a < loadOutSquads.Length; a++)
        {
            if (!isLoadData)
            {
                isLoadData = true;
                LoadSmDatafn();
            }
            StartCoroutine(animValueSet(a));
        }
    }

    /// <summary>
    /// Clears the load flag so the re-seating below reads fresh squad data.
    /// </summary>
    public void UpdateSMDetails(int index)
    {
        isLoadData = false;
        smSitting();
    }

    void loadOutSMIdelAnimation()
    {
        smSitting();
    }

    /// <summary>
    /// Selects one figure. It returns the previously selected animator to "Base Layer.BeforeAnim"
    /// at once, sets the spotlight and poses the figure by its saved gun type. It then moves the
    /// player to that slot's stand point and informs LoadoutCtrlScript.
    /// </summary>
    void saluteSM(int index)
    {
        if (lastSelectedSM != -100 && lastSelectedSM != index)
        {
            loadOutSquads[lastSelectedSM].CrossFade(Animator.StringToHash("Base Layer.BeforeAnim"), 0f);
        }

        // Slots 0 and 1 get intensity 2.5; all others get 1.5.
        if (index == 0 || index == 1)
        {
            spotLight.intensity = 2.5f;
        }
        else
        {
            spotLight.intensity = 1.5f;
        }
        lastSelectedSM = index;
        // A stored value of 3 gives "stand" and any other value gives "Pose0", the same mapping
        // SquadGunChangeAnim uses for GunType.
        if (Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("SQUADMATES", squadIndex, 1)) == 3)
        {
            loadOutSquads[index].SetTrigger("stand");
        }
        else
        {
            loadOutSquads[index].SetTrigger("Pose0");
        }

        // animatorList[4] stays disabled while a figure is selected; zoomOut re-enables it.
        animatorList[4].enabled = false;
        playerTran.position = playerPosWithSM[index].position;
        playerTran.localRotation = playerPosWithSM[index].rotation;
        LoadoutCtrlScript.SMClick(lastSelectedSM);
    }

    /// <summary>
    /// Steps the selection one slot with wrap-around across 0 to 7; leftOrRight 1 steps down and
    /// any other value steps up. Example: selection 0 swiped left becomes 7, and selection 7 swiped
    /// right becomes 0.
    /// </summary>
    void swipeNext(int leftOrRight)
    {
        int localIndex = lastSelectedSM;

        if (leftOrRight == 1)
        { //Left Swipe
            if (localIndex > 0)
            {
                localIndex--;
            }
            else
            {
                localIndex = 7;
            }
        }
        else
        {//Right
            if (localIndex < 7)
            {
                localIndex++;
            }
            else
            {
                localIndex = 0;
            }
        }

        // The move happens only when the target is below LoadoutCtrlScript.sMTempIndex; otherwise
        // the selection is left unchanged. Example: sMTempIndex 5 allows targets 0 to 4.
        if (LoadoutCtrlScript.sMTempIndex > localIndex)
        {
            saluteSM(localIndex);
        }
    }

    /// <summary>
    /// Returns the player to a fixed overview spot and re-seats the last selected figure with
    /// "Pose1". It restores spotlight 2 and animatorList[4], then notifies LoadoutCtrlScript.
    /// </summary>
    void zoomOut(int index)
    {
        playerTran.position = new Vector3(-5.033f, 1.739f, 1.357f);
        playerTran.localRotation = Quaternion.Euler(0f, -82.234f, 0f);
        loadOutSquads[lastSelectedSM].SetTrigger("Pose1");
        spotLight.intensity = 2f;
        animatorList[4].enabled = true;
        LoadoutCtrlScript.SMSit();
    }

    /// <summary>
    /// Dispatches action codes 0 to 7; only codes 1 and 6 use index, and any other code does
    /// nothing.
    /// </summary>
    public void callFromHome(int action, int index)
    {
        if (action == 0)
        {
            callUntill = false;
        }
        else if (action == 1)
        {
            saluteSM(index);
        }
        else if (action == 2)
        {
            animatorList[3].gameObject.SetActive(true);
            animatorList[3].SetTrigger("FadeIn");
        }
        else if (action == 3)
        {
            animatorList[3].gameObject.SetActive(true);
            animatorList[3].SetTrigger("FadeOut");
        }
        else if (action == 4)
        {
            StopCoroutine(saluteWithDelay());

            StartCoroutine(saluteWithDelay());
            // callAnimAfter is scheduled by name through Invoke, so renaming that method breaks
            // this call without a compile error; after 1.5 seconds it re-seats every figure
            // following the staggered salute.
            Invoke("callAnimAfter", 1.5f);
        }
        else if (action == 5)
        {
            loadOutSMIdelAnimation();
        }
        else if (action == 6)
        {
            swipeNext(index);
        }
        else if (action == 7)
        {
            zoomOut(index);
        }
    }

    /// <summary>
    /// Triggers the opening poses and seats the squad. It then re-triggers "Idle" on
    /// animatorList[0] every 10 seconds until action 0 clears callUntill.
    /// </summary>
    private IEnumerator showEffects()
    {
        animatorList[1].SetTrigger("CQC");
        animatorList[2].SetTrigger("Pose0");
        loadOutSMIdelAnimation();
        while (callUntill)
        {
            yield return timeToRefresh;
            animatorList[0].SetTrigger("Idle");
        }
    }

    void Start()
    {
        StartCoroutine(showEffects());
    }
    public void callFromHomeSquadAnim(int SmNo, int GunType)
    {
        SquadGunChangeAnim(SmNo, GunType);
    }
    /// <summary>
    /// GunType 3 stands the figure; any other value uses "Pose0".
    /// </summary>
    private void SquadGunChangeAnim(int index, int GunType)
    {
        if (GunType == 3)
        {
            loadOutSquads[index].SetTrigger("stand");
        }
        else
        {
            loadOutSquads[index].SetTrigger("Pose0");
        }
    }
}
