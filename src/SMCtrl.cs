/*
 * Spawns squad mates, gives each an animator controller loaded from Resources and a target, and
 * keeps their contexts in a list that ActSM updates in order. The target is the ENPosition entry
 * for the slot, unless smEventDelegate is subscribed, in which case the object it returns is used.
 * InitSM needs GameManager.instance; it subscribes to the pause event and then spawns, and
 * OnDisable removes that subscription. SQdetails holds one status row per squad mate, read through
 * one-based lookups.
 */
using System.Collections.Generic;
using UnityEngine;

public class SMCtrl : MonoBehaviour
{

    public delegate CharDetails SMDelegate(CharDetails value);
    public delegate int SMDelegates(int para0, int para1, int para2);
    public GameObject[] smPrefabs;
    public Transform[] smPosition;
    public Transform[] ENPosition;
    List<BasicContext> squadContextList = new List<BasicContext>();
    List<int[,]> SQdetails = new List<int[,]>();

    int maxNoOfSM = 1;
    GameManager managerSM;

    public event SMDelegate smEventDelegate;
    public event SMDelegates smEvDelegate;

    /// <summary>
    /// Writes only when an entry already exists at squadIndex. Row 0 holds status, location, type,
    /// target status and target number in columns 0 to 4. A status other than 1 updates only column
    /// 0 and keeps the rest.
    /// </summary>
    void detailsOfSquad(int squadIndex, int locationNo, int status, int typeOfSquad, int targetStatus, int targetNo)
    {
        if (SQdetails.Count > squadIndex)
        {
            SQdetails[squadIndex][0, 0] = status;
            if (status == 1)
            {
                SQdetails[squadIndex][0, 0] = status;//0 is dead 1 means alive
                SQdetails[squadIndex][0, 1] = locationNo;
                SQdetails[squadIndex][0, 2] = typeOfSquad;
                SQdetails[squadIndex][0, 3] = targetStatus; //0 no target, 1 main, 2 sm1, 3, sm2, 4 sm3, 5 corpse
                SQdetails[squadIndex][0, 4] = targetNo;
            }
        }
    }

    public int checkSquadStatusAt(int index)
    {
        // Both 0 and 1 map to entry 0 and 2 maps to entry 1, so callers pass one-based numbers,
        // with 0 also meaning the first.
        if (index > 0)
            index = index - 1;

        return SQdetails[index][0, 0];
    }

    public GameObject getSquadObj(int index)
    {
        if (index > 0)
            index = index - 1;

        return squadContextList[index].getCharObjInContext();
    }

    public void squadDiedWithAnim(Vector3 posDied, AnimatorStateInfo AnimState, int enemyType, Vector3 dir, int killedBy, int squadIndex)
    {
        // Marks the squad mate dead; the other stored fields keep their values.
        detailsOfSquad(squadIndex, 0, 0, 0, 0, 0);
        if (enemyType == 0)
        {
        }
    }

    public void setTargetForSquads()
    {
        for (int index = 0; index < squadContextList.Count; index++)
        {
        }
    }

    void addGunsToSM(GameObject smObj, int gunIndex)
    {
        // The array has a single entry, so gunIndex must be 0; the controller is replaced only
        // when the load finds a RuntimeAnimatorController at that path.
        string[] gunInfo = { "SquadMateLeeEnfield" };
        Animator smAnim = smObj.GetComponent<Animator>();
        if (smAnim != null)
        {
            RuntimeAnimatorController runAnimator = Resources.Load("Animators/SmAnimators/" + gunInfo[gunIndex]) as RuntimeAnimatorController;
            if (runAnimator != null)
            {
                smAnim.runtimeAnimatorController = runAnimator;
            }
        }
    }

    void createSM()
    {
        int target = 0;
        for (int smCount = 0; smCount < maxNoOfSM; smCount++)
        {
            GameObject char_obj = Instantiate(smPrefabs[0]) as GameObject;
            target = smCount;
            detailsOfSquad(smCount, smCount, 1, 0, 0, 0);
            // From the fifth squad mate on, slots shift up by one: smCount 4 uses position and
            // target slot 5, and slot 4 is skipped.
            if (smCount >= 4)
            {
                target++;
            }

            char_obj.transform.position = new Vector3(smPosition[target].position.x, smPosition[target].position.y, smPosition[target].position.z);
            addGunsToSM(char_obj, 0);
            GameObject targetObject = ENPosition[target].gameObject;
            // The subscriber receives detail type 0 and the slot index, and the object it returns
            // becomes the target; with several subscribers, Invoke returns the last one's result.
            if (smEventDelegate != null)
            {
                CharDetails valData = new CharDetails(); // to change squad target
                valData.detailType = 0;
                valData.index = target;
                valData.obj = null;
                targetObject = smEventDelegate.Invoke(valData).obj;
            }


            //Basic Char is the person who is in actions and contains all his actions 
            BasicChar basChar_wow = new BasicChar(0, char_obj, ENPosition[target].gameObject);
            // setTargetObj applies the target chosen above, which may differ from the ENPosition
            // object passed to the constructor.
            basChar_wow.setTargetObj(targetObject);
            BasicContext basCharContext_wow = new BasicContext(basChar_wow);
            squadContextList.Add(basCharContext_wow);
            basChar_wow.basicCall += smAtIndex;
        }
    }


    int smAtIndex(int value)
    {
        return 0;
    }

    void OnDisable()
    {
        // Pairs with the subscription made in InitSM.
        managerSM.onPaused -= paused;
    }

    void paused(bool value)
    {
        if (value)
            Debug.Log("pause");
        else
            Debug.Log("Unpause");
    }

    /// <summary>
    /// Unlike getSquadObj, this takes a zero-based index and returns null when the index is at or
    /// past the count.
    /// </summary>
    public GameObject getSMAt(int smIndex)
    {
        if (squadContextList.Count > smIndex)
        {
            return squadContextList[smIndex].getCharObjInContext();
        }
        else
            return null;
    }

    // Use this for initialization
    public void InitSM()
    {
        managerSM = GameManager.instance;
        managerSM.onPaused += paused;
        createSM();


    }

    public void ActSM()
    {
        for (int index = 0; index < squadContextList.Count; index++)
        {
            squadContextList[index].updateInContext();
        }
    }
}
