/*
 * Tracks one enemy vehicle's health, movement flag and squad-target list, and reports events to
 * the controller object tagged "EnemyCtrl". Start caches that object's GameCtrl, the animators and
 * a 5-second wait, and sets statusInGame to 1. setBoseInit supplies the fire animator and health.
 * Damage lowers health and refreshes the slider and text. At zero or below it reports the kill
 * with the index parsed from the object name, spawns a wreck and deactivates. SetWaitForDeath
 * fills the position list that GetNewSquad walks.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class VehicleEvent : MonoBehaviour
{
    private int statusInGame;     //Status 1 means the game is playing
    private Animator boseAnimator;
    private Animator fireAnimator;
    private Animator sliderAnimator;
    public Slider healthSlider;
    public Text EnemyHelathText;
    private EnemyCtrl enemyCtrlScript;
    private WaitForSeconds timeForReload;
    public GameObject fireParticle;
    private bool isFrenchTwon;
    public GameObject hitEffect;
    /// <summary>
    /// When true, a death also calls CheckWaitForEnemyCount on the enemy controller.
    /// </summary>
    private bool WaitForDeath;
    private GameCtrl ctrlScript;
    /// <summary>
    /// Position in targetPositionList that GetNewSquad is checking; SetWaitForDeath resets it to 0.
    /// </summary>
    private int lastTarget;
    public GameObject DestoryTankObj;
    [HideInInspector]
    public float myhealth = 100f;
    [HideInInspector]
    public float startHealth = 100f;
    /// <summary>
    /// 1 while the vehicle may move, 0 after a TankBlocker trigger; read through checkMoveStatus.
    /// </summary>
    private int movestatus = 1;
    /// <summary>
    /// SetWaitForDeath only appends, so repeated calls extend the list.
    /// </summary>
    private List<int> targetPositionList = new List<int>();

    void OnTriggerEnter(Collider other)
    {
        // Triggers only count while statusInGame is 1, so a stopped or dead vehicle ignores them.
        if (statusInGame == 1 && other.tag == "TankBlocker")
        {
            movestatus = 0;
        }
        else if (statusInGame == 1 && other.tag == "Tunnel")
        {
            // Cleared before reporting, so a second Tunnel contact does not report again.
            statusInGame = 0;
            if (enemyCtrlScript == null)
            {
                GameObject enemyCtrlObj = GameObject.FindWithTag("EnemyCtrl");
                enemyCtrlScript = enemyCtrlObj.GetComponent<EnemyCtrl>();
            }
            enemyCtrlScript.enemyReachedTunnel(2, 1000);
        }
    }

    public int enObjName()
    {
        return getMyIndex();
    }

    int getMyIndex()
    {
        // A name such as "BOSE7" gives 7; int.Parse throws if what remains is not an integer.
        string indexText = gameObject.name.Replace("BOSE", string.Empty);
        return int.Parse(indexText);
    }

    public GameObject sendEnObject()
    {
        return gameObject;
    }

    public int checkMoveStatus()
    {
        return movestatus;
    }

    void callFireAction()
    {
        if (fireAnimator != null)
        {
            if (isFrenchTwon)
            {
                // The fire particle is moved to a different local position only on that level.
                fireParticle.gameObject.transform.localPosition = new Vector3(-0.81f, 2.03f, -4.561f);
            }
            fireAnimator.SetTrigger("Fire");
        }
    }

    /// <summary>
    /// opt 0 fires, 1 freezes the animation, 2 sends actionFromEnemy(0, 10, 0), and 3 freezes and
    /// clears statusInGame so triggers and death handling stop. Other values do nothing, and so
    /// does any call while inactive or before Start has set the animator.
    /// </summary>
    public void animationCall(int opt)
    {
        if (gameObject.activeSelf && boseAnimator != null)
        {
            if (opt == 0)
            {
                callFireAction();
            }
            else if (opt == 1)
            {
                boseAnimator.speed = 0f;
            }
            else if (opt == 2)
            {
                getCtrlScript();
                enemyCtrlScript.actionFromEnemy(0, 10, 0);
            }
            else if (opt == 3)
            {
                boseAnimator.speed = 0f;
                statusInGame = 0;
            }
        }
    }

    void healthInSlider()
    {
        // Maps health onto ten steps. For 35 of 100 this gives 3.5, which is truncated to 3. For 5
        // of 100 it gives 0.5, which the check below raises to 1, so a living vehicle never shows
        // an empty bar.
        float sliderValue = myhealth / startHealth * 10f;
        healthSlider.value = (int)sliderValue;
        if (sliderValue < 1f && sliderValue > 0f)
        {
            healthSlider.value = 1f;
        }
        // Overkill makes the ratio negative; the slider is held at 0.
        if (healthSlider.value < 0f)
        {
            healthSlider.value = 0f;
        }
    }

    void getCtrlScript()
    {
        if (enemyCtrlScript == null)
        {
            GameObject enemyCtrlObj = GameObject.FindWithTag("EnemyCtrl");
            enemyCtrlScript = enemyCtrlObj.GetComponent<EnemyCtrl>();
        }
    }

    void sendMessageToCtrl()
    {
        getCtrlScript();
        // Unity's object bool check is false for a missing or destroyed component.
        if (enemyCtrlScript)
        {
            string indexText = gameObject.name.Replace("BOSE", string.Empty);
            enemyCtrlScript.killedAtIndex(int.Parse(indexText), 100, 1);
            // The wreck is placed at the vehicle's current position and rotation.
            GameObject destroyedTank = Instantiate<GameObject>(DestoryTankObj);
            destroyedTank.transform.position = transform.position;
            destroyedTank.transform.eulerAngles = transform.eulerAngles;
        }
    }

    IEnumerator hideSliderAfterDelay()
    {
        // Waits timeForReload, which Start creates as 5 seconds, then hides the slider unless the
        // vehicle has been deactivated.
        yield return timeForReload;
        if (gameObject.activeSelf)
        {
            sliderAnimator.SetTrigger("HideSlider");
        }
    }

    public void showVSlider()
    {
        if (gameObject.activeSelf && sliderAnimator != null)
        {
            // The slider is only shown, and its hide timer only restarted, when it is not already
            // in the EnemySlider state.
            if (!sliderAnimator.GetCurrentAnimatorStateInfo(0).IsName("EnemySlider"))
            {
                sliderAnimator.SetTrigger("ShowSlider");
                StopCoroutine(hideSliderAfterDelay());
                StartCoroutine(hideSliderAfterDelay());
            }
        }
    }

    public void callVfx(Vector3 pointToShow, string tagName, Transform parent, int caliberType)
    {
    }

    public float DamageShow()
    {
        return myhealth;
    }

    /// <summary>
    /// health is the amount to subtract. The method returns the remaining health, which can go
    /// below zero.
    /// </summary>
    public float Damage(float health, Vector3 hitPoint, int gun_caliber)
    {
        myhealth -= health;
        showVSlider();
        healthInSlider();
        // The statusInGame check makes the death handling run only once; after it, statusInGame is
        // 0.
        if (myhealth <= 0f && statusInGame == 1)
        {
            if (WaitForDeath)
            {
                if (enemyCtrlScript == null)
                {
                    GameObject enemyCtrlObj = GameObject.FindWithTag("EnemyCtrl");
                    enemyCtrlScript = enemyCtrlObj.GetComponent<EnemyCtrl>();
                }
                enemyCtrlScript.CheckWaitForEnemyCount();
            }
            statusInGame = 0;
            sendMessageToCtrl();
            gameObject.SetActive(false);
        }
        else
        {
            if (enemyCtrlScript == null)
            {
                GameObject enemyCtrlObj = GameObject.FindWithTag("EnemyCtrl");
                enemyCtrlScript = enemyCtrlObj.GetComponent<EnemyCtrl>();
            }
            // A caliber of 1000 suppresses the hit effect.
            if (enemyCtrlScript && gun_caliber != 1000)
            {
                enemyCtrlScript.showEffectFromEnemy(hitPoint, "Bose", gameObject.transform, gun_caliber);
            }
        }
        // The text shows the raw remaining health, including negative values.
        EnemyHelathText.text = myhealth.ToString();
        return myhealth;
    }

    /// <summary>
    /// Setting both current and starting health makes the slider ratio start at 1.
    /// </summary>
    public void setBoseInit(GameObject fireObj, float healthValue)
    {
        fireAnimator = fireObj.GetComponent<Animator>();
        myhealth = healthValue;
        startHealth = healthValue;
        EnemyHelathText.text = myhealth.ToString();
    }

    public GameObject callActionForBose(string objName)
    {
        // Loads a prefab by name from Resources and returns a new instance of it.
        return Instantiate(Resources.Load(objName, typeof(GameObject))) as GameObject;
    }

    /// <summary>
    /// poss chooses the positions to try, own position first, then neighbours; for example, 2 adds
    /// 2, 1, 3. Values outside 0 to 8 add nothing.
    /// </summary>
    public void SetWaitForDeath(bool waitforDeathTemp, int poss)
    {
        lastTarget = 0;
        WaitForDeath = waitforDeathTemp;
        switch (poss)
        {
            case 0:
                targetPositionList.Add(0);
                break;
            case 1:
                targetPositionList.Add(1);
                targetPositionList.Add(2);
                targetPositionList.Add(0);
                break;
            case 2:
                targetPositionList.Add(2);
                targetPositionList.Add(1);
                targetPositionList.Add(3);
                break;
            case 3:
                targetPositionList.Add(3);
                targetPositionList.Add(2);
                targetPositionList.Add(4);
                break;
            case 4:
                targetPositionList.Add(4);
                targetPositionList.Add(3);
                break;
            case 5:
                targetPositionList.Add(5);
                targetPositionList.Add(6);
                targetPositionList.Add(0);
                break;
            case 6:
                targetPositionList.Add(6);
                targetPositionList.Add(5);
                targetPositionList.Add(7);
                break;
            case 7:
                targetPositionList.Add(7);
                targetPositionList.Add(6);
                targetPositionList.Add(8);
                break;
            case 8:
                targetPositionList.Add(8);
                targetPositionList.Add(7);
                break;
        }
    }

    void Start()
    {
        GameObject enemyCtrlObj = GameObject.FindWithTag("EnemyCtrl");
        ctrlScript = enemyCtrlObj.GetComponent<GameCtrl>();
        if (Application.loadedLevelName == "Special_FrenchTown")
        {
            isFrenchTwon = true;
        }
        sliderAnimator = healthSlider.gameObject.GetComponent<Animator>();
        boseAnimator = GetComponent<Animator>();
        healthSlider.value = 11f;
        timeForReload = new WaitForSeconds(5f);
        statusInGame = 1;
        movestatus = 1;
    }

    public GameObject GetNewSquad()
    {
        GameObject squad = null;
        if (ctrlScript == null)
        {
            GameObject enemyCtrlObj = GameObject.FindWithTag("EnemyCtrl");
            ctrlScript = enemyCtrlObj.GetComponent<GameCtrl>();
        }
        // Once every listed position has been tried, the method returns null.
        if (lastTarget >= targetPositionList.Count)
        {
            return squad;
        }
        // If a squad is at the current position, it is returned without advancing, so the next
        // call checks the same position again.
        if (ctrlScript.checkSquadAtTank(targetPositionList[lastTarget]) == 1)
        {
            squad = ctrlScript.giveSquadAtMud(targetPositionList[lastTarget]);
            return squad;
        }
        // Otherwise each call advances one position. With list 2, 1, 3 and no squads, three calls
        // return null while advancing, and later calls stop at the check above.
        if (targetPositionList.Count > lastTarget)
        {
            lastTarget++;
        }
        return squad;
    }
}
