/*
 * Builds a squad member's visible loadout from prefabs in Resources. setGunAndMag spawns a gun by
 * index with its magazine or magazines, and optionally armor, a helmet and a pistol; each is
 * parented to the matching anchor and placed at a zero or fixed local offset. The pistol and its
 * magazine start hidden, and setPistolGun shows or hides them afterwards, so it relies on
 * setGunAndMag having created the pistol. needMagForGun also stores the gun index in
 * gunLocalIndex, which DisplayRangeObject uses to pick its range object.
 */
using UnityEngine;

public class SquadWepon : MonoBehaviour {

	public Transform[] gunPositions;
	public Transform[] magPositions;
	public Transform[] armorPositions;
	public Transform[] helmetPositions;
	public Transform[] pistolPositions;
	public Transform[] pistolMagPositions;
	public GameObject sMCap;

	private GameObject pistol;
	private GameObject pistolMag;

	public GameObject []rangeObjects;
	public GameObject []burtonMag;
	void Start() {

	}

	/// <summary>
	/// Guns 0, 3, 4, 5, 7, 12 and 13 get no separate magazine; because 12 and 13 return false, the
	/// twelve-entry magazine name table is never indexed past 11.
	/// </summary>
	private bool needMagForGun(int gunIndex){
		gunLocalIndex = gunIndex;
		if (gunIndex == 0 
				|| gunIndex == 3 
				|| gunIndex == 4 
				|| gunIndex == 5 
				|| gunIndex == 7
				|| gunIndex == 12 
				|| gunIndex == 13)
			return false;
		else
			return true;
	}

	/// <summary>
	/// This receives the pistol slot, not the original index, so slot 0 (Luger) gets a magazine and
	/// slot 1 (Mausr) does not.
	/// </summary>
	private bool needMagForPistolGun(int gunIndex){
		if (gunIndex == 1 || gunIndex == 4) {
			return false;
		} else {
			return true;
		}
	}

	public void setGunAndMag(int gunIndex, float armorIndex, float helmetIndex, float pistolindex, float byonetIndex )
	{
		int temp = 0;
		// gunIndex also indexes the fourteen-name gun table and gunPositions, so it must fit both.
		if( gunIndex < gunPositions.Length )
		{						//		0							1							2					3						4					5
			GameObject gun = (GameObject)Instantiate(Resources.Load("Guns/GameGuns/" + new string[]{"LeeEnfieldLow","Mp18GunLow","FarqrHillLow","MauserLow","WinchesterShotGun","HowellGunLow", 	//0..5 Guns
			"HoutRossLow", 		"MosinNagantLow", 		"HellriegelLow","ChauchatLow",  	"BurtonLow",  	"BerettaLow",				"RemingtonLow",		"SpringfieldLow"					//6..13 guns
			}[gunIndex], typeof(GameObject))) as GameObject;
			gun.transform.parent = gunPositions[gunIndex];
			gun.transform.localPosition = Vector3.zero;

			if(needMagForGun(gunIndex))
			{
				// Gun 10 takes two magazines, one under each burtonMag anchor; the [0] lookups
				// always pick the first name.
				if (gunIndex == 10) {
					GameObject gunMagLeft = (GameObject)Instantiate (Resources.Load ("Guns/GameGuns/Mag/" + new string[]{ 
						"Burton_MagLeft", "none" }[0], typeof(GameObject))) as GameObject;
					gunMagLeft.transform.parent = burtonMag [0].transform;
					gunMagLeft.transform.localPosition = Vector3.zero;
					GameObject gunMagRight = (GameObject)Instantiate (Resources.Load ("Guns/GameGuns/Mag/" + new string[]{ 
						"Burton_MagRight", "none" }[0], typeof(GameObject))) as GameObject;
					gunMagRight.transform.parent = burtonMag [1].transform;
					gunMagRight.transform.localPosition = Vector3.zero;
				} else {
					GameObject gunMag = (GameObject)Instantiate (Resources.Load ("Guns/GameGuns/Mag/" + new string[]{ 
						"LeeEnfieldLowMag", "Mp18GunLowMag", "FarqrHillLowMag", "none","none","HowellGunLowMag",
						"HoutRossLowMag", "none", "HellriegelLowMag","ChauchatLowMag" ,"none"
						, "BerettaLowMag"}[gunIndex], typeof(GameObject))) as GameObject;
					gunMag.transform.parent = magPositions [gunIndex];
					gunMag.transform.localPosition = Vector3.zero;
				}
			}
		}

		// For Armor
		if( armorIndex > 0)
		{
			// armorIndex is rounded to a whole number and used 1-based, so 1 selects name 0 and
			// armorPositions[0]; all four names load the same prefab, and only the anchor differs.
			temp = System.Convert.ToInt16(armorIndex);
			GameObject armor = (GameObject)Instantiate(Resources.Load("Loadout/" + new string[]{"chest_armour","chest_armour","chest_armour","chest_armour"}[temp-1], typeof(GameObject))) as GameObject;
			armor.transform.parent = armorPositions[temp-1];
			armor.transform.localPosition = Vector3.zero;
		}

		// For Helmets
		if( helmetIndex > 0 )
		{
			// A helmet hides sMCap.
			sMCap.SetActive(false);
			temp = System.Convert.ToInt16(helmetIndex);
			GameObject helmet = (GameObject)Instantiate(Resources.Load("Loadout/" + new string[]{ "shambler Helmet", "Rifleman Helmet", "heavy helmet","Helmet"}[temp-1], typeof(GameObject))) as GameObject;
			helmet.transform.parent = helmetPositions[temp-1];
			helmet.transform.localPosition = Vector3.zero;
		}
		
		if (pistolindex > 0)
		{
			int forArrayIndex = 0;
			// Pistol index 1 maps to slot 0 and 4 to slot 1; any other positive value falls back
			// to slot 0.
			if( pistolindex == 1)
				forArrayIndex = 0;
			else if( pistolindex == 4)
				forArrayIndex =1;
			pistol = (GameObject)Instantiate(Resources.Load("Guns/GameGuns/" + new string[]{"Luger","Mausr"} 
			                                                 [forArrayIndex], typeof(GameObject))) as GameObject;
			pistol.transform.parent = pistolPositions[forArrayIndex ];
			// Pistol and magazine use fixed offsets inside their anchors instead of the zero
			// position used for guns.
			pistol.transform.localPosition = new Vector3(-0.015f,-0.071f,0.059f);
			pistol.SetActive(false);
			if (needMagForPistolGun (forArrayIndex)) {
				pistolMag = (GameObject)Instantiate (Resources.Load ("Guns/GameGuns/Mag/" + new string[]{ "LugerMag", "MausrMag" }
				[forArrayIndex], typeof(GameObject))) as GameObject;
				pistolMag.transform.parent = pistolMagPositions [forArrayIndex];
				pistolMag.transform.localPosition = new Vector3 (-0.015f, -0.064f, 0.03f);
				pistolMag.SetActive (false);
			}
		}


	}

	public void setPistolGun(bool type){
		if (type) {
			pistol.SetActive (true);
			if (pistolMag)
				pistolMag.SetActive (true);
		} else {
			// The magazine check matters because slot 1 never creates one, leaving pistolMag
			// unset.
			if (pistolMag)
				pistolMag.SetActive (false);
			pistol.SetActive (false);
		}
	}

	/// <summary>
	/// Written only by needMagForGun, so it stays 0 until a gun within gunPositions has been
	/// spawned.
	/// </summary>
	int gunLocalIndex = 0;
	
	/// <summary>
	/// Toggles the chosen range object and returns it to the caller.
	/// </summary>
	public GameObject RangeDisplayObj(int index, bool type){
		rangeObjects[index].SetActive(type);
		return rangeObjects[index];
	}
	public void DisplayRangeObject(bool type){
		Debug.LogError (" gunLocalIndex  "+ gunLocalIndex +"   "+type);
		rangeObjects[gunLocalIndex].SetActive(type);
	}
}
