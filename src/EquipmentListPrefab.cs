/*
 * Serves as a list entry for one equipment item and routes its clicks to the LoadOutCtrl given
 * through CallFromLoadout, which must be called before any click.
 */
using UnityEngine;
using UnityEngine.UI;

public class EquipmentListPrefab : MonoBehaviour {

    public Image equipImage;
    public Text equipName, equipCount;
    public GameObject selectedImg, equipedObj, buyBtn;

    [HideInInspector]
    public int equipType, equipNo;

    private LoadOutCtrl loadOutScript;

    void Start () {
		
	}

    public void CallFromLoadout(LoadOutCtrl scriipt)
    {
        loadOutScript = scriipt;
    }

	public void BtnClick(int type)
    {
        // Type 0 opens the store: StoreType 2 and this item's equipType are saved first, then the
        // loadout and home UI handlers run.
        if(type == 0)
        {
            PlayerPrefs.SetInt("StoreType", 2);
            PlayerPrefs.SetInt("GunType", equipType);
            loadOutScript.BtnClick(7);
            loadOutScript.homeUICtrl.buttonAction(31);
        }
        else
        {
            selectedImg.SetActive(true);
            // Only an item that is neither equipped nor showing its buy button is passed on for
            // selection, but the click sound plays either way.
            if (!equipedObj.activeSelf && !buyBtn.activeSelf)
            {
                loadOutScript.CallFromEquipmentList(equipNo, this.gameObject, equipType);
            }
            loadOutScript.soundPlayFn(0);
        }
		
	}
}
