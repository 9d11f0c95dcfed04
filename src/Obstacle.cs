/*
 * Tracks the health of a destructible barrier. typeOfObj 0 starts at 250, 1 at 150, and other
 * values keep 125. setDamageWith either subtracts damage or restores the barrier. On reaching zero
 * it reports the loss to GameCtrl, deactivates the whole root and plays a break effect. A
 * collision with a "Finish"-tagged collider plays a separate effect and hides just this object.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour {
	
	public int typeOfObj;
	
	private GameCtrl  ctrlScript;
	
	private float myHealth = 125;
	
	void reSetMe()
	{
		if(typeOfObj == 1)
		{
			myHealth	=	150;
		}
		else if(typeOfObj == 0)
		{
			myHealth	=	250;
		}
	}
	void Start()
	{
		reSetMe();
		GameObject spawnCtrls = GameObject.FindWithTag("EnemyCtrl");
		ctrlScript	=	spawnCtrls.GetComponent<GameCtrl>();
	}
	void setCollider(bool value)
	{
		if(!value)
		{
			// Deactivates the whole root, so every part of the barrier disappears together; true
			// reactivates it.
			transform.root.gameObject.SetActive(false);
		}
		else
		{
			transform.root.gameObject.SetActive(true);
		}
	}
	/// <summary>
	/// Picks an effect variant from the object's name, testing Left, Center and Right in that
	/// order. For example, "WireCenter" gives "BarbWireCenterAnim" for "BarbWireAnim" and
	/// "xCenterBarbWire" for "XBarbWire". Other inputs come back unchanged.
	/// </summary>
	string checkEffectByName(string isForNormal)
	{
		string gameObjName	=	"" + gameObject.name;
		string word	=	System.String.Empty;
		if(gameObjName.Contains("Left"))
		{
			word	= "Left";
		}
		else if(gameObjName.Contains("Center"))
		{
			word	= "Center";
		}
		else if(gameObjName.Contains("Right"))
		{
			word	= "Right";
		}
				
		if(isForNormal == "BarbWireAnim")
		{
			if(word == "Left")
			{
				return "BarbWireLeftAnim";
			}
			else if(word == "Center")
			{
				return "BarbWireCenterAnim";		
			}
			else if(word == "Right")
			{
				return "BarbWireRightAnim";		
			}
			else
			{
				return "BarbWireAnim";		
			}
		}
		else
		{
			if(word == "Center")
			{
				return "xCenterBarbWire";
			}
			else
			{
				return isForNormal;		
			}
		}
	}
	/// <summary>
	/// For type 0 the name-based choice is overridden: fromOption 0 gives "XTankBlocker" and
	/// fromOption 1 gives "xBlocker".
	/// </summary>
	void showEffects(int fromOption, int lastDamage)
	{		
		string effectName = "XBarbWire";
		effectName	=	checkEffectByName(effectName);
		if(typeOfObj == 0 && fromOption == 0)
		{
			effectName = "XTankBlocker";
		}
		else if(typeOfObj == 0 && fromOption == 1)
		{
			effectName = "xBlocker";
		}
		else if(typeOfObj == 1 && lastDamage == 1)
		{
			effectName = "BarbWireAnim";
			effectName	=	checkEffectByName(effectName);
		}
		
		if (ctrlScript) 
		{
			ctrlScript.callVfx(transform.position, effectName, null, 10);
		}
	}
	public float setDamageWith(float damage, bool reduse, int lastDamage)
	{
		if(reduse)
		{
			myHealth	-=	damage;
			if(myHealth <= 0)
			{	
				if(typeOfObj == 0)
				{	
					// GameCtrl gets 1 for a type-0 barrier and 2 for any other type.
					ctrlScript.DefenceItemCountSavaed(1);
				}
				else
				{
					ctrlScript.DefenceItemCountSavaed(2);		
				}
				setCollider(false);
				if(typeOfObj == 1 && lastDamage == 1)
				{
					showEffects(0, 1);
				}
				else
				{
					showEffects(0, 0);
				}
				
			}
		}
		else
		{
			// With reduse false, damage is ignored: health is restored and the root is
			// reactivated.
			reSetMe();
			setCollider(true);
		}
		// The result can be negative, for example 20 − 25 = −5.
		return myHealth;
	}
	void OnCollisionEnter(Collision collision) {
        // Only the first contact point's collider is checked.
        ContactPoint contact = collision.contacts[0];
        if(contact.otherCollider.tag == "Finish")
        {
        	showEffects(1, 0);
        	gameObject.SetActive(false);
        }
	}
}
