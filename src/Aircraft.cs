/*
 * Runs an automatic gun that picks a target through the GameCtrl found by tag "EnemyCtrl". It
 * casts a ray at that target at most once every 0.25 s and damages whichever damage component the
 * hit collider's root carries. Update drives it: while the target is active it calls Attack and
 * aims gunEnd at tempGameObj, and otherwise it calls whenEnemyKilled to pick a new target.
 * whenEnemyKilled chooses by typeOfObj (0 asks GameCtrl for an enemy, 1 picks a squad slot) and
 * hides the fire effects when no active target comes back. Incoming Damage lowers the gun's own
 * health and deactivates it at zero, and onEndOfLoop deactivates it on every second call.
 */
using UnityEngine;

public class Aircraft : MonoBehaviour {
  /// <summary>
  /// 0 takes targets from getMyEnemyIfActive; 1 takes squad slots through findSquad and aims at a
  /// random height instead of using the alternating offset.
  /// </summary>
  public int typeOfObj;
	/// <summary>
	/// ShotEffect switches this off and back on for each real shot so its effect restarts.
	/// </summary>
	public GameObject gunFlash; 		
	public Transform gunEnd; 							//Reference to the end of the guns barrel
	public AudioSource gunAudio; 						//Audio for shooting
  /// <summary>
  /// Point 0 follows gunEnd every frame in Update; point 1 is set to the hit point, or to a point
  /// along the aim direction on a miss, in ShotEffect.
  /// </summary>
  public LineRenderer lineRenderFire;
  public LineRenderer lineRenderSmoke;

  /// <summary>
  /// Set in Start; targeting, squad lookups and impact effects all go through it.
  /// </summary>
  private GameCtrl ctrlScript;
  private GameObject targetObj;
  /// <summary>
  /// Holds the last non-null target; Update aims gunEnd at it, so aiming keeps the previous target
  /// when a lookup returns null.
  /// </summary>
  private GameObject tempGameObj;

  /// <summary>
  /// ShotEffect does nothing while this equals 1; Start sets it to 0.
  /// </summary>
  private int myEnemyKilled;
  /// <summary>
  /// Its parity picks the aim offset in getTargetPoint; it wraps to 0 once it reaches clipSize on a
  /// real shot.
  /// </summary>
  private int shootCount;
  private int loopCount;
  private int clipSize = 100;
  /// <summary>
  /// The damage routing in ShotEffect runs only while this is 1; impact effects run either way.
  /// </summary>
  private int closeRange = 1;
  
  /// <summary>
  /// Time of the last shot; OnEnable pushes it 2 s into the future to hold back the first shot.
  /// </summary>
  private float _attackTime;
  private float weaponRange = 1000f;
  private float gunDamage = 3;
  private float myHealth = 100;
	
	/// <summary>
	/// Start resets the counters and lowers health to 10 from the field's 100, so e.g. three hits
	/// of 4 (10 → 6 → 2 → -2) deactivate the gun.
	/// </summary>
	void Start (){
    myEnemyKilled  = 0;
    shootCount     = 0;
    clipSize       = 100;
    closeRange     = 1;
    gunDamage      = 3;
    loopCount      = 0;
    myHealth       = 10;
    
    // The scene needs an active object tagged "EnemyCtrl" with a GameCtrl; otherwise temp is null
    // and the next line throws a NullReferenceException.
    GameObject temp   = GameObject.FindWithTag("EnemyCtrl");
	  ctrlScript        = temp.GetComponent<GameCtrl>();
	}
	
  /// <summary>
  /// Random.Range(1,9) gives 1 to 8. Any nonzero answer from checkSquadAt accepts that slot; a 0
  /// scans slots 1 to 8 for the first that returns 1. For example, slot 5 returns 0 and slot 3
  /// returns 1, so slot 3 is targeted. If no slot qualifies, targetObj is left unchanged.
  /// </summary>
  private void findSquad(){
    bool loopA      = false;
    int randNo      = Random.Range(1,9);
    int pointTo     = ctrlScript.checkSquadAt(randNo);
    if (pointTo == 0){
      for (int i = 1; i<9; i++){
        if (ctrlScript.checkSquadAt(i) == 1){
          pointTo = i;
          loopA = true;
          break;
        }
      }
    }else{
      pointTo = randNo;
      loopA   = true;
    }//Else
    if (loopA) targetObj = ctrlScript.giveSquadAt(pointTo);
  }//findSquad

	/// <summary>
	/// Random.Range(0,8) picks enemy index 0 to 7; any typeOfObj other than 0 or 1 leaves targetObj
	/// as it was.
	/// </summary>
	private void whenEnemyKilled(){
    if (typeOfObj==0){
      targetObj = ctrlScript.getMyEnemyIfActive(Random.Range(0,8), 1);						
    }else if (typeOfObj==1){	
    	findSquad();																			
    }
    if (targetObj!=null){										
      tempGameObj = targetObj;									
    }
    // With no active target the flash, both lines and the audio are stopped, so a dead target
    // leaves no lingering fire effect.
    if (targetObj == null || !targetObj.activeSelf){									

      gunFlash.SetActive(false);								
      lineRenderFire.enabled = false;
      lineRenderSmoke.enabled =  false;
      gunAudio.Stop();
    }
	}

  /// <summary>
  /// Starts 0.5 above the target; even shot counts shift 1.5 along x, so alternate shots hit two
  /// points. For example, shootCount 4 with the target at (10,0,5) gives (11.5,0.5,5). Type 1
  /// replaces both with the target's x and z and a random height from 1.3 to 1.9.
  /// </summary>
  private Vector3 getTargetPoint(){
    Vector3 targetPoint = new Vector3(targetObj.transform.position.x,targetObj.transform.position.y + 0.5f,targetObj.transform.position.z);
    if (shootCount%2==0){
      targetPoint = new Vector3(targetObj.transform.position.x + 1.5f,targetObj.transform.position.y + 0.5f,targetObj.transform.position.z);
    }
    if (typeOfObj==1){
      targetPoint = new Vector3(targetObj.transform.position.x,targetObj.transform.position.y + Random.Range (1.3f,1.9f),targetObj.transform.position.z);
    }
    return targetPoint;
  }
  /// <summary>
  /// GetComponentsInChildren includes the root itself; the first transform named "Player" is
  /// returned, or null if none matches.
  /// </summary>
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
  /// A PlayerCtrl on the hit object takes chest damage. Otherwise only a "PHand" tag searches the
  /// root for the "Player" child and applies hand damage; any other tag does nothing. A result at
  /// or below 0 makes the gun pick a new target.
  /// </summary>
  private void playerBody(GameObject obj, Vector3 point, Transform hitTransform , string tagName){
    PlayerCtrl playerObj = obj.GetComponent<PlayerCtrl>();
    if (playerObj!=null){
      if (playerObj.Damage("CharEffectsChest", gunDamage,point,hitTransform)<=0){
        whenEnemyKilled();
      }
    }else{
      if (tagName == "PHand"){
        GameObject playerObject = findPlayer(obj.transform.root.gameObject);
        if (playerObject!=null){
          playerObj = playerObject.GetComponent<PlayerCtrl>();
        }
        if (playerObj!=null){
          if (playerObj.Damage("CharEffectsHand", gunDamage,point,hitTransform)<=0){
            whenEnemyKilled();
          }
        }
      }
    }
  }
  /// <summary>
  /// Searches the root and its children for an EnemyEvent; the search does not see inactive
  /// children.
  /// </summary>
  private EnemyEvent checkWhenStillParentCtrls(GameObject rootObj){
    EnemyEvent enemyObj = rootObj.GetComponentInChildren<EnemyEvent>();
    return enemyObj;
  }
  /// <summary>
  /// isFromShot 1 marks a real shot, which wraps shootCount and turns the flash, lines and audio
  /// on. If the target has gone inactive, a new target is picked instead of firing.
  /// </summary>
  private void ShotEffect(int isFromShot)				
	{
    if (targetObj!=null && myEnemyKilled!=1){
      if (targetObj.activeSelf){
        _attackTime   = Time.time;
        shootCount++;
        // With clipSize 100, the hundredth real shot resets the count to 0, so the even/odd aim
        // pattern continues.
        if (shootCount>=clipSize && isFromShot==1) shootCount = 0;
        RaycastHit hit;
        Vector3 direction =  getTargetPoint() - gunEnd.position;
      	// The ray is limited to weaponRange (1000) and starts at the muzzle, so anything between
      	// the gun and the target takes the hit.
      	if(Physics.Raycast(gunEnd.position, direction, out hit, weaponRange)){
          lineRenderFire.SetPosition(1, hit.point);
      		lineRenderSmoke.SetPosition(1, hit.point);
          if (closeRange==1){
            EnemyEvent enemyObj = hit.collider.GetComponent<EnemyEvent>();
            // The damage target is looked up from the hit collider's root, so a hit on any child
            // collider damages the whole character.
            enemyObj = hit.collider.transform.root.GetComponent<EnemyEvent>();
            if (enemyObj==null){
              enemyObj = checkWhenStillParentCtrls(hit.collider.transform.root.gameObject);
            }
            if (enemyObj!=null){
              // Each Damage call returns remaining health; 0 or less means the target died and a
              // new one is chosen.
              if (enemyObj.Damage(gunDamage, -hit.normal, 0 , hit.point)<=0){
                whenEnemyKilled();
              }
            }else if (hit.collider.tag=="EnemyObj"){
              ZEnEvent zenEnemyObj = hit.collider.transform.root.GetComponent<ZEnEvent>();
              if (zenEnemyObj!=null){
                if (zenEnemyObj.Damage(gunDamage, -hit.normal, 0 , hit.point) <= 0 ){
                  whenEnemyKilled();
                }
              }
            }else if (hit.collider.tag=="Bose"){//bose
              VehicleEvent vehicleObj = hit.collider.transform.root.GetComponent<VehicleEvent>();
              if (vehicleObj!=null){
                if (vehicleObj.Damage(gunDamage, hit.point, 9)<=0){
                  whenEnemyKilled();
                }
              }
            }else if (hit.collider.tag=="MudGolem"){
              MudGolem mudGolem = hit.collider.transform.root.GetComponent<MudGolem>();
              if (mudGolem!=null){
                if (mudGolem.Damage(gunDamage, 1, hit.point, 9)<=0){
                  whenEnemyKilled();
                }
              }
            }else if (hit.collider.tag=="LeechObj"){
              MudGolem mudGolem = hit.collider.transform.root.GetComponentInChildren<MudGolem>();
              if (mudGolem!=null){
                if (mudGolem.Damage(gunDamage, 1, hit.point, 9)<=0){
                  whenEnemyKilled();
                }
              }
            }else if (hit.collider.tag=="WingedHorror"){
              WingedHorrorController whController = hit.collider.transform.root.GetComponentInChildren<WingedHorrorController>();
              if (whController!=null){
                if (whController.Damage(gunDamage, 1, hit.point, 9)<=0){
                  whenEnemyKilled();
                }
              }
            }else if (hit.collider.tag=="ElderGod"){
              ElderGodController egController = hit.collider.transform.root.GetComponentInChildren<ElderGodController>();
              if (egController!=null){
                if (egController.Damage(gunDamage, 1, hit.point, 9)<=0){
                  whenEnemyKilled();
                }
              }
            }else if (hit.collider.tag=="StarVamire"){
              StarVampireController svController = hit.collider.transform.root.GetComponentInChildren<StarVampireController>();
              if (svController!=null){
                if (svController.Damage(gunDamage, 1, hit.point, 9)<=0){
                  whenEnemyKilled();
                }
              }
            }else{
              // Here the SquadEvent is read from the hit collider itself, not its root; without
              // one the hit is treated as a possible player hit.
              SquadEvent squadObj = hit.collider.GetComponent<SquadEvent>();
              if (squadObj!=null){
                if (squadObj.Damage(gunDamage, -hit.normal, 0, true)<=0 ){
                  whenEnemyKilled();
                }
              }else{
                playerBody(hit.collider.gameObject, hit.point, hit.collider.transform, hit.collider.tag);
              }
            }
          }//close range
          // The impact effect is chosen by tag: FloorGround and MudGolem share
          // "BristolFloorGround", the other listed tags pass their own name, and any other tag
          // gets no effect.
          if (hit.collider.tag=="FloorGround" || hit.collider.tag=="MudGolem"){
            ctrlScript.callVfx(hit.point, "BristolFloorGround", hit.collider.transform, 10);
          }else if (hit.collider.tag=="Metal" || hit.collider.tag=="Bose" || hit.collider.tag=="Heavy"){
            ctrlScript.callVfx(hit.point, hit.collider.tag, hit.collider.transform, 10);
          }else if (hit.collider.tag=="EnemyObj"){
            ctrlScript.callVfx(hit.point, hit.collider.tag, hit.collider.transform, 10);
          }else if (hit.collider.tag=="Metal"){
            ctrlScript.callVfx(hit.point, hit.collider.tag, hit.collider.transform, 10);
          }
      	}else{
      		lineRenderFire.SetPosition(1, gunEnd.position + (direction * weaponRange));
      		lineRenderSmoke.SetPosition(1, gunEnd.position + (direction * weaponRange));
      	}
      	// Play the particle system of the flash.
      	if (myEnemyKilled!=1 && isFromShot==1){
          if (!gunAudio.isPlaying) gunAudio.Play();
          gunFlash.SetActive(false);
          gunFlash.SetActive(true);
          lineRenderFire.enabled = true; 
          lineRenderSmoke.enabled =  true;
        }
      }else{
        // The target went inactive since the last check, so a new one is looked up.
        whenEnemyKilled();
      }
    }
	}
  /// <summary>
  /// Fires only when more than 0.25 s has passed since the last shot; for example, a shot at 10.0 s
  /// allows the next one after 10.25 s.
  /// </summary>
  private void Attack(){
    if (Time.time - _attackTime > 0.25f){
      ShotEffect(1);
    }
  }
  /// <summary>
  /// Setting the last shot 2 s ahead delays the first shot until 2.25 s after enabling.
  /// </summary>
  void OnEnable(){
    _attackTime = Time.time + 2f;
  }
	/// <summary>
	/// Without an active target, whenEnemyKilled runs every frame, so the gun keeps asking GameCtrl
	/// until something is returned.
	/// </summary>
	void Update(){
    if (targetObj!=null && targetObj.activeSelf){
      Attack();

      gunEnd.LookAt(tempGameObj.transform);
      lineRenderFire.SetPosition(0, gunEnd.position);
      lineRenderSmoke.SetPosition(0, gunEnd.position);
    }else{
      whenEnemyKilled();
    }
	}

  /// <summary>
  /// Returns the health left after the hit; at 0 or below it plays the "PillBox" effect at its
  /// position and deactivates itself.
  /// </summary>
  public float Damage(float healthValue, int option){
    myHealth-=healthValue;
    if (myHealth<=0){
      ctrlScript.callVfx(this.gameObject.transform.position, "PillBox", null , 10);
      this.gameObject.SetActive(false);
    }
    return myHealth;
  }

  /// <summary>
  /// The counter resets on the second call, so the gun is deactivated on every second call (calls
  /// 2, 4, 6 and so on).
  /// </summary>
  public void onEndOfLoop(){
    loopCount++;
    if (loopCount>1){
      loopCount = 0;
      this.gameObject.SetActive(false);
    }
  }
}//class
