/*
 * Twenty seconds after Start, or after each releaseEnergy call, restarts energyObj by turning it
 * off and on, then hides it twenty seconds later.
 */
using UnityEngine;
using System.Collections;
using TagName;

public class PortalCtrl : MonoBehaviour {

	public GameObject energyObj;
	
	private WaitForSeconds timeToProduceEnergy   = new WaitForSeconds(20.0f);
	
	IEnumerator energyProduce()
	{
		yield return timeToProduceEnergy;
		// Switching it off first means the object is re-enabled even if it was already active.
		energyObj.SetActive(false);
		energyObj.SetActive(true);
		yield return timeToProduceEnergy;
		energyObj.SetActive(false);
	}
	
	public void releaseEnergy()
	{
		StopCoroutine(energyProduce());
		StartCoroutine(energyProduce());
	}
	
	void Start () 
	{
		releaseEnergy();
	}
}
