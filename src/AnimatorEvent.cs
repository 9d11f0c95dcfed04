/*
 * Relays animation events to the ShootCtrl on gunCtrl, which defaults to the root object, and
 * drives the Lewis magazine Animator. One second after LewisGunRotationFn, that Animator is handed
 * to ShootCtrl, and each LewisMagRotaation call enables it for two seconds.
 */
using UnityEngine;

public class AnimatorEvent : MonoBehaviour {
	public GameObject gunCtrl;
	ShootCtrl shootScript;
	public GameObject[] magObj;
	public Animator lewisMagObj;
	public bool isMagMove = false;		//for bren gun
	public float smoothTime = 0.3f;
	private Vector3 velocity = Vector3.zero;
	void Start () {
		if(gunCtrl == null) {
			gunCtrl = transform.root.gameObject;
		}
		shootScript = gunCtrl.GetComponent<ShootCtrl>();
		if(isMagMove) {
			shootScript.moveMagObject(magObj);
		}
	}


	public void callFromanimation(int option) {
		shootScript.callFromAnimator(option);
	}

	public void LewisGunRotationFn() {								//called from animation
		Invoke("DelayLewisMagAniCall",1f);
	}

	void DelayLewisMagAniCall() {
		if(lewisMagObj.gameObject != null)
			shootScript.lewisMagAnim = lewisMagObj;
	}
	public void LewisMagRotaation() {		///rotate mag in lewis gun
		if(lewisMagObj.gameObject != null) {
			lewisMagObj.enabled = true;
			// Cancelling first restarts the timer, so repeated calls keep the Animator running
			// until two seconds after the last call.
			CancelInvoke("StopRotation");
			Invoke("StopRotation",2.0f);
		}
	}
	void StopRotation() {
		lewisMagObj.enabled = false;
	}
}
