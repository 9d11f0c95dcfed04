/*
 * Drives a store panel for one sub-machine gun, chosen by GunNo. Each time the panel is enabled it
 * reads the gun's stored ammo value from StoreDataBase and shows the matching ammo box. The other
 * public methods highlight item backgrounds or ammo box materials, or fill the shared description
 * popup reached through the CommonController found in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreSubMachineGun : MonoBehaviour {

    public GameObject[] AmmoBox;
    public GameObject[] AmmoBoxDisPlay;
    public Image[] SelectItemBg;

    public Renderer[] Amobox;
    public Material AmmoSelectionMaterial;
    public Material AmmoNormalMaterial;
    [SerializeField]
    private int GunNo;

    CommonController CommonControlObject;
	// Use this for initialization
	void Awake () {
        // Looked up once here; BtnAction dereferences it, so a scene without a CommonController
        // fails there.
        CommonControlObject = (CommonController)FindObjectOfType(typeof(CommonController));
	}

    void Start()
    {

    }

    public void OnEnable()
    {
        for (int i = 0; i < 3; i++)
        {
            AmmoBox[i].SetActive(false);
        }

        for (int i = 0; i < 2; i++)
        {
            SelectItemBg[i].color = Color.white;
        }

        // The stored value picks the case: 0 shows AmmoBoxDisPlay[0], 1 or 2 hide it, and any
        // other value leaves it as it was.
        switch (System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("SUB_MACHINEGUNS", GunNo, 2)))
        {
            case 0:
                AmmoBoxDisPlay[0].SetActive(true);
                break;
            case 1:
                AmmoBoxDisPlay[0].SetActive(false);
                break;
            case 2:
                AmmoBoxDisPlay[0].SetActive(false);
                break;
        }

        // The same value indexes AmmoBox, e.g. a stored 1 activates AmmoBox[1] after the first
        // loop hid all three.
        AmmoBox[System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("SUB_MACHINEGUNS", GunNo, 2))].SetActive(true);
    }
    public void ChangeBgColor(int type)
    {
        // type must be 0 or 1, the only two backgrounds reset here.
        for (int i = 0; i < 2; i++) {
            SelectItemBg[i].color = Color.white;
        }
        SelectItemBg[type].color = Color.red;
    }

    public void ClearBgColor()
    {
        for (int i = 0; i < 2; i++)
        {
            SelectItemBg[i].color = Color.white;
        }
    }


    public void AmmoBoxSelection(int type)
    {
        for (int i = 0; i < 2; i++)
        {
            Amobox[i].material = AmmoNormalMaterial;
        }
        Amobox[type].material = AmmoSelectionMaterial;
    }
    public void AmmoBoxCleraSelection()
    {
        for (int i = 0; i < 2; i++)
        {
            Amobox[i].material = AmmoNormalMaterial;
        }

    }

    /// <summary>
    /// type is ignored; this only clears the ammo box highlight.
    /// </summary>
    public void AcidBoxSelction(int type)
    {
        AmmoBoxCleraSelection();
    }

    public void ClickDefaulitBox()
    {
        AmmoBoxCleraSelection();
    }

    public void BtnAction(int type)
    {
        // Values other than 1 or 2 leave the popup untouched.
        switch (type)
        {
            case 1:
                CommonControlObject.StoreUiCtrl.DescriptionPopup.SetActive(true);
                CommonControlObject.StoreUiCtrl.DescriptionText.text = "100 Rnds";
                break;
            case 2:
                CommonControlObject.StoreUiCtrl.DescriptionPopup.SetActive(true);
                CommonControlObject.StoreUiCtrl.DescriptionText.text = "200 Rnds";
                break;
        }
    }
}
