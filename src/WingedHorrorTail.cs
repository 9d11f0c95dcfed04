/*
 * Applies damage when this trigger touches a squad member or a player's body or hand. Type 0 deals
 * 1000 tail damage on every contact, and any other Type deals 50 acid damage.
 */
using UnityEngine;

public class WingedHorrorTail : MonoBehaviour
{
	public int Type;
	private bool isHit;
    private float tailDamage = 1000.0f;
    private float acidDamage = 50.0f;
	// Use this for initialization
	void Start () {
	
	}
	
    /// <summary>
    /// Searches the root and all its descendants for the first object named Player, returning null
    /// when none exists.
    /// </summary>
    private GameObject findPlayer(GameObject charRoot){
        Transform[] myTransforms = charRoot.GetComponentsInChildren<Transform>();
        foreach (Transform tr in myTransforms)
        {
            if(tr.gameObject.name == "Player"){
                return tr.gameObject;
            }
        }
        return null;
    }
    private EnemyEvent checkWhenStillParentCtrls(GameObject rootObj){
        EnemyEvent enemyEvent = rootObj.GetComponentInChildren<EnemyEvent>();
        return enemyEvent;
    }
	void OnTriggerEnter(Collider other){
        if (other.tag == (string)"Squad"){
            SquadEvent squadEvent = other.GetComponent<SquadEvent>();
            if (squadEvent != null)
            { 
                if (Type == 0){
                    
                    if (squadEvent.Damage(tailDamage, this.gameObject.transform.position, 200, true) <= 0)
                    {
                    }
                }
                else
                {
					// isHit is set on the first squad hit and is not cleared here, so the acid
					// attack lands on a squad member only once per component; players get no such
					// guard.
					if (!isHit)
					{
						isHit = true;
						squadEvent.WingedHorrorAcidAttack();
						if (squadEvent.Damage(acidDamage, this.gameObject.transform.position, 0, true) <= 0)
                   		 {
                   		 }
					}                   
                }
            }
        } else if(other.tag == "Player" || other.tag == "PHand"){
            PlayerCtrl pCtrl = null;
            // The hit collider may sit anywhere under the character, so the search starts from its
            // root rather than from the collider itself.
            GameObject rootObj = findPlayer(other.gameObject.transform.root.gameObject);
            if(rootObj != null){
                pCtrl = rootObj.GetComponent<PlayerCtrl>();
            }
            if (pCtrl != null)
            {
                if (Type == 0)
                {
                    if (pCtrl.Damage("CharEffectsHand", tailDamage, Vector3.zero, other.transform) <= 0) //Melee damage By Enemy
                    {

                    }
                }
                else
                {
                        if (pCtrl.Damage("CharEffectsHand", acidDamage, Vector3.zero, other.transform) <= 0) //Melee damage By Enemy
                        {
 
                        }
                }
            }
        }
	}
}
