// The hospital's patient (Resources.Load("Loadout/Hosptal_pose_animnew")): a squad member in a
// bed, tagged "Squad" for HospitalCtrl's click, with its animator and its SMHospitalScript.
using UnityEngine;

namespace Host
{
    public static partial class Prefabs
    {
        static void RegisterHome()
        {
            EngineHost.Prefabs["Loadout/Hosptal_pose_animnew"] = () =>
            {
                var go = new GameObject("Hosptal_pose_animnew") { tag = "Squad" };
                go.AddComponent<BoxCollider>();
                go.AddComponent<Animator>();
                go.AddComponent<SMHospitalScript>();
                return go;
            };
        }
    }
}
