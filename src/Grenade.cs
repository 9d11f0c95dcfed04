/*
 * Controls a thrown grenade in one of three modes, chosen by largerOne. OnEnable starts a fuse
 * coroutine that calls explodeWithEffect after 0.5 s in mode 1 and after 2 s in mode 0. In modes 0
 * and 2, explodeWithEffect spawns the "Larger" blast object with a set radius and asks GameCtrl
 * for a visual effect. Every mode except 2 destroys the grenade when it explodes. Modes 0 and 1
 * also spin the rigidbody and deal grenadeDamage on trigger contact, using tag-based lookups. Mode
 * 2 skips the spin, the fuse explosion, the trigger handling and self-destruction.
 */
using UnityEngine;
using System.Collections;
using TagName;

public class Grenade : MonoBehaviour {

	/// <summary>
	/// Mode switch: 0 spawns the blast and destroys itself; 1 uses a short fuse, spawns nothing and
	/// alone damages obstacles; 2 spawns the blast when explodeWithEffect is called and is never
	/// destroyed by this script.
	/// </summary>
	public int largerOne;
	public float grenadeDamage	=	25;
	public float grenadeOuterDamage	=	25;
	public float radiusValue	=	2;
	private 	GameCtrl  ctrlScript;
	
	/// <summary>
	/// Kept as fields so each fuse reuses the same wait objects.
	/// </summary>
	private WaitForSeconds explodeInTime   = new WaitForSeconds(2.0f);
	private WaitForSeconds hideLarge   = new WaitForSeconds(0.5f);

	Rigidbody rb;
	Vector3 eulerAngleVelocity;
	private bool	isTargetMyEnemyGrenade	=	false;
	private Vector3	targetMyEnemyPoss;

	/// <summary>
	/// Loads Objects/LGrenade, places it at the grenade, sets its SphereCollider radius to
	/// radiusValue and names it "Larger". The effect name depends on inAir: "GrenadeOnAir" or
	/// "GrenadeOnFloor".
	/// </summary>
	public void explodeWithEffect(bool inAir)
	{
		if(largerOne == 0 || largerOne == 2)
		{
			string effectName = System.String.Empty;
			if(inAir)
			{
				effectName = "GrenadeOnAir";
			}
			else
			{
				effectName = "GrenadeOnFloor";
			}
		
			GameObject smallObj	= Instantiate(Resources.Load("Objects/LGrenade", typeof(GameObject))) as GameObject;
			smallObj.transform.position	=	gameObject.transform.position;
			SphereCollider rend2 = smallObj.transform.GetComponent<SphereCollider>();
			rend2.radius 	=	radiusValue;
			smallObj.name	=	"Larger";
			// ctrlScript is null when no object tagged EnemyCtrl was found in Start; the effect is
			// then skipped.
			if(ctrlScript)
			{
				ctrlScript.callVfx(smallObj.transform.position, effectName, null, 10);
			}	
		}
		if(largerOne != 2)
		{	
			Destroy(gameObject);
		}	
	}
	/// <summary>
	/// Mode 1 waits 0.5 s and other modes 2 s; after the wait, mode 2 does nothing.
	/// </summary>
	IEnumerator hideEffects()
	{
		if(largerOne == 1)
		{
			yield return hideLarge;	
		}
		else
		{
			yield return explodeInTime;
		}

		if(largerOne != 2)
		{
			explodeWithEffect(false);	
		}
	}
	GameObject findPlayer(GameObject charRoot)
	{
		Transform[] ts = charRoot.GetComponentsInChildren<Transform>();
		foreach(Transform c in ts) 
		{
			if(c.gameObject.name == "Player")
				return c.gameObject;
		}
		
		return null;
	}
	EnemyEvent checkWhenStillParentCtrls(GameObject rootObj)
	{
		EnemyEvent enemeyHealthTemp = rootObj.GetComponentInChildren<EnemyEvent>();
		return enemeyHealthTemp;
	}
	/// <summary>
	/// Trigger contact is ignored entirely in mode 2.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if(largerOne != 2)
		{
				// Squad
			if(other.tag == "Squad")
			{
				// Destroy takes effect at the end of the frame, so the rest of this method still
				// runs and can read gameObject.transform.position.
				if(gameObject)
				{
					Destroy(gameObject);
				}
				SquadEvent squadHealthTemp	=	(SquadEvent)other.GetComponent(typeof(SquadEvent));
				if(squadHealthTemp != null) 
				{
					float health = squadHealthTemp.Damage(grenadeDamage,gameObject.transform.position,1,true);
					if(health <= 0.0f)
					{
						// Dead
					}	
				}
			}			// Player
			else if(other.tag  == "Player" || other.tag == "PHand")
			{
				if(gameObject)
				{
					Destroy(gameObject);
				}
				PlayerCtrl playerHealthTemp = null;
				// The player is always found through the root's "Player"-named child, even when
				// the collider's own object has a PlayerCtrl.
				GameObject playerOne = findPlayer(other.gameObject.transform.root.gameObject);
				if(playerOne != null)
				{
					playerHealthTemp = (PlayerCtrl)playerOne.GetComponent(typeof(PlayerCtrl));
				}
				if(playerHealthTemp != null)
				{
					float health = playerHealthTemp.Damage("CharEffectsHand", grenadeDamage, Vector3.zero,other.transform);
					if(health <= 0.0f)
					{
						// Dead
					}
				}
			}  // Enemy - by Hand Grenade
			else if(other.tag == "EnemyObj" || other.tag == "Heavy")
			{
				// Damae by from completed root
				EnemyEvent enemeyHealthTemp = other.transform.root.GetComponent<EnemyEvent>();
				// Lookup order: the root, then the collider's own object, then the root's
				// descendants.
				if(enemeyHealthTemp != null) 
				{
					float damage = enemeyHealthTemp.Damage(grenadeDamage, Vector3.zero, 1, other.transform.position);
					if(damage <= 0.0f)
					{
						// Dead
					}
				}
				else
				{
					// Damae by my Child
					enemeyHealthTemp = other.gameObject.GetComponent<EnemyEvent>();
					if(enemeyHealthTemp == null)
					{
						enemeyHealthTemp = checkWhenStillParentCtrls(other.transform.root.gameObject);
					}
					
					// The else branch runs when no EnemyEvent was found and also when one survived
					// the hit, so a surviving enemy with a root ZEnEvent is hit a second time.
					if(enemeyHealthTemp != null && enemeyHealthTemp.Damage(grenadeDamage, Vector3.zero, 1, other.transform.position) <= 0.0f)
					{
						// Dead
					}
					else
					{
						ZEnEvent zenemeyHealthTemp = other.transform.root.GetComponent<ZEnEvent>();
						if(zenemeyHealthTemp != null) 
						{
							float damage = zenemeyHealthTemp.Damage(grenadeDamage, Vector3.zero, 0, other.transform.position);
							if(damage <= 0.0f)
							{
									// Dead
							}
						}
					}
				}
			}
			// Check For Barbed Wire or Tank Blocker
			else if(other.tag == "TankBlocker" || other.tag == "BarbWire")
			{
				// Because mode 2 never gets here, only mode 1 damages obstacles.
				if(largerOne != 0)
				{
					Obstacle drumObstacle = other.transform.root.GetComponent<Obstacle>();
					if(drumObstacle != null)
					{
					 float	health	=	drumObstacle.setDamageWith(grenadeDamage, true, 0);
						if(health <= 0.0f)
						{
							// Dead
						}
					}
					// Smooth Move
					Collider coli = gameObject.GetComponent<Collider>();
					coli.enabled = false;
				}
			} 
				// Mud Golem Damage
			else if(other.tag == "MudGolem") {
				MudGolem mudGol	=	(MudGolem)other.transform.root.GetComponent(typeof(MudGolem));
				if(mudGol != null)
				{
					float health = mudGol.Damage(grenadeDamage, 0, other.transform.position, 10);
					if(health <= 0.0f)
					{
						// Dead
					}
				}
			} // Kill Leech Enemy
			else if(other.tag == "LeechObj") {
				if(gameObject)
				{
					Destroy(gameObject);
				}
				MudGolem mudGol	=	(MudGolem)other.transform.root.GetComponent(typeof(MudGolem));
				if(mudGol != null)
				{
					float health = mudGol.Damage(grenadeDamage, 0, other.transform.position, 10);
					if(health <= 0.0f)
					{
						// Dead
					}
				}
			}else if(other.tag == "Bose") {
				VehicleEvent vehicleHealthTemp	=	(VehicleEvent)other.transform.root.GetComponent(typeof(VehicleEvent));
				if(vehicleHealthTemp != null)
				{
					float health = vehicleHealthTemp.Damage(grenadeDamage, other.transform.position, 10);
					if(health <= 0.0f)
					{
						// Dead
					}	
				}
			}
				// Winged Horror Kill
			else if( other.GetComponent<Collider>().tag == "WingedHorror") {
				WingedHorrorController	myChar	=	other.GetComponent<Collider>().transform.root.GetComponentInChildren<WingedHorrorController>();
				if(myChar != null)
				{
					float	damageLeft	=	myChar.Damage(grenadeDamage,0,other.transform.position,10);
					if (damageLeft <= 0.0f)	// Death
						;
				}
			}
				// ElderGOd Kill
			else if( other.GetComponent<Collider>().tag == "ElderGod") {
				ElderGodController	myChar	=	other.GetComponent<Collider>().transform.root.GetComponentInChildren<ElderGodController>();
				if(myChar != null)
				{
					float	damageLeft	=	myChar.Damage(grenadeDamage,0,other.transform.position,10);
					if (damageLeft <= 0.0f)	// Death
						;
				}
			}			// Starvamire Kill
			else if( other.GetComponent<Collider>().tag == "StarVamire") {
				// In mode 0 this spawns the air-burst blast and schedules destruction; in mode 1
				// it only schedules destruction.
				explodeWithEffect(true);
				StarVampireController	myChar	=	other.GetComponent<Collider>().transform.root.GetComponentInChildren<StarVampireController>();
				if(myChar != null)
				{
					float	damageLeft	=	myChar.Damage(grenadeDamage,0,other.transform.position,10);
					if (damageLeft <= 0.0f)	// Death
						;
				}
			}
				// Rat
			else if(other.tag == "Rat") {
				RatEvents ratEventTemp	=	(RatEvents)other.transform.root.GetComponent(typeof(RatEvents));
				if(ratEventTemp != null)
				{
					float health =	ratEventTemp.Damage(grenadeDamage, 1, Vector3.zero,1000);
					if(health <= 0.0f)
					{
						// Dead
					}
				}	
			}
		}
	}

	/// <summary>
	/// OnEnable runs before Start, so the fuse starts on every enable, before ctrlScript and rb are
	/// assigned.
	/// </summary>
	void OnEnable()
	{
		StopCoroutine(hideEffects());
		StartCoroutine(hideEffects());
	}

	/// <summary>
	/// In FixedUpdate, Time.deltaTime returns the fixed step: 180°/s × 0.02 s = 3.6° of rotation
	/// per step.
	/// </summary>
	void FixedUpdate()
	{
		// Mirrors Start, where rb is fetched only when the mode is not 2.
		if(largerOne != 2)
		{
			Quaternion deltaRotation = Quaternion.Euler(eulerAngleVelocity * Time.deltaTime);
			rb.MoveRotation(rb.rotation * deltaRotation);
		}
	}

	void Start () {
		GameObject spawnCtrls = GameObject.FindWithTag("EnemyCtrl");
		if(spawnCtrls != null)
		{	
			ctrlScript	=	spawnCtrls.GetComponent<GameCtrl>();
		}
		if(largerOne != 2)
		{
			rb = GetComponent<Rigidbody>();
		}
		
		// Each axis gets a random spin between 10 and 360 degrees per second.
		eulerAngleVelocity = new Vector3(Random.Range(10f, 360f), Random.Range(10f, 360f), Random.Range(10f, 360f));
	}

	public void targetMyEnemyGrenade(Vector3 poss)
	{
		targetMyEnemyPoss	=	poss;
	}
}
