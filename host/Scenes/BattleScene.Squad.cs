// The squad in a battle scene: SquadCtrl on the GameCtrl object (GameCtrl.InitSM looks for it
// there), eight trench slots with their spawn points, one in each side lane of the enemy, the enemy
// start points ahead of them and the close-combat, bayonet and pistol colliders the enemies'
// triggers name "Squad<slot>" (in the lane ahead of the member, in that order, before the lane's
// way into the trench behind him), and the squad-member prefab SquadCtrl clones: SquadEvent,
// SquadWepon and the animator on a body tagged "Squad" (a man's size, 1.8 high from his feet),
// with its gun tip (tagged "Weapon"), tracer, gun audio and shotgun pellet.
// Across the field, 35 ahead, the fog line the soldiers walk through before the squad may see them
// where the level has fog (EnemyEvent's "Fog" trigger; on the Ignore Raycast layer, so no ray meets it).
using System.Collections.Generic;
using UnityEngine;

namespace Host
{
    public static partial class BattleScene
    {
        const int SquadSlots = 8;

        static partial void AddSquad()
        {
            var squad = SceneBuilder.Add<SquadCtrl>(gameCtrl.gameObject, new Dictionary<string, int> {
                { "spawnPoint", SquadSlots }, { "EnemyStartPoint", SquadSlots }, { "squadPrefab", 1 },
                { "squadCQCCollider", SquadSlots }, { "squadPistolCollider", SquadSlots } });
            for (int i = 0; i < SquadSlots; i++)
            {
                Transform spawn = squad.spawnPoint[i];
                // Slot i stands in enemy lane i + 1 (as the game's squad look-ups pair them): 0-3
                // to the right of the centre lane, 4-7 to the left.
                spawn.position = new Vector3(i < 4 ? 2.8f * (i + 1) : -2.8f * (i - 3), 0f, 0f);
                squad.EnemyStartPoint[i].position = new Vector3(spawn.position.x, 0f, 40f);
                squad.squadCQCCollider[i] = SlotCollider(spawn, i, "cqc", 1.5f);
                squad.squadPistolCollider[i] = SlotCollider(spawn, i, "PistolCQC", 5f);
                // The bayonet zone, held by no array: a child of the close-combat zone, so it is
                // on where and while that zone is (a slot with a living member).
                SlotCollider(squad.squadCQCCollider[i].transform, i, "BayonetCQCStart", 1.5f).SetActive(true);
            }
            squad.playerPoint.transform.position = new Vector3(0f, 1f, -2f);
            squad.squadPrefab[0] = EngineHost.BuildAsset(SquadMate);

            var fog = new GameObject("Fog") { tag = "Fog", layer = 2 };
            var line = fog.AddComponent<BoxCollider>();
            line.isTrigger = true;
            line.size = new Vector3(40f, 4f, 1f);
            fog.transform.position = new Vector3(0f, 1f, 35f);
        }

        /// <summary>A slot's trigger, named as the enemies' triggers read it; SquadCtrl switches it on.
        /// On the Ignore Raycast layer, so a zombie's ray from inside the zone passes it.</summary>
        static GameObject SlotCollider(Transform parent, int slot, string tag, float ahead)
        {
            var go = new GameObject("Squad" + slot) { tag = tag, layer = 2 };
            go.AddComponent<BoxCollider>().isTrigger = true;
            go.transform.SetParent(parent, false);
            go.transform.localPosition = new Vector3(0f, 0f, ahead);
            go.SetActive(false);
            return go;
        }

        static GameObject SquadMate()
        {
            var body = new GameObject("SquadMate") { tag = "Squad" };
            var box = body.AddComponent<BoxCollider>();
            box.center = new Vector3(0f, 0.9f, 0f);
            box.size = new Vector3(1f, 1.8f, 1f);
            body.AddComponent<Animator>();
            // Made before the placeholders, so SquadCtrl's GetComponentInChildren finds these first.
            new GameObject("GunAudio").AddComponent<AudioSource>().transform.SetParent(body.transform, false);
            new GameObject("Tracer").AddComponent<LineRenderer>().transform.SetParent(body.transform, false);
            var tip = new GameObject("GunTip") { tag = "Weapon" };
            tip.transform.SetParent(body.transform, false);
            tip.transform.localPosition = new Vector3(0f, 1.4f, 0.8f);
            var smEvent = body.AddComponent<SquadEvent>();
            smEvent.sampleObj = Pellet();
            SceneBuilder.Fill(smEvent, new Dictionary<string, int> { { "maskObj", 4 }, { "squadBodyMesh", 2 }, { "materialType", 2 } });
            // The health bar counts tenths of full health (SquadEvent.healthInSlider).
            smEvent.healthSlider.maxValue = 10f;
            smEvent.grenadeObj.transform.localPosition = new Vector3(0.3f, 1.6f, 0.7f);
            smEvent.hitEffect.SetActive(false);
            smEvent.armourHitEffect.SetActive(false);
            smEvent.acidSmokeEffect.SetActive(false);
            SceneBuilder.Add<SquadWepon>(body, new Dictionary<string, int> {
                { "gunPositions", 14 }, { "magPositions", 14 }, { "armorPositions", 4 }, { "helmetPositions", 4 },
                { "pistolPositions", 2 }, { "pistolMagPositions", 2 }, { "rangeObjects", 14 }, { "burtonMag", 2 } });
            return body;
        }

        /// <summary>The shotgun pellet SquadEvent.ShootNow clones nine of.</summary>
        static GameObject Pellet()
        {
            var go = new GameObject("Pellet");
            go.AddComponent<Rigidbody>();
            go.AddComponent<SphereCollider>().isTrigger = true;
            go.AddComponent<ShotGunBulletScript>();
            return go;
        }
    }
}
