/*
 * Forwards animation event codes 0 to 3 to TrenchUI as button ids 13 to 16; any other code is
 * ignored.
 */
using UnityEngine;

public class TrenchCamEvent : MonoBehaviour {

    public TrenchUI trenchUiScript;

	// Use this for initialization
	void Start () {
	
	}
	
    /// <summary>
    /// Example: type 2 calls btnClick(15).
    /// </summary>
    public void AnimCompleteEvent(int type) {

        switch (type) {
            case 0: {
                    trenchUiScript.btnClick(13);
                    break;
                }
            case 1: {
                    trenchUiScript.btnClick(14);
                    break;
                }
            case 2: {
                    trenchUiScript.btnClick(15);
                    break;
                }
            case 3: {
                    trenchUiScript.btnClick(16);
                    break;
                }
        }
    }
}
