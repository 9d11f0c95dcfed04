/*
 * Turns trigger and collision contacts into colliderPosition events carrying an option code, a
 * message and a value. InitColliderPosition must run first: it sets gameStatus to 1, without which
 * only grenade triggers are reported. Option 1 is squad contact for enemy type 7. Option 2 is an
 * enemy reaching the tunnel, which also sets gameStatus to 0 so that later non-grenade triggers
 * are ignored. Options 3 and 4 mark the start and end of barbed-wire contact for non-zero
 * character types, and option 0 is a grenade.
 */
using UnityEngine;
using System.Collections;

public class ColliderAndPosition : MonoBehaviour {

    public delegate void ColliderPosition(Collider colliderObj, int option, string message,int value);
    public event ColliderPosition colliderPosition;
    private int typeOfChar;
    private int enemyType;

    private int MoveStatus;
    private int gameStatus;
    private int isClimbingUp;

    bool isBarbWire;

    WaitForSeconds reActivateCollider = new WaitForSeconds(3f);
    void checkForChar(Collider other, int option, string message,int value)
    {
        if(colliderPosition != null)
        {
            colliderPosition(other, option, message, value);
        }       
    }
    
    /// <summary>
    /// Disables the collider for three seconds and then enables it again; every call shares the
    /// same wait object.
    /// </summary>
    IEnumerator activateCollider(Collider tankBlocker)
    {
        tankBlocker.enabled = false;
        yield return reActivateCollider;
        tankBlocker.enabled = true;
    }

    void climbingUp(Collider other, string nameOfAnim)
    {
    }

    void OnTriggerEnter(Collider other)
    {
    	if(gameStatus == 1 && other.tag == "Squad" && enemyType == 7)
        {
            MoveStatus = 1;
            checkForChar(other,1,"MoveStatus",MoveStatus);
        }
    	else if(gameStatus == 1 && other.tag == "Tunnel" && enemyType != 7)
        {
            gameStatus = 0;
            checkForChar(other,2, "Enemy Reached Tunnel=>" + enemyType,0);
        }
        else if (gameStatus == 1 && other.tag == "TankBlocker")
		{
			climbingUp(other, "TankBlocker");
		}
		else if(gameStatus == 1 && other.tag == "BarbWire"){
            if (enemyType == 2)
            {
                climbingUp(other, "BarbWire");
            }
            else { 
            }
		}
        else if (other.tag == "Grenade")
        {
            //grenade go explode
            checkForChar(other, 0, string.Empty, 0);
        }
    }    

    void OnCollisionExit(Collision collision) // either of enemy or squad works
    {
        if (typeOfChar != 0 && collision.transform.gameObject.tag == "BarbWire")
        {
            MoveStatus = 0;
            checkForChar(null, 4, "MoveStatus", MoveStatus); //bound platform is in activate from squad
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if (typeOfChar != 0)
        {
            // Only the first contact point's collider is examined.
            ContactPoint contact = collision.contacts[0];
            if (contact.otherCollider.tag == "BarbWire")
            {
                MoveStatus = 1;
                checkForChar(null, 3, "MoveStatus", MoveStatus);
            }            
        }
    }

    public void InitColliderPosition(int charType,int enType)
    {
        typeOfChar = charType;
        enemyType = enType;
        gameStatus = 1;
        isBarbWire = false;
    } 
}
