/*
 * Drives an artillery shell. startHowitzer places it, picks an aim point below and in front of the
 * target and activates it. Update then turns it toward the live target transform and moves it
 * toward the fixed aim point at 40 units per second. Touching anything not tagged SquadLine or Fog
 * spawns Objects/HowitzerC plus a "HowitzerEffect" visual and destroys the shell. Otherwise
 * removeObj removes it 3 seconds after Start.
 */
using UnityEngine;
using System.Collections;
using TagName;

public class HowitzerObj : MonoBehaviour {

	private float movementSpeed	=	40;
	private Vector3	targetLoc;
	private Transform	targetTrans;
	private GameCtrl  ctrlScript;
	private WaitForSeconds tenSec   = new WaitForSeconds(3.0f);
	
	IEnumerator removeObj()
	{
		yield return tenSec;
		gameObject.SetActive(false);
		Destroy(gameObject);
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.tag != "SquadLine" && other.tag != "Fog")
		{
			gameObject.SetActive(false);
			string effectName = "HowitzerEffect";
			GameObject smallObj	= Instantiate(Resources.Load("Objects/HowitzerC", typeof(GameObject))) as GameObject;
			smallObj.transform.position	=	gameObject.transform.position;
			smallObj.name	=	"Larger";
			if(ctrlScript)
			{
				ctrlScript.callVfx(smallObj.transform.position, effectName, null, 10);
			}	
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Aims 5 units below the target on level 6 or in the Special_FrenchTown scene, otherwise 0.5
	/// below, always 2 units short on z. Example: a target at (0,1,10) on level 3 gives (0,0.5,8).
	/// </summary>
	public void startHowitzer(Vector3 pointToBegin, Transform targetPoint, int currentLvl)
	{
		targetTrans	=	targetPoint;
		gameObject.transform.position	=	pointToBegin;
		if(Application.loadedLevelName != "Special_FrenchTown")
		{
			if(currentLvl == 6)
			{
				targetLoc		=	new Vector3(targetTrans.position.x, targetTrans.position.y-5, targetTrans.position.z - 2);
			}
			else
			{
				targetLoc		=	new Vector3(targetTrans.position.x, targetTrans.position.y-0.5f, targetTrans.position.z - 2);
			}
		}
		else
		{
			targetLoc		=	new Vector3(targetTrans.position.x, targetTrans.position.y-5, targetTrans.position.z - 2);
		}
		gameObject.SetActive(true);
	}

	void Update()
	{
		if(gameObject.activeSelf)
		{
			// Facing follows the moving transform, but the destination stays the point computed in
			// startHowitzer.
			gameObject.transform.LookAt(targetTrans);
			gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, targetLoc,Time.deltaTime*movementSpeed);
		}
	}
	void Start () 
	{
		GameObject spawnCtrls = GameObject.FindWithTag("EnemyCtrl");
		// Start expects an object tagged EnemyCtrl to exist; it has no null check.
		ctrlScript	=	spawnCtrls.GetComponent<GameCtrl>();
		StartCoroutine(removeObj());
	}
}
