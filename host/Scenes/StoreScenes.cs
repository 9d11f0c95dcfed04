// The store's two scenes: the hub (scene 4, StoreCameraCtrl and CameraInStore) and the
// sub-category scene (scene 7: StoreSubCategoryCtrl, StoreUICtrl, CommonController, the category
// panels, PurchaseHandler, and the data holders StoreJson and PriceListScript unless scene 0 kept
// them). The item models are named colliders under their category sets; panels and
// popups start hidden, as the scripts show them. StoreDataBase needs nothing here: it is made on
// first use and kept across scenes.
using System.Collections.Generic;
using UnityEngine;

namespace Host
{
    public static class StoreScenes
    {
        public static void BuildHub()
        {
            // The camera first: its Start publishes CameraInStore.CamScript, which StoreCameraCtrl uses.
            CameraInStore camera = SceneBuilder.Root<CameraInStore>("Main Camera", "MainCamera");
            var cam = camera.gameObject.AddComponent<Camera>();

            var go = new GameObject("StoreCameraCtrl");
            var hub = go.AddComponent<StoreCameraCtrl>();
            hub.Cam = cam;
            SceneBuilder.Fill(hub, new Dictionary<string, int> { { "StoreTutPopUP", 5 }, { "MachineGunGroup", 6 } });
            Hide(hub.surfacePopUP, hub.andriodBackuppopUp, hub.IndiactionObj, hub.machineGunCollider, hub.ImgeAnim1.gameObject);
            Hide(hub.StoreTutPopUP);
            Hide(hub.MachineGunGroup);

            SceneBuilder.Root<Finger>();
        }

        public static void BuildSubCategory()
        {
            // The camera first: its Start publishes SubCatCamScript, which StoreSubCategoryCtrl.Start reads.
            CameraInSubCatStore camera = SceneBuilder.Root<CameraInSubCatStore>("Main Camera", "MainCamera");
            var cam = camera.gameObject.AddComponent<Camera>();
            SceneBuilder.Add<CamMove>(camera.gameObject).enabled = false;

            // The data holders before the panels, whose OnEnable reads them; a copy here would give
            // way to one kept from scene 0 (their Awake), so the kept one is joined instead.
            StoreJson json = StoreJson.Instance != null ? StoreJson.Instance : SceneBuilder.Root<StoreJson>();
            if (PriceListScript.Instance == null) SceneBuilder.Root<PriceListScript>();
            var common = SceneBuilder.Root<CommonController>();

            var go = new GameObject("StoreSubCategoryCtrl");
            var sub = go.AddComponent<StoreSubCategoryCtrl>();
            sub.Cam = cam;
            sub.RifflesGunSet = Panel<StoreRifleGuns>(go, "RifflesGunSet", Rows(4, "rPriceText", "rGunCountText"));
            sub.RifleGunSet1 = Items(sub.RifflesGunSet, "RifleGunSet1", "Mauser13m", "Lee enfield");
            sub.RifleGunSet2 = Items(sub.RifflesGunSet, "RifleGunSet2", "mosin", "springfield");
            sub.MachineGunSet = Panel<StoreMachineGunCtrl>(go, "MachineGunSet", Rows(6, "mPriceText", "mGunCountText"));
            sub.MachineGunSet1 = Items(sub.MachineGunSet, "MachineGunSet1", "viker", "Lewis");
            sub.MachineGunSet2 = Items(sub.MachineGunSet, "MachineGunSet2", "Hotchkiss", "M  1909");
            sub.MachineGunSet3 = Items(sub.MachineGunSet, "MachineGunSet3", "Maxim MG08");
            sub.MachineGunSet4 = Items(sub.MachineGunSet, "MachineGunSet4", "gast");
            sub.PisolGunSet = Panel<StorePistolCtrl>(go, "PisolGunSet", Rows(4, "pistolPriceText", "pistolGunCountText"));
            sub.PistolChildGunset1 = Items(sub.PisolGunSet, "PistolChildGunset1", "COLT", "MAUSER_C96");
            sub.PistolChildGunset2 = Items(sub.PisolGunSet, "PistolChildGunset2", "LUGER_P08", "Luger_4_inch");
            sub.Sub_MachineGunSet = Panel<StoreSMGTable>(go, "Sub_MachineGunSet", Rows(3, "PriceText", "GunCount"));
            Items(sub.Sub_MachineGunSet, "SubMachineGuns", "MP18", "Hellriegel", "beretta", "proto thomson").SetActive(true);
            sub.ShotunSet = Panel<ShotGunCtrl>(go, "ShotunSet", Rows(2, "shotGunPriceText", "shotGunCountText"));
            Items(sub.ShotunSet, "ShotGuns", "Winchester_Rifle", "Remington").SetActive(true);
            sub.lightMachineGunSet = Panel<StoreLightMachineGunCtrl>(go, "lightMachineGunSet", Rows(3, "lPriceText", "lGunCountText"));
            Items(sub.lightMachineGunSet, "LightMachineGuns", "chauchat", "burton", "Maxim_MG").SetActive(true);
            sub.SemiAutomaticGunSet = Panel<SemiAutoRifilesCtrl>(go, "SemiAutomaticGunSet", Rows(4, "semiRiflePriceText", "semiRifleGunCountText"));
            sub.semiAutoGunSet1 = Items(sub.SemiAutomaticGunSet, "semiAutoGunSet1", "Howell_Automatic_Rifle", "mondragon");
            sub.semiAutoGunSet2 = Items(sub.SemiAutomaticGunSet, "semiAutoGunSet2", "HOUT_ROSS", "FarquharHill");
            sub.ArmorSet = Panel<StoreArmorCtrl>(go, "ArmorSet", Rows(1, "ArmorPriceText", "ArmorCountText"));
            Items(sub.ArmorSet, "Armours", "Armour").SetActive(true);
            sub.HelmetSet = Panel<StoreHelmetCtrl>(go, "HelmetSet", Rows(3, "helmetPriceText", "helmetCountText"));
            Items(sub.HelmetSet, "Helmets", "shambler_Helmet", "Heavy_Helmet", "Rifleman_Helmet").SetActive(true);
            sub.maskSet = Panel<StoreMaskCtrl>(go, "maskSet", Rows(2, "maskPriceText", "maskCountText"));
            Items(sub.maskSet, "Masks", "Mask", "mask_with_grill").SetActive(true);

            // One panel for grenades, bayonets, perks, cash and gold; the five sets are its children.
            sub.SquadMateItem = Panel<StoreSquadMateItemsCtrl>(go, "SquadMateItem", new Dictionary<string, int> {
                { "grenadePriceText", 3 }, { "grenadeCountText", 3 }, { "bayonetPriceText", 1 }, { "bayonetCountText", 1 },
                { "perksPriceText", 3 }, { "perksCountText", 3 }, { "cashPriceText", 6 }, { "cashCountText", 6 },
                { "goldPriceText", 6 }, { "goldCountText", 6 } });
            sub.SquadMateItem.SetActive(true);
            sub.GrenadeSet = Items(sub.SquadMateItem, "GrenadeSet", "Grenade1", "Grenade2", "TankGrenadeSet");
            sub.BayonetSet = Items(sub.SquadMateItem, "BayonetSet", "Bayonet");
            sub.PerksSet = Items(sub.SquadMateItem, "PerksSet", "Howitizer", "AirStrike", "FlareGun ");
            sub.CashSet = Items(sub.SquadMateItem, "CashSet", "Currency0", "Currency1", "Currency2", "Currency3", "Currency4", "Currency5");
            sub.GoldSet = Items(sub.SquadMateItem, "GoldSet", "CoinBag1", "CoinBag2", "CoinBag3");

            // The upgrade views: the Vickers display with its ammunition and coolant boxes, and the
            // MP18's magazine (tempParentObj), shown with the sub-machine guns.
            sub.MachineGunDisplayGroup = Items(go, "MachineGunDisplayGroup");
            sub.MachineGunDisplay = new[] { Items(sub.MachineGunDisplayGroup, "viker", "ammoboxDefault", "ammosmall Floor",
                "ammolargeFloor", "acidboxDefault", "acidboxsmallFloor", "acidboxlargeFloor"),
                Items(sub.MachineGunDisplayGroup, "MachineGunDisplay1"), Items(sub.MachineGunDisplayGroup, "MachineGunDisplay2") };
            SceneBuilder.Add<StoreMachineGun>(sub.MachineGunDisplay[0]);
            sub.tempParentObj = Items(sub.Sub_MachineGunSet, "MP18Display", "mag ", "mp18magDefault");
            sub.tempParentObj.SetActive(true);
            SceneBuilder.Add<StoreSubMachineGun>(sub.tempParentObj);
            Items(go, "Floor", "FloorCollider").SetActive(true);
            SceneBuilder.Fill(sub);
            Hide(sub.ArrowObj, sub.RightArrow, sub.LeftArrow, sub.VikerCoolantObj, sub.VikerAmmoBoxObj,
                sub.SubMachineGunDisplayGroup, sub.ImgeAnim1.gameObject);

            var ui = SceneBuilder.Root<StoreUICtrl>();
            ui.soundObj.AddComponent<AudioSource>();
            ui.GunData.AddComponent<GameData>();
            Hide(ui.GunUpgradePanel, ui.GunUpgradeBuyPanel, ui.GunEquipPanel, ui.BuyPanel, ui.GunBuyBtn, ui.DescriptionPopup,
                ui.TotutorialPanel, ui.TutGunClickBtn, ui.TutGunBuyBtn, ui.TutUpgradeBtn, ui.TutUpgradearrorw, ui.TutAmmoClickArrow,
                ui.UpgradeBuyBtn, ui.insufficientPopup, ui.itemCountPanel, ui.UpgradeBtn, ui.buyItemBuyBtn, ui.infopopup,
                ui.andriodBackuppopUp, ui.MagSelction, ui.CoolDownSelction, ui.ModifiedOptionBox, ui.AmmoBox, ui.CoolantBox);
            Hide(ui.tutorialPopUp);

            common.StoreUiCtrl = ui;
            common.SubCategoryCtrl = sub;
            common.StoreJsonCtrl = json;
            common.StoreDataBaseCtrl = StoreDataBase.Instance;

            SceneBuilder.Root<PurchaseHandler>();
            SceneBuilder.Root<Finger>();
        }

        /// <summary>The row count of a panel's text arrays: one row an item of its price list.</summary>
        static Dictionary<string, int> Rows(int count, params string[] fields)
        {
            var lengths = new Dictionary<string, int>();
            foreach (string field in fields) lengths[field] = count;
            return lengths;
        }

        /// <summary>A category set under the controller, hidden until the category shows it, holding its panel.</summary>
        static GameObject Panel<T>(GameObject parent, string name, Dictionary<string, int> lengths) where T : Component
        {
            GameObject set = Items(parent, name);
            SceneBuilder.Add<T>(set, lengths);
            return set;
        }

        /// <summary>A hidden object under the parent, with one named collider a model the scripts tap.</summary>
        static GameObject Items(GameObject parent, string name, params string[] models)
        {
            var set = new GameObject(name);
            set.transform.SetParent(parent.transform, false);
            set.SetActive(false);
            foreach (string model in models)
            {
                var item = new GameObject(model);
                item.transform.SetParent(set.transform, false);
                item.AddComponent<BoxCollider>();
            }
            return set;
        }

        static void Hide(params GameObject[] objects)
        {
            foreach (GameObject o in objects) o.SetActive(false);
        }
    }
}
