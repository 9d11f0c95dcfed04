using UnityEngine;
using UnityEngine.UI;     //to access Ui part
using System.Collections.Generic;

/// <summary>
/// Switches the main camera into scoped view on the gun's optics point when ShootCtrl raises the
/// optics event.
/// </summary>
public class Optics : MonoBehaviour {

	public bool isOpticsAvilable;		//get details about optics available
	public bool isAimAvilable;
	public bool LewisOptic;
	public Transform gunOpticsPos;		//chk gun has optics
	public Transform camRoot;
	Transform orginalCameraParent;
	private Dictionary<string,int> zoomLevels = new Dictionary<string, int>();	//Dictionary<> didn't accept float
	Transform GunGOTransform;			//this gun objB
	Transform gunParticlesTransform;
	ShootCtrl shootCtrlScript;

	public GameObject opticsMask;		//mask of optics	 
	/// <summary>
	/// Subscribing in OnEnable and removing in OnDisable keeps the static event from calling a
	/// disabled or destroyed instance.
	/// </summary>
	void OnEnable() {
		ShootCtrl.opticsEvent += OpticsOn;
	}
	
	void OnDisable() {
		ShootCtrl.opticsEvent -= OpticsOn;
	}

	void OnOffOptics() {		//disable merege mesh for lewis guns
		if(!isOpticsAvilable && !LewisOptic && shootCtrlScript.GetGunObject().gameObject) {
			shootCtrlScript.GetGunObject().transform.Find("nurbsCircle1/OpticsGO").gameObject.SetActive(false);
		}

		if(!isAimAvilable && shootCtrlScript.GetGunObject().name == "Lewis") {
			shootCtrlScript.GetGunObject().transform.Find("nurbsCircle1/aimPos").gameObject.SetActive(false);
		}
	}

	// Use this for initialization
	void Start () {
		// Half second delay so the gun object from ShootCtrl exists before its children are
		// searched.
		Invoke ("LateStart",0.5f);
	}
	string GunName;
	int zoomValue;
	Vector3 gunParticlePosition;
	void LateStart () {
		orginalCameraParent = Camera.main.transform.parent;		//get main camera parents
		InitDictonaryWithValues(50);			//zoome value
		shootCtrlScript = GetComponent<ShootCtrl> ();		//get ctrl script to gun the object name
		
		OnOffOptics();		//disable merege mesh for lewis guns
		if(shootCtrlScript.GetGunObject().transform.Find("nurbsCircle1/Optics")) {		//if object has optics sights to do zoom
			gunOpticsPos = shootCtrlScript.GetGunObject().transform.Find("nurbsCircle1/Optics");		//to zoom in optics
			GunGOTransform = shootCtrlScript.GetGunObject().transform;
			gunParticlesTransform = shootCtrlScript.GetGunObject().transform.Find("GunParticleOnshoot");

			GunName = shootCtrlScript.GetGunObject().name;
			// Throws KeyNotFoundException for any gun not listed in InitDictonaryWithValues.
			zoomValue = zoomLevels[GunName];
			// Muzzle particles sit lower for stronger zoom, e.g. zoom 30 gives y = -0.3 - 0.3 =
			// -0.6.
			gunParticlePosition = new Vector3(0.05f, zoomValue*-0.01f+-0.3f, 0.9f);
			if(GunName == "Lewis" && shootCtrlScript.GetGunObject().transform.Find("nurbsCircle1/aimPos")) {
				gunOpticsPos.localPosition = new Vector3(-0.0029f,gunOpticsPos.localPosition.y,gunOpticsPos.localPosition.z);			//make over to center
			}
		}else {
			gunOpticsPos = null;
		}

	}

	/// <summary>
	/// The zommLevel argument is not read; values are field-of-view degrees, smaller meaning more
	/// zoom.
	/// </summary>
	public void InitDictonaryWithValues(int zommLevel) {
		zoomLevels["Vicker0"] = 30;		//this dictionary for different gun diffrent zoom value
		zoomLevels["Lewis"] = 40;
		zoomLevels["Hotchkiss"] = 20;
		zoomLevels["M1909"] = 20;
	}

	void DoMakeOpticsFire(bool isFireing) {			//make zoon when isOptics is true
		if(isFireing) {
			Camera.main.fieldOfView  = zoomValue;
			// Parenting the camera to the optics point makes it follow the gun; unscoping puts it
			// back under camRoot, not the parent saved in LateStart.
			Camera.main.transform.parent = gunOpticsPos;
			if(GunName != "Lewis") {		//disable optics mask for lewis gun
				opticsMask.SetActive(true);
				// Particles move under the camera so they stay visible in the scoped view and
				// return to the gun on unscope.
				gunParticlesTransform.parent = Camera.main.transform;
				gunParticlesTransform.localPosition = gunParticlePosition;
			}
		}else {
			Camera.main.fieldOfView  = 60f;
			Camera.main.transform.parent = camRoot;
			if(GunName != "Lewis") {
				gunParticlesTransform.parent = GunGOTransform;
				opticsMask.SetActive(false);
			}
		}
	}

	
	public void OpticsOn(bool isOpticsOn) {			//make optics ON
		// No optics point, or an inactive one, leaves the camera unchanged.
		if(gunOpticsPos != null && gunOpticsPos.gameObject.activeInHierarchy) {
			if(isOpticsAvilable || isAimAvilable) {
				DoMakeOpticsFire(isOpticsOn);		//fire for optics
			}
		}
	}
}
