// The grid before battle, scenes 3 (UI) and 8 (FrenchTown_GridView): Inventory with its grids
// (the defence grid "row,column" 5x10, the squad-member defence slots "5,position" and the squad
// slots "S,position", each a Slot, and the bin), the inventory slots holding the draggable items
// (named by item type), the wave preview rows (enemyDetailScript), the roster (InventerySMList with
// TrenchUI and its draggable portraits "10"), EnLevelDetailsInUI with CallXML, and the GameData holder.
// The main camera pans and zooms over the grid (CameraPan, and MoveObjectOnScreen moving the camera),
// under the player's Finger (a pinch zooms, a swipe pans).
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class GridScene
    {
        /// <summary>The inventory slots' names by item type, as Inventory and DragHandler list them.</summary>
        static readonly string[] inventorySlotNames = { "BarbWire", "Mine", "TankBlocker", "Spare3", "Spare4", "Spare5", "Spare6", "Spare7", "Spare8", "Spare9" };

        /// <summary>A draggable UI item: image, canvas group and DragHandler.</summary>
        static GameObject Item(string name, Transform parent)
        {
            var go = new GameObject(name);
            if (parent != null) go.transform.SetParent(parent, false);
            go.AddComponent<Image>();
            go.AddComponent<CanvasGroup>();
            go.AddComponent<DragHandler>().activeSprite = new Sprite { name = "active" };
            return go;
        }

        static void Slots(Transform parent, int slotType, string[] names)
        {
            foreach (string name in names)
            {
                var go = new GameObject(name);
                go.transform.SetParent(parent, false);
                go.AddComponent<Image>();
                go.AddComponent<Slot>().slotType = slotType;
            }
        }

        static string[] Names(string row, int count)
        {
            var names = new string[count];
            for (int i = 0; i < count; i++) names[i] = row + "," + i;
            return names;
        }

        public static void Build()
        {
            SceneBuilder.Root<StoreJson>();
            var gameData = SceneBuilder.Root<GameData>("GameData");

            var roster = SceneBuilder.Add<InventerySMList>(new GameObject("Roster"), new Dictionary<string, int>
            {
                { "sMListBox", 8 }, { "smImages", 8 }, { "sMDragImages", 8 }, { "sMBgImages", 8 }, { "squadSprite", 36 }, { "gunSprite", 14 },
            });
            roster.gameInData = gameData;
            roster.truchUiScript = SceneBuilder.Add<TrenchUI>(roster.gameObject, new Dictionary<string, int> { { "rosterNames", 8 }, { "rosterBoxes", 8 } });
            roster.SMPreabImages = EngineHost.BuildAsset(() => { var p = Item("SMPrefab", null); p.AddComponent<InventrySMData>(); return p; });
            for (int box = 0; box < 8; box++)
            {
                // The list boxes are "SM" slots to DragHandler; each holds its member's portrait.
                roster.sMListBox[box].name = "SM";
                roster.sMBgImages[box].gameObject.AddComponent<SquadBoxValue>().boxNo = box;
                Object.DestroyImmediate(roster.sMDragImages[box]);
                roster.sMDragImages[box] = Item("10", roster.sMListBox[box].transform);
                var data = roster.sMDragImages[box].AddComponent<InventrySMData>();
                data.listBoxNo = box;
                data.parentObj = roster.gameObject;
            }
            roster.gameObject.SetActive(false);

            // The engine keeps no two-dimensional array in a scene: enemyPositionIndex starts empty.
            var inventory = new GameObject("Inventory").AddComponent<Inventory>();
            inventory.enemyPositionIndex = new int[0, 0];
            SceneBuilder.Fill(inventory, new Dictionary<string, int>
            {
                { "inventorySlots", 10 }, { "inventorySlotsIpad", 10 }, { "inventoryPrefab", 11 }, { "ttObjects", 5 }, { "inventoryCounts", 10 },
                { "inventoryCountsIpad", 10 }, { "SlotImg", 50 }, { "smGridImg", 8 }, { "SqadGridImg", 8 }, { "tutorialPopUP", 6 },
                { "Enemy_CtgryLeftImage", 6 }, { "Enemy_CtgryRightImage", 6 }, { "Enemy_CtgryMidImage", 6 }, { "enemyImage", 9 }, { "enemyWhiteImage", 9 },
            });
            inventory.gameInData = gameData;
            // The roster and the bin sit under the Inventory, which their items tell of drags and drops.
            inventory.roster = roster.gameObject;
            roster.transform.SetParent(inventory.transform, false);
            Slots(inventory.transform, 2, new[] { "Bin" });
            var grid = new List<string>();
            for (int row = 0; row < 5; row++) grid.AddRange(Names(row.ToString(), 10));
            Slots(inventory.slots, 0, grid.ToArray());
            Slots(inventory.smSlots, 1, Names("5", 8));
            Slots(inventory.SquadSlots, 4, Names("S", 8));
            for (int type = 0; type < inventory.inventoryPrefab.Length; type++)
            {
                string name = type.ToString();
                inventory.inventoryPrefab[type] = EngineHost.BuildAsset(() => Item(name, null));
            }
            for (int type = 0; type < inventory.inventorySlots.Length; type++)
            {
                inventory.inventorySlots[type].name = inventorySlotNames[type];
                // The item types in stock at the start (Inventory.Start's counts) sit in their slots.
                if (type <= 2 || type == 5) Item(type.ToString(), inventory.inventorySlots[type].transform);
            }
            inventory.EnemyListPrefab = EngineHost.BuildAsset(() => SceneBuilder.Add<enemyDetailScript>(new GameObject("EnemyRow")).gameObject);
            foreach (GameObject popup in inventory.tutorialPopUP) popup.SetActive(false);
            foreach (GameObject hint in inventory.ttObjects) hint.SetActive(false);
            foreach (GameObject popup in new[] { inventory.taptoContinuePopUP, inventory.perksPopUp, inventory.squaMatePopup, inventory.loading,
                inventory.warBondsPopUp.gameObject, inventory.cashEffect.gameObject, inventory.defenceItemPopUP.gameObject })
                popup.SetActive(false);

            var details = SceneBuilder.Add<EnLevelDetailsInUI>(new GameObject("EnLevelDetailsInUI"), new Dictionary<string, int> { { "btns", 2 }, { "textInUI", 1 } });
            var xml = SceneBuilder.Add<CallXML>(details.gameObject);
            xml.dataObj = gameData.gameObject;
            Prefabs.AddWaveEditor(xml.WaveEditorObj);

            var camGo = new GameObject("UICamera") { tag = "MainCamera" };
            var cam = camGo.AddComponent<Camera>();
            SceneBuilder.Add<CameraPan>(camGo);
            var mover = camGo.AddComponent<MoveObjectOnScreen>();
            Prefabs.SetSerialized(mover, "UICamera", cam);
            Prefabs.SetSerialized(mover, "LocalCamera", camGo);
            mover.speed = mover.speedControlFactor = mover.zoomSpeed = 1f;
            // The pan limits, ±10 at the start, narrow to the centre as the view zooms out.
            foreach (var side in new[] { ("left", -10f, 0f), ("right", 0f, 10f), ("up", 0f, 10f), ("down", -10f, 0f) })
            {
                object bounds = typeof(MoveObjectOnScreen).GetField(side.Item1, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(mover);
                bounds.GetType().GetField("lower").SetValue(bounds, side.Item2);
                bounds.GetType().GetField("higher").SetValue(bounds, side.Item3);
                Prefabs.SetSerialized(mover, side.Item1, bounds);
            }
            SceneBuilder.Root<Finger>();
        }
    }
}
