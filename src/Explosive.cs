/*
 * Handles a trigger-driven explosive: contact with anything not tagged "Rat" plays a
 * "GrenadeOnFloor" effect through GameCtrl and deactivates the explosive's root object. It applies
 * damageValue (25) to whichever of EnemyEvent, VehicleEvent or ZEnEvent the other collider's root
 * carries, checked in that order. Squad members and players are then damaged separately by tag.
 * Type 10 also calls DefenceItemCountSavaed(0) on each such contact.
 */
using UnityEngine;

public class Explosive : MonoBehaviour {
  public int typeOfExplosive;

  private GameCtrl ctrlScript;
  private float damageValue = 25f;

  public Explosive(){
    typeOfExplosive = 0;
  }
  public Explosive(int withType){
    this.typeOfExplosive = withType;
  }
  public void Explode(){
  }
  private void setDamageWithType(){
  }
  private GameObject findPlayer(GameObject charRoot){
    Transform[] children =  charRoot.GetComponentsInChildren<Transform>() as Transform[];
    foreach (Transform child in children) {
      if (child.gameObject.name == "Player"){
        return child.gameObject;
      }
    }
    return null;
  }
	/// <summary>
	/// ctrlScript is set in Start; a contact before that skips the effect and the counter call but
	/// still deals damage and deactivates the explosive.
	/// </summary>
	void OnTriggerEnter (Collider other){
    if(ctrlScript   && other.tag!="Rat"){
      if (typeOfExplosive == 10){
        ctrlScript.DefenceItemCountSavaed(0);
      }
    	ctrlScript.callVfx(other.transform.position, "GrenadeOnFloor", null , 10);
    }
    EnemyEvent enemyObj = other.transform.root.GetComponent<EnemyEvent>();
    if (enemyObj !=null){
      if (enemyObj.Damage(damageValue, Vector3.zero, 1 ,Vector3.zero)<=0){
        
      }
    }else{
      VehicleEvent vehicleObj = other.transform.root.GetComponent<VehicleEvent>();
      if (vehicleObj!=null){
        if (vehicleObj.Damage(damageValue, this.transform.position, 10)<=0){
        
        }
      }else{
        ZEnEvent zenEnemyObj = other.transform.root.GetComponent<ZEnEvent>();
        if (zenEnemyObj!=null){
          if (zenEnemyObj.Damage(damageValue, Vector3.zero, 0 , Vector3.zero) <= 0 ){
          }
        }
      }
    }
    // This tag check runs after the root lookups, so an object with both a root component and a
    // matching tag is damaged twice.
    if (other.tag == "Squad"){
      SquadEvent squadObj = other.GetComponent<SquadEvent>();
      if (squadObj!=null){
        if (squadObj.Damage(damageValue, Vector3.zero, 1 ,true)<=0 ){
        }
      }
    }else if (other.tag == "Player" || other.tag == "PHand"){
      PlayerCtrl playerObj = null;
      GameObject playerObject = findPlayer(other.gameObject.transform.root.gameObject);
      if (playerObject!=null){
        playerObj = playerObject.GetComponent<PlayerCtrl>();
      }
      if (playerObj!=null){
        if (playerObj.Damage("CharEffectsHand", damageValue,Vector3.zero,other.transform)<=0){
        }
      }
    }
    // Rat contacts deal damage but leave the explosive active, so it can still go off later.
    if (other.tag!="Rat") this.transform.root.gameObject.SetActive(false);
	}
	void Start () {
		GameObject ctrlObj =  GameObject.FindWithTag("EnemyCtrl");
		ctrlScript = ctrlObj.GetComponent<GameCtrl>();
	}
}//class
