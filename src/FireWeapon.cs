/*
 * Deals continuous damage to whatever stays inside this object's trigger collider. OnTriggerStay
 * filters colliders by tag, and giveDamage then sends each tag to its own health component: on the
 * hit collider, on its root, or on the first match among the root's descendants. Every call deals
 * the fixed damageValue, once per physics step for as long as the overlap lasts. Player hits count
 * only when weponIndex is 0; they go through playerBody, which can fall back to the root's child
 * named "Player". The values returned by Damage are read but lead to no further action here.
 */
using UnityEngine;
using TagName;

public class FireWeapon : MonoBehaviour
{
	/// <summary>
	/// Only the value 0 lets the Player and PHand branch of giveDamage run; any other value leaves
	/// players unharmed.
	/// </summary>
	public int weponIndex;
	/// <summary>
	/// Applied on every OnTriggerStay call, so damage grows with overlap time: at a 0.02 s fixed
	/// timestep this is 0.1 × 50 = 5 per second.
	/// </summary>
	private float damageValue = 0.1f;

	void Start()
	{

	}
	/// <summary>
	/// Walks every Transform under charRoot, the root included, in hierarchy order and returns the
	/// first one whose object is named "Player", or null if there is none.
	/// </summary>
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
	/// <summary>
	/// Uses the PlayerCtrl on the hit object if it has one. Otherwise, and only for the "PHand"
	/// tag, it looks for the "Player"-named object under the root. A "Player" tag with no
	/// PlayerCtrl on the hit object deals nothing.
	/// </summary>
	void playerBody(GameObject obj, Vector3 point, Transform hitTransform, string tagName)
	{
		PlayerCtrl playerHealthTemp = obj.GetComponent<PlayerCtrl>();
		if(playerHealthTemp != null)
		{
			// The string "byFire" is passed to PlayerCtrl as the kind of hit.
			float health = playerHealthTemp.Damage("byFire", damageValue, point, hitTransform);
			if(health <= 0.0f)
			{
				// Dead
			}
		}
		else if(tagName == "PHand")
		{
			GameObject playerOne = findPlayer(obj.transform.root.gameObject);
			if(playerOne != null)
			{
				playerHealthTemp = playerOne.GetComponent<PlayerCtrl>();
			}
				
			if(playerHealthTemp != null)
			{
				float health = playerHealthTemp.Damage("byFire", damageValue, point, hitTransform);
				if(health <= 0.0f)
				{
					// Dead
				}
			}	
		}
	}
	/// <summary>
	/// GetComponentInChildren checks rootObj itself first, then its descendants, and returns the
	/// first match or null.
	/// </summary>
	EnemyEvent checkWhenStillParentCtrls(GameObject rootObj)
	{
		EnemyEvent enemeyHealthTemp = rootObj.GetComponentInChildren<EnemyEvent>();
		return enemeyHealthTemp;
	}
	ZEnEvent checkWhenStillParentCtrlsZn(GameObject rootObj)
	{
		ZEnEvent enemeyHealthTemp = rootObj.GetComponentInChildren<ZEnEvent>();
		return enemeyHealthTemp;
	}

	/// <summary>
	/// Tag decides the target type; the branches are exclusive, so a collider gets at most one
	/// branch. Most enemy lookups start at transform.root, so hitting any child collider damages
	/// the whole character.
	/// </summary>
	void giveDamage(Collider firedObj)
	{
			// Damage Enemy Body's
		if(firedObj.tag == "EHead" || firedObj.tag == "EnemyObj" || firedObj.tag == "Heavy")
		{
			// The root is tried first, because the enemy controller usually sits there.
			EnemyEvent enemeyHealthTemp = firedObj.transform.root.GetComponent<EnemyEvent>();
			if(enemeyHealthTemp != null)
			{
				float health = enemeyHealthTemp.Damage(damageValue, Vector3.zero, 1000, Vector3.zero);
				if(health <= 0.0f)
				{
					// Dead
				}
			}
				
			if(enemeyHealthTemp == null)
			{
				if(enemeyHealthTemp == null)
				{
					// Fallback when the root has no EnemyEvent: search the root's descendants
					// instead.
					enemeyHealthTemp = checkWhenStillParentCtrls(firedObj.transform.root.gameObject);
				}
				
				if(enemeyHealthTemp != null)
				{
					float health = enemeyHealthTemp.Damage(damageValue, Vector3.zero, 1000, Vector3.zero);
					if(health <= 0.0f)
					{
						// Dead
					}
				}
			}

			// ZEnEvent is checked whatever happened with EnemyEvent, so a hierarchy that carries
			// both takes damage twice from one call.
			ZEnEvent zenemeyHealthTemp = firedObj.transform.root.GetComponent<ZEnEvent>();
			if(zenemeyHealthTemp == null)
			{
				zenemeyHealthTemp = checkWhenStillParentCtrlsZn(firedObj.transform.root.gameObject);
			}
				
			if(zenemeyHealthTemp != null)
			{
				float health = zenemeyHealthTemp.Damage(damageValue, Vector3.zero, 1000, Vector3.zero);
				if(health <= 0.0f)
				{
					// Dead
				}
			}


		}
			// Shield Damage
		else if(firedObj.tag == "Metal")
		{
			// Shield is looked up on the hit collider itself, not on its root.
			Shield shieldObj	=	(Shield)firedObj.GetComponent(typeof(Shield));
			if(shieldObj != null)
			{
				shieldObj.setHitWithDamage(damageValue, true);
			}
		}
			// Vehicle Point Damage
		else if(firedObj.tag == "Bose")
		{
			// The vehicle receives this weapon's own position as the hit point.
			VehicleEvent vehicleHealthTemp	=	(VehicleEvent)firedObj.transform.root.GetComponent(typeof(VehicleEvent));
			if(vehicleHealthTemp != null)
			{
				float health = vehicleHealthTemp.Damage(damageValue, transform.position, 1000);
				if(health <= 0.0f)
				{
						// Dead
				}	
			}
		}
			// Damage Player Body's
		else if((firedObj.tag == "Player" || firedObj.tag == "PHand") && weponIndex == 0)
		{
			// Concatenating with "" just yields the tag as a string for playerBody's PHand test.
			playerBody(firedObj.gameObject, Vector3.zero, firedObj.transform, "" + firedObj.tag);
		}
			// Damage Squad Body's
		else if(firedObj.tag == "Squad")
		{
			// The squad component is read from the collider's own object.
			SquadEvent squadHealthTemp	=	(SquadEvent)firedObj.GetComponent(typeof(SquadEvent));
			if(squadHealthTemp != null)
			{
				float health = squadHealthTemp.Damage(damageValue,Vector3.zero,3,true);
				if(health <= 0.0f)
				{
						// Dead
				}	
			}
		}
			// Check For Rats
		else if(firedObj.tag == "Rat")
		{
			RatEvents ratEventTemp	=	(RatEvents)firedObj.GetComponent(typeof(RatEvents));
			if(ratEventTemp != null)
			{
				// Rats take the fixed arguments 1 and 10 rather than damageValue.
				float health =	ratEventTemp.Damage(1, 10, Vector3.zero,1000);
				if(health <= 0.0f)
				{
						// Dead
				}
			}
		}
			// Extera Enemies Jagged 
		else if(firedObj.tag == "StarVamire")
		{
			// With &&, the second Damage call inside the condition only runs when the first call
			// already left damageLeft at or below zero.
			StarVampireController	myScript	=	firedObj.transform.root.GetComponentInChildren<StarVampireController>();
			if(myScript != null)
			{
				float	damageLeft	=	myScript.Damage(damageValue,1,Vector3.zero,1000);
				if (damageLeft <= 0.0f && (myScript.Damage(damageValue,1,Vector3.zero,1000) >= (-damageValue)))	// Death
					;
			}
		}
		else if(firedObj.tag == "ElderGod")
		{
			ElderGodController	myScript	=	firedObj.transform.root.GetComponentInChildren<ElderGodController>();
			if(myScript != null)
			{
				float	damageLeft	=	myScript.Damage(damageValue,1,Vector3.zero,1000);
				if (damageLeft <= 0.0f && (myScript.Damage(damageValue,1,Vector3.zero,1000) >= (-damageValue)))	// Death
					;
			}
		}
		else if(firedObj.tag == "WingedHorror")
		{
			WingedHorrorController	myScript	=	firedObj.transform.root.GetComponentInChildren<WingedHorrorController>();
			if(myScript != null)
			{
				float	damageLeft	=	myScript.Damage(damageValue,1,Vector3.zero,1000);
				if (damageLeft <= 0.0f && (myScript.Damage(damageValue,1,Vector3.zero,1000) >= (-damageValue)))	// Death
					;
			}
		}
		else if(firedObj.tag == "LeechObj")
		{
			MudGolem	myScript	=	firedObj.transform.root.GetComponentInChildren<MudGolem>();
			if(myScript != null)
			{
				float	damageLeft	=	myScript.Damage(damageValue,1,Vector3.zero,1000);
				if (damageLeft <= 0.0f && (myScript.Damage(damageValue,1,Vector3.zero,1000) >= (-damageValue)))	// Death
					;
			}
		}
		else if(firedObj.tag == "MudGolem")
		{
			// Unlike LeechObj, which searches the root's descendants, this branch reads MudGolem
			// only from the root itself.
			MudGolem	myScript	=	firedObj.transform.root.GetComponent<MudGolem>();
			if(myScript != null)
			{
				float	damageLeft	=	myScript.Damage(damageValue,1,Vector3.zero,1000);;
				if (damageLeft <= 0.0f)	// Death
					;
			}
		}
	}
	/// <summary>
	/// Unity calls this every physics step for each collider that stays in the trigger.
	/// </summary>
	void OnTriggerStay(Collider other)
	{
		// Only these seven tags are forwarded; any other tag is ignored.
		if(other.tag == "EnemyObj" || other.tag == "Player"  || other.tag == "PHand" || other.tag == "Bose" || other.tag == "Squad" || other.tag == "Heavy" || other.tag == "Rat")
		{
			giveDamage(other);
		}
	}
}
