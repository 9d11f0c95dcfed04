/*
 * A persistent singleton that starts the enemy and squad controllers, answers their lookups of
 * each other and ticks both every frame. Each controller raises a CharDetails request through its
 * delegate. A request with detailType 0 gets the other side's object at that index; any other type
 * gets an empty reply. The enemy side is set up before the squad side, and each frame ActSM runs
 * before ActEN.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
    public static GameManager instance = null;

    public delegate void PauseAction(bool value);

    public event PauseAction onPaused;

    private SMCtrl smCtrlScript;
    private ENCtrl enCtrlScript;

    public GameObject smCtrlObj;
    public GameObject enCtrlObj;

    /// <summary>
    /// Keeps the first instance and destroys later copies before they init.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
            return;
        }
        // Only the surviving instance reaches this line, so later copies never subscribe to the
        // controllers.
        DontDestroyOnLoad(gameObject);
        InitGame();
    }

    void InitGame()
    {
        if (enCtrlObj != null)
        {
            enCtrlScript = enCtrlObj.GetComponent<ENCtrl>();
        }
        if (enCtrlScript != null)
        {
            enCtrlScript.enEventDelegate += callFromEN;
            enCtrlScript.InitEN();                       
        }
        if (smCtrlObj != null)
        {
            smCtrlScript = smCtrlObj.GetComponent<SMCtrl>();
        }
        if (smCtrlScript != null)
        {
            smCtrlScript.smEventDelegate += callFromSM;
            smCtrlScript.InitSM();
        }
    }

    CharDetails callFromEN(CharDetails request)
    {
        // The reply's obj is whatever getSMAt returns for the index, and the reply's index is left
        // unset.
        CharDetails returnValue = new CharDetails();
        if (request.detailType == 0)
        {
            returnValue.obj = smCtrlScript.getSMAt(request.index);
            returnValue.detailType = request.detailType;
            request.index = request.index;
        }
        return returnValue;
    }

    CharDetails callFromSM(CharDetails request)
    {
        CharDetails returnValue = new CharDetails();
        if(request.detailType == 0)
        {           
            GameObject obj = enCtrlScript.getEnAt(request.index);
            if (obj != null) { returnValue.obj = obj; }
            returnValue.detailType = request.detailType;
            request.index = request.index;
        }
        return returnValue;
    }

    public void callUIAction(int action)
    {
        // Every action value raises onPaused with false; the subscriber check skips an event with
        // no listeners.
        if (onPaused != null)
        {
            onPaused(false);
        }
    }

    void Update()
    {
        if (smCtrlScript != null)
        {
            smCtrlScript.ActSM();
        }

        if (enCtrlScript != null)
        {
            enCtrlScript.ActEN();
        }
    }
 }
