/*
 * Drives the upgrade panel for one machine gun, chosen by the serialized GunType. On enable it
 * hides three ammo and three acid level objects and resets four background highlights. It then
 * reads the stored levels for that gun from detail columns 2 and 6 under "MACHINEGUNS", uses them
 * to decide which display boxes stay visible, and shows the level object at that index. The
 * selection methods swap materials on two ammo and two acid renderers, and picking one kind clears
 * the other first, so only one box at a time carries a selection material. BtnAction opens the
 * store's shared description popup through CommonController with a fixed size label.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class StoreMachineGun : MonoBehaviour
{
    /// <summary>
    /// Indexed by the stored level (0 to 2); OnEnable touches only the first three entries, so each
    /// array needs at least three.
    /// </summary>
    public GameObject[] AmmoBox;
    public GameObject[] AcidBox;
    /// <summary>
    /// Two entries each; OnEnable hides more of them as the stored level rises.
    /// </summary>
    public GameObject[] AmmoBoxDisPlay;
    public GameObject[] AcidBoxDisPlay;
    public Image[] SelectItemBg;
    public Renderer[] Amobox;
    public Material AmmoSelectionMaterial;
    public Material AmmoNormalMaterial;

    public Renderer[] Acidbox;
    public Material AcidSelectionMaterial;
    public Material AcidNormalMaterial;

    [SerializeField]
    private int GunType;

    private CommonController CommonControlObject;

    void Awake()
    {
        // Looked up once here; BtnAction reaches the store UI through this reference, so a
        // CommonController must already exist in the scene when this panel wakes.
        CommonControlObject = (CommonController)FindObjectOfType(typeof(CommonController)); ;
    }

    // Start is called before the first frame update
    void Start()
    {

    }
    public void OnEnable()
    {
        // Hides every level object before one is shown again below, so a level shown on an earlier
        // enable does not stay visible.
        for (int i = 0; i < 3; i++)
        {
            AmmoBox[i].SetActive(false);
            AcidBox[i].SetActive(false);
          
        }
      
        for (int i = 0; i < 4; i++)
        {
            SelectItemBg[i].color = Color.white;
        }

        // Level 0 keeps both display boxes, level 1 hides display 0 and keeps display 1, and level
        // 2 hides both; any other value matches no case and leaves the boxes as they were.
        switch (Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("MACHINEGUNS", GunType, 2)))
        {
            case 0:

                AmmoBoxDisPlay[0].SetActive(true);
                AmmoBoxDisPlay[1].SetActive(true);
                break;
            case 1:
                AmmoBoxDisPlay[0].SetActive(false);
                AmmoBoxDisPlay[1].SetActive(true);
                break;
            case 2:
                AmmoBoxDisPlay[0].SetActive(false);
                AmmoBoxDisPlay[1].SetActive(false);
                break;
        }

        switch (Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("MACHINEGUNS", GunType, 6)))
        {
            case 0:

                AcidBoxDisPlay[0].SetActive(true);
                AcidBoxDisPlay[1].SetActive(true);
                break;
            case 1:
                AcidBoxDisPlay[0].SetActive(false);
                AcidBoxDisPlay[1].SetActive(true);
                break;
            case 2:
                AcidBoxDisPlay[0].SetActive(false);
                AcidBoxDisPlay[1].SetActive(false);
                break;
        }
        

        // The same stored levels pick which object to show, e.g. an ammo level of 1 turns on
        // AmmoBox[1].
        AmmoBox[Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("MACHINEGUNS", GunType, 2))].SetActive(true);
        AcidBox[Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("MACHINEGUNS", GunType, 6))].SetActive(true);

       

    }
    /// <summary>
    /// Resets all four backgrounds, then marks one red, so type must be 0 to 3.
    /// </summary>
    public void ChangeBgColor(int type)
    {
        for (int i = 0; i < 4; i++)
        {
            SelectItemBg[i].color = Color.white;
        }
        SelectItemBg[type].color = Color.red;
    }
    public void ClearBgColor()
    {
        for (int i = 0; i < 4; i++)
        {
            SelectItemBg[i].color = Color.white;
        }
    }
    public void AmmoBoxSelection(int type)
    {
        // Clearing the acid boxes first means selecting an ammo box also removes any acid
        // highlight.
        AcidBoxCleraSelection();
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
    public void AcidBoxSelction(int type)
    {
        AmmoBoxCleraSelection();
        for (int i = 0; i < 2; i++)
        {
            Acidbox[i].material = AcidNormalMaterial;
        }
        Acidbox[type].material = AcidSelectionMaterial;
    }
    public void AcidBoxCleraSelection()
    {
        for (int i = 0; i < 2; i++)
        {
            Acidbox[i].material = AcidNormalMaterial;
        }
    }
    public void ClickDefaulitBox()
    {
        AmmoBoxCleraSelection();
        AcidBoxCleraSelection();
    }

    /// <summary>
    /// Type 0 does nothing; types 1 to 4 each open the popup with a different size label.
    /// </summary>
    public void BtnAction(int type)
    {
        switch (type)
        {
            case 0:

                break;
            case 1:
                CommonControlObject.StoreUiCtrl.DescriptionPopup.SetActive(true);
                CommonControlObject.StoreUiCtrl.DescriptionText.text = "100 Rnds";
                break;
            case 2:
                CommonControlObject.StoreUiCtrl.DescriptionPopup.SetActive(true);
                CommonControlObject.StoreUiCtrl.DescriptionText.text = "200 Rnds";
                break;
            case 3:
                CommonControlObject.StoreUiCtrl.DescriptionPopup.SetActive(true);
                CommonControlObject.StoreUiCtrl.DescriptionText.text = "3 Gals";
                break;
            case 4:
                CommonControlObject.StoreUiCtrl.DescriptionPopup.SetActive(true);
                CommonControlObject.StoreUiCtrl.DescriptionText.text = "5 Gals";
                break;
        }
    }
}
