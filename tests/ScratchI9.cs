using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Xunit.Abstractions;

namespace Tests
{
    public class ScratchI9
    {
        readonly ITestOutputHelper o;
        public ScratchI9(ITestOutputHelper o) { this.o = o; }
        [Fact]
        public void Try()
        {
            Physics.RaycastHandler = null;
            using (var run = new GameRun(() => { PlayerPrefs.SetInt("GamePlayTut", 1); PlayerPrefs.SetInt("levelSelected", 0); PlayerPrefs.SetString("SMOrderList", "x-2,0-5,1"); }))
            {
                run.Run("frames 3");
                var data = UnityEngine.Object.FindObjectOfType<GameData>();
                SquadData squad = data.LoadSquad();
                o.WriteLine(string.Join(" | ", Enumerable.Range(0, 10).Select(i => string.Join(",", squad._iSmDetails[i].otherValues))));
                squad._iSmDetails[5].otherValues[7] = 4;
                data.saveSMDetails(1, squad);
                SceneManager.LoadScene(2);
                run.Run("frames 3", "wait 2");
                var members = UnityEngine.Object.FindObjectsOfType<SquadEvent>();
                o.WriteLine(string.Join(",", members.Select(m => m.name)));
                members.First(m => m.name == "Squad1").Damage(250f, Vector3.back, 0, true);
                o.WriteLine(run.Run("frames 2", "pref warBonds", "pref soverigns", "pref xp", "tap GameCtrl.sendMessageToInPut 102 won", "wait 1", "show GameEndPage.gameEndTxts[0]", "pref TempwarBonds", "pref Tempsoverigns", "tap InPutCtrl.buttonAction 200", "frames 2", "pref warBonds", "pref soverigns", "pref xp",
                  "show InPutCtrl.squadRevivePanel", "show InPutCtrl.squadName[0]", "show InPutCtrl.squadImage[0].sprite.name", "show InPutCtrl.squadName[1]", "show InPutCtrl.squadImage[1].sprite.name", "show InPutCtrl.WoondedText[0]", "show InPutCtrl.reviveAmount",
                  "tap InPutCtrl.sMBtnActions 1", "show InPutCtrl.sMReviveBtn", "tap InPutCtrl.sMBtnActions 9", "pref warBonds"));
                squad = data.LoadSquad();
                o.WriteLine(string.Join(" | ", new[]{2,5}.Select(i => string.Join(",", squad._iSmDetails[i].otherValues))));
                o.WriteLine(string.Join("\n", run.Output.Split('\n')));
            }
        }
    }
}
