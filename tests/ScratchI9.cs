using System;
using System.Linq;
using UnityEngine;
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
            using (var run = BattleTests.Battle())
            {
                run.Run("wait 8");
                var s = BattleTests.Soldiers().First();
                Physics.RaycastHandler = ray => s.gameObject.activeInHierarchy ? new RaycastHit { collider = s.GetComponent<Collider>(), point = s.transform.position, distance = 20f } : (RaycastHit?)null;
                try {
                o.WriteLine(run.Run("tap InPutCtrl.fireBtnAction 1", "wait 8", "tap InPutCtrl.fireBtnAction 1", "wait 5", "tap InPutCtrl.relodBtnClick", "wait 4"));
                } finally { Physics.RaycastHandler = null; }
                o.WriteLine(string.Join("\n", run.Output.Split('\n').Where(l => !l.StartsWith("   at"))));
            }
        }
    }
}
