/*
 * Each frame casts a ray from gunTipPoint along its forward axis up to weaponRange. On an
 * enemy-tagged collider it calls showSlider on the EnemyEvent at that object's root, and on a
 * Bose-tagged collider it calls showVSlider on the root's VehicleEvent.
 */
using UnityEngine;

public class RayViewerComplete : MonoBehaviour {

	public Transform gunTipPoint;
	public float weaponRange = 50f;
	
	// Use this for initialization
	void Start () {
	}
	
	
	void checkHitPoints() {
		var hit = new RaycastHit();
		if (Physics.Raycast (gunTipPoint.position, gunTipPoint.forward, out hit, weaponRange)) {
			if(hit.collider.tag == "GrenadeBag" || hit.collider.tag == "Metal" 
			   || hit.collider.tag == "EnemyObj" || hit.collider.tag == "EHead"){
				EnemyEvent enemyCall = hit.collider.transform.root.GetComponent<EnemyEvent>();
				if(enemyCall != null){
					enemyCall.showSlider();
				}
			} else if(hit.collider.tag == "Bose") {
				VehicleEvent vehicleCall = hit.collider.transform.root.GetComponent<VehicleEvent>();
				if(vehicleCall != null){
					vehicleCall.showVSlider();
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		checkHitPoints();
	}
}
