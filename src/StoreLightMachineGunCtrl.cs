using UnityEngine;
using UnityEngine.UI;

public class StoreLightMachineGunCtrl : MonoBehaviour
{
	public Text[] lPriceText;            // price text display of light machine guns
	public Text[] lGunCountText;      // owned count of each light machine gun


	private CommonController CommonControlObject;     // instace of commoncontroller

	private bool IsValueUpdated;       // commondetails updated check

	void Awake()
	{
		// Looked up once in Awake; BtnClick assumes a CommonController exists in the scene.
		CommonControlObject = (CommonController)FindObjectOfType(typeof(CommonController));
	}

	public void OnEnable()
	{
		PriceListScript.Instance.ProcessLightMachineGunPriceList();

	}

	void Update()
	{
		if (!IsValueUpdated)
		{
			// IsValueUpdated is set before the refresh, so displays fill once per component
			// lifetime, the first frame store data is ready; later changes need an explicit
			// MDetailsUpdated call.
			if (StoreJson.Instance.IsFetchCompleted)
			{
				IsValueUpdated = true;

				MDetailsUpdated();
			}
		}
	}

	//==========================================================================buy box pop up===============


	public void  BtnClick(int type)      // type gun type
	{
		CommonControlObject.StoreUiCtrl.SelectGunNo = type;
		CommonControlObject.StoreUiCtrl.SelectGunNo = type;
		// WeaponType 0 prices the gun in SovereignsCount and passes currency 0; any other value
		// uses WarbondsCount with currency 1, matching how MDetailsUpdated picks the shown price.
		if (PriceListScript.Instance.LightMachineGunGun[type].WeaponType == 0)
		{
			CommonControlObject.StoreUiCtrl.BuyPanelFn(0, (int)PriceListScript.Instance.LightMachineGunGun[type].SovereignsCount, 0, 0);
		}
		else
		{
			CommonControlObject.StoreUiCtrl.BuyPanelFn(0, (int)PriceListScript.Instance.LightMachineGunGun[type].WarbondsCount, 0, 1);
		}
	}
	//===============================================================================
	// Details updation after purchase ..............

	public void MDetailsUpdated()
	{

		// Loops over lPriceText, so lGunCountText and LightMachineGunGun must hold at least as
		// many entries.
		for (int i = 0; i < lPriceText.Length; i++)
		{
			lGunCountText[i].text = StoreDataBase.Instance.getUserDetilas("Light_MACHINEGUNS", i, 0).ToString(); // gun count text updated

			// price text updation for light machine guns
			if (PriceListScript.Instance.LightMachineGunGun[i].WeaponType == 0)
			{
				lPriceText[i].text = PriceListScript.Instance.LightMachineGunGun[i].SovereignsCount.ToString();
			}
			else
			{
				lPriceText[i].text = PriceListScript.Instance.LightMachineGunGun[i].WarbondsCount.ToString();
			}

		}

	}
}
