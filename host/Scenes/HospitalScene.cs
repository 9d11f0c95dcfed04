// The Hospital scene (14): HospitalCtrl with its camera (CameraInHospital, the main camera that
// HospitalCtrl's click raycasts from), the eight beds the patients are placed on (the patient
// prefab is in Prefabs.Home.cs), the GameData holder and the player's Finger (a patient is opened
// by a touch).
using System.Collections.Generic;
using UnityEngine;

namespace Host
{
    public static partial class HospitalScene
    {
        const int Beds = 8;

        public static void Build()
        {
            SceneBuilder.Root<StoreJson>();
            var data = SceneBuilder.Root<GameData>("GameData");

            var camGo = new GameObject("HospitalCamera") { tag = "MainCamera" };
            var cam = camGo.AddComponent<Camera>();
            SceneBuilder.Add<CameraInHospital>(camGo);

            var ctrlGo = new GameObject("HospitalCtrl");
            var ctrl = ctrlGo.AddComponent<HospitalCtrl>();
            ctrl.hospitalCam = cam;
            SceneBuilder.Fill(ctrl, new Dictionary<string, int> { { "sMBeadPoss", Beds }, { "sMBeadCamPoss", Beds }, { "sMCards", Beds }, { "tutPopup", 5 } });
            ctrl.gameInData = data;
            // The bars count 0 to 10.
            foreach (UnityEngine.UI.Slider bar in new[] { ctrl.healthSlider, ctrl.sanitySlider, ctrl.playerXPSlider }) bar.maxValue = 10;
            // The cards, popups and tutorial hints start hidden; the code shows them.
            foreach (GameObject card in ctrl.sMCards) card.SetActive(false);
            foreach (GameObject hint in ctrl.tutPopup) hint.SetActive(false);
            ctrl.sMMedicalSheetPopup.gameObject.SetActive(false);
            ctrl.insufficientPopup.SetActive(false);
            ctrl.warBondsPopup.SetActive(false);
            ctrl.cardblockerBtn.SetActive(false);
            ctrl.andriodBackuppopUp.SetActive(false);
            SceneBuilder.Root<Finger>();
        }
    }
}
