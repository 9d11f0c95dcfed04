/*
 * Drives a missile. startMissile or startMissileFromTank places it, picks a randomized aim point
 * near the target and activates it. Update faces the target, raises the speed from 10 by one per
 * frame up to 20, and moves toward the aim point. Any trigger not in the ignore list spawns
 * Objects/LGrenadeTank with a "GrenadeOnFloor" effect and destroys the missile. Otherwise it is
 * removed 3 seconds after Start.
 */
using UnityEngine;
using System.Collections;
using TagName;

public class Missile : MonoBehaviour {

	private float movementSpeed	=	10;
	public Vector3	startPoint;
	public Vector3	targetLocation;
	
	private Transform	targetTrans;
	private GameCtrl  ctrlScript;
	private WaitForSeconds tenSec   = new WaitForSeconds(3.0f);
	
	IEnumerator removeObj()
	{
		yield return tenSec;
		gameObject.SetActive(false);
		Destroy(gameObject);
	}

	public void startMissile(Vector3 pointToBegin, Transform targetPoint)
	{
		targetTrans	=	targetPoint;
		gameObject.transform.position	=	pointToBegin;
		// The height is an absolute world y between 0.9 and 1.5, not relative to the target; z
		// lands 0.5 to 2 units short.
		targetLocation		=	new Vector3(targetTrans.position.x, Random.Range(0.9f, 1.5f), targetTrans.position.z - Random.Range(0.5f, 2));
		gameObject.SetActive(true);	
	}
	public void startMissileFromTank(Vector3 pointToBegin, Transform targetPoint, float dist)
	{
		targetTrans	=	targetPoint;
		gameObject.transform.position	=	pointToBegin;
		// Close shots under 15 units aim like startMissile. Longer shots scatter x by ±2, y from
		// −1 to 3, and land 5 to 10 units short in z.
		if(dist < 15)
		{
			targetLocation		=	new Vector3(targetTrans.position.x, Random.Range(0.9f, 1.5f), targetTrans.position.z - Random.Range(0.5f, 2));
		}
		else
		{
			targetLocation		=	new Vector3(targetTrans.position.x + Random.Range(-2f, 2f), Random.Range(-1f, 3f), targetTrans.position.z - Random.Range(5f, 10f));
		}
		
		gameObject.SetActive(true);	
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.tag != "SquadLine" && other.tag != "Fog" && other.tag != "cqc" && other.tag != "BayonetCQCStart")
		{
			gameObject.SetActive(false);
			string effectName = System.String.Empty;
			// inAir is fixed to false here, so "GrenadeOnFloor" is the effect chosen.
			bool inAir = false;
			if(inAir)
			{
				effectName = "GrenadeOnAir";
			}
			else
			{
				effectName = "GrenadeOnFloor";
			}
			
			GameObject smallObj	= Instantiate(Resources.Load("Objects/LGrenadeTank", typeof(GameObject))) as GameObject;
			smallObj.transform.position	=	gameObject.transform.position;
			smallObj.name	=	"Larger";
			if(ctrlScript)
			{
				ctrlScript.callVfx(smallObj.transform.position, effectName, null, 10);
			}	
			Destroy(gameObject);
		}
	}
	
	void Update()
	{
		if(gameObject.activeSelf)
		{
			gameObject.transform.LookAt(targetTrans);
			// The speed rises per frame, not per second, so it reaches 20 after ten frames
			// whatever the frame rate.
			if(movementSpeed<20)
			{
				movementSpeed++;
			}
			
			gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, targetLocation,Time.deltaTime*movementSpeed);
		}
	}
	void Start () 
	{
		GameObject spawnCtrls = GameObject.FindWithTag("EnemyCtrl");
		ctrlScript	=	spawnCtrls.GetComponent<GameCtrl>();
		StartCoroutine(removeObj());
	}
}
