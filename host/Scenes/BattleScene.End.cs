// The end page in a battle scene: GameEndPage on InPutCtrl.otherObjs[7], where InPutCtrl looks
// for it.
using System.Collections.Generic;

namespace Host
{
    public static partial class BattleScene
    {
        static partial void AddEndPage()
        {
            SceneBuilder.Add<GameEndPage>(input.otherObjs[7], new Dictionary<string, int> { { "gameEndTxts", 7 } });
        }
    }
}
