/*
 * Forwards its two public calls to the LoadOutCtrl assigned in LoadOutCtrlScript, which must be
 * set.
 */
using UnityEngine;

public class CamCtrlEvents : MonoBehaviour {

    public LoadOutCtrl LoadOutCtrlScript;

    void Start () {
		
	}

    public void KnifeOn()
    {
        LoadOutCtrlScript.KnifeOn();
    }

    public void EndAnim()
    {
        LoadOutCtrlScript.ClearAnim();
    }
}
