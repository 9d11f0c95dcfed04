/*
 * Serves as a list entry for one gun and routes its clicks to the LoadOutCtrl set through
 * CallFromLoadout, which must be called before any click.
 */
using UnityEngine;
using UnityEngine.UI;

public class GunListPrefab : MonoBehaviour
{

    public Image gunImage;
    public Text gunName, gunCount;
    public GameObject selectedImg, equipedObj, buyBtn;

    [HideInInspector]
    public int gunType, gunNo, originalGunNo;

    private LoadOutCtrl loadOutScript;

    void Start()
    {

    }

    public void CallFromLoadout(LoadOutCtrl scriipt)
    {
        loadOutScript = scriipt;
    }

    public void BtnClick(int type)
    {
        // Type 0 saves StoreType 2 and this gun's type to PlayerPrefs, then hands off to loadout
        // button 7 and home UI action 31.
        if (type == 0)
        {
            PlayerPrefs.SetInt("StoreType", 2);
            PlayerPrefs.SetInt("GunType", gunType);
            
            loadOutScript.BtnClick(7);
            loadOutScript.homeUICtrl.buttonAction(31);
        }
        else
        {
            selectedImg.SetActive(true);
            // An entry with gunNo 100 is never passed on for selection, nor is one that is
            // equipped or still shows its buy button.
            if (!equipedObj.activeSelf && !buyBtn.activeSelf && gunNo != 100)
            {
                loadOutScript.CallFromGunList(gunNo, this.gameObject, gunType, originalGunNo);
            }

            loadOutScript.soundPlayFn(0);
        }

    }
}
