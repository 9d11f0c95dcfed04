// The campaign map (scene 5), reached from the trench home as the player does, and the two
// downloads ZwarJsonReciver makes when the map opens.
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class MapTests
    {
        const string Green = "RGBA(0.000, 1.000, 0.129, 1.000)", Red = "RGBA(1.000, 0.000, 0.000, 1.000)";

        /// <summary>Starts the program and walks from the trench home to the map.</summary>
        static GameRun OpenMap(int mapTut = 8, Action setup = null)
        {
            var run = new GameRun(() =>
            {
                PlayerPrefs.SetInt("GamePlayTut", 1);
                PlayerPrefs.SetInt("MapTut", mapTut);
                setup?.Invoke();
            });
            run.Run("frames 5", "wait 3", "tap HomeUI.doActionInUI 5", "frames 3", "wait 4");
            Assert.Equal("Map", run.Run("scene"));
            return run;
        }

        /// <summary>Picks a territory and reports the battle's result with the debug buttons, then
        /// lets the map settle the turn.</summary>
        static string Play(GameRun run, int level, int won)
        {
            return run.Run("tap MapPage.levelObjTapped " + level, "tap MapLevels.checkMapByBtn " + won, "wait 4");
        }

        [Fact]
        public void OpeningTheMapSettlesTheLastTurn()
        {
            using (var run = OpenMap())
            {
                // A new campaign: the player holds 0, the enemy starts from the nearest base.
                Assert.Equal("6", run.Run("pref enemyLastWon"));
                Assert.Equal(Green, run.Show("MapLevels.levelImages[0].color"));
                Assert.Equal(Red, run.Show("MapLevels.levelImages[17].color"));

                Play(run, 9, 1);
                Assert.Equal("9", run.Run("pref lastLvlWon"));
                Assert.Equal(Green, run.Show("MapLevels.levelImages[9].color"));
                // The enemy's turn follows: it takes territory 7.
                Assert.Equal("7", run.Run("pref enemyLastWon"));
                Assert.Equal(Red, run.Show("MapLevels.levelImages[7].color"));
                Assert.Equal("100", run.Run("pref lastLvlStatus"));
                Assert.Equal("inactive", run.Show("MapLevels.objectsForLvl[1]"));
            }
        }

        [Fact]
        public void CampaignIsWonWithTheEnemyBaseAndFailsWithTheHomeTerritory()
        {
            using (var run = OpenMap())
            {
                Play(run, 17, 1);
                Assert.Equal("Campaign Won", run.Show("MapLevels.textsInMap[0]"));
                Assert.Equal("active", run.Show("MapLevels.objectsForLvl[1]"));
            }
            using (var run = OpenMap())
            {
                Play(run, 9, 1);
                Play(run, 10, 1);
                Play(run, 11, 1);
                // The enemy attacks 9; the defence is lost, so 9 falls to it.
                Assert.Equal("9", run.Run("pref fightLvl"));
                Assert.Equal("FIGHT", run.Run("tap MapPage.levelObjTapped 9", "show MapPage.textInMapUI[1]"));
                Play(run, 9, 0);
                Assert.Equal(Red, run.Show("MapLevels.levelImages[9].color"));
                // Each enemy territory holds one icon, the last refresh's.
                Assert.All(UnityEngine.Object.FindObjectOfType<MapLevels>().lvlBtnMasks, mask => Assert.InRange(mask.Cast<Transform>().Count(child => child.name.StartsWith("enIconPrefab")), 0, 1));
                Play(run, 1, 1);
                Assert.Equal("0", run.Run("pref fightLvl"));
                Assert.Equal("1", run.Run("pref turnOfPlay"));
                Play(run, 0, 0);
                Assert.Equal("Campaign Fails", run.Show("MapLevels.textsInMap[0]"));
            }
        }

        [Fact]
        public void PickingATerritoryLaunchesItsBattle()
        {
            using (var run = OpenMap())
            {
                Assert.Equal("SET DEFENSE", run.Run("tap MapPage.levelObjTapped 5", "show MapPage.textInMapUI[1]"));
                Assert.Equal("5", run.Run("pref levelSelected"));
                Assert.Equal("Special_Abbey", run.Run("wait 1.2", "pref LevelName"));
                // A tap on empty map closes the panel and keeps the saved territory name.
                run.Run("tap MapPage.levelObjTapped 100", "wait 1.2");
                Assert.Equal("Special_Abbey", run.Run("pref LevelName"));
                Assert.DoesNotContain(EngineHost.Errors, e => e.Contains("IndexOutOfRange"));

                run.Run("tap MapPage.levelObjTapped 1", "wait 1.2", "tap MapPage.mapButtonActions 0");
                Assert.Equal("Level_1_Neutral", run.Run("pref LevelNameEvent"));
                Assert.Equal("Std_Env_1", run.Run("pref LevelName"));
                Assert.Contains("Map_LevelSelect", run.Output);
                run.Run("wait 1.5");
                Assert.Equal("Std_Env_1", run.Run("scene"));
            }
        }

        static T[] All<T>() where T : Component { return UnityEngine.Object.FindObjectsOfType<T>(); }

        /// <summary>Launches a territory's battle from the map, a member in each side lane, and shoots
        /// down all its waves bring (not the scene's bosses), every 5 s, until the given kind has
        /// come (or 300 s have passed).</summary>
        static GameRun FightUntil(int level, Func<bool> came)
        {
            GameRun run = OpenMap(8, () => PlayerPrefs.SetString("SMOrderList", "x-0,0-1,1-2,2-3,3-4,4-5,5-6,6-7,7"));
            run.Run("tap MapPage.levelObjTapped " + level, "wait 1.2", "tap MapPage.mapButtonActions 0", "wait 1.5");
            for (int s = 0; s < 300 && !came(); s += 5)
            {
                run.Run("wait 5");
                if (came()) break;
                foreach (EnemyEvent e in All<EnemyEvent>()) e.Damage(5000f, Vector3.forward, 0, e.transform.position);
                foreach (ZEnEvent e in All<ZEnEvent>()) e.Damage(5000f, Vector3.forward, 0, e.transform.position);
                foreach (MudGolem e in All<MudGolem>()) e.Damage(5000f, 1, e.transform.position, 9);
            }
            return run;
        }

        // A territory's battle brings its level's own waves: the Abbey's (5) rats, creepers, the
        // leech and, in its last wave, the mud golem, while the ruins' bosses still fight; a neutral
        // boss level (14) heavies and riders in its tough wave, after three others.
        [Fact]
        public void EachTerritoryBringsItsLevelsOwnWaves()
        {
            using (var run = FightUntil(5, () => All<MudGolem>().Any(g => g.typeOfEnemy == 1)))
            {
                Assert.Equal("Special_Abbey", run.Run("scene"));
                Assert.Equal("[2, 0, 0]", run.Show("CallXML.ratsInWave"));
                Assert.Equal("[0, 3, 0]", run.Show("CallXML.creeperInWave"));
                Assert.Equal("1", run.Show("EnemyCtrl.currentWave"));
            }
            using (var run = FightUntil(5, () => All<MudGolem>().Any(g => g.typeOfEnemy == 0)))
                Assert.Equal("2", run.Show("EnemyCtrl.currentWave"));
            using (var run = FightUntil(14, () => All<EnemyEvent>().Any(e => e.CompareTag("Heavy"))))
            {
                Assert.Equal("Std_Env_1", run.Run("scene"));
                Assert.Equal("3", run.Show("EnemyCtrl.currentWave"));
                // The soldiers made so far by kind: riflemen, a grenadier, a shield, a heavy and a rider.
                Assert.Equal("[0, 0, 0, 0, 1, 2, 3, 4]", run.Show("EnemyCtrl.enemyKinds"));
            }
        }

        [Fact]
        public void LaunchEventNamesTheLaunchedTerritorysOwnPoints()
        {
            using (var run = OpenMap())
            {
                Play(run, 9, 1);
                Play(run, 10, 1);
                // The enemy holds 7 with 12 points from its war factory; 5 is neutral.
                run.Run("tap MapPage.levelObjTapped 7", "tap MapPage.mapButtonActions 0");
                Assert.Equal("Level_7_warFactoryOccupied_12", run.Run("pref LevelNameEvent"));
                run.Run("tap MapPage.levelObjTapped 5", "tap MapPage.mapButtonActions 0");
                Assert.Equal("Level_5_Neutral", run.Run("pref LevelNameEvent"));
            }
        }

        [Fact]
        public void UnlockAllTogglesAndHomeLeavesTheMap()
        {
            using (var run = OpenMap())
            {
                Assert.Equal("Lock", run.Run("tap MapPage.unLockAll", "show MapPage.textInMapUI[2]"));
                Assert.Equal("9", run.Run("pref lvlUnlocked"));
                Assert.Equal("Unlock", run.Run("tap MapPage.unLockAll", "show MapPage.textInMapUI[2]"));
                Assert.Equal("0", run.Run("pref lvlUnlocked"));
                Assert.EndsWith("UI_Trench", run.Run("tap MapPage.HomeBtnAction", "frames 2", "scene"));
            }
        }

        [Fact]
        public void MapTutorialRunsItsStepsAndBlocksLeavingEarly()
        {
            using (var run = OpenMap(0))
            {
                Assert.Equal("active", run.Show("MapPage.tutorialPoups[6]"));
                // The camera's arrival event starts the tutorial.
                run.Run("tap MapCameraEvents.eventCall 1", "wait 0.6");
                Assert.Equal("active", run.Show("MapPage.tutorialPoups[0]"));
                Assert.Equal("active", run.Show("MapPage.tutorialPoups[1]"));
                Assert.EndsWith("Map", run.Run("tap MapPage.HomeBtnAction", "frames 2", "scene"));

                run.Run("tap MapPage.tutBtnAction 0", "tap MapPage.tutBtnAction 1");
                Assert.Equal("1", run.Run("pref MapTut"));
                Assert.StartsWith("This is your HQ", run.Show("MapPage.tutorialHqText"));
                run.Run("tap MapPage.tutBtnAction 0", "tap MapPage.tutBtnAction 2", "wait 0.3");
                Assert.Equal("3", run.Run("pref MapTut"));
                Assert.StartsWith("Enemy HQ", run.Show("MapPage.tutorialHqText"));
                // At step 3 a territory tap moves the tutorial to 5; the pick finishes it.
                run.Run("tap MapPage.levelObjTapped 1");
                Assert.Equal("5", run.Run("pref MapTut"));
                run.Run("tap MapPage.mapButtonActions 100");
                Assert.Equal("8", run.Run("pref MapTut"));
                Assert.EndsWith("UI_Trench", run.Run("tap MapPage.HomeBtnAction", "frames 2", "scene"));
            }
        }

        [Fact]
        public void ZwarJsonReciverHandsBothDownloadsToItsEvents()
        {
            int port;
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var server = new HttpListener();
            server.Prefixes.Add("http://127.0.0.1:" + port + "/");
            server.Start();
            var asked = new System.Collections.Concurrent.ConcurrentBag<string>();
            var serving = new Thread(() =>
            {
                try
                {
                    while (server.IsListening)
                    {
                        HttpListenerContext context = server.GetContext();
                        asked.Add(context.Request.Url.PathAndQuery);
                        string body = context.Request.Url.AbsolutePath == "/uploads/RifleGunsDB.json" ? "{\"RifleGuns\":[1]}" : "{\"id\":1}";
                        byte[] bytes = Encoding.UTF8.GetBytes(body);
                        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        context.Response.Close();
                    }
                }
                catch (HttpListenerException) { }
                catch (ObjectDisposedException) { }
            }) { IsBackground = true };
            serving.Start();
            try
            {
                using (var run = OpenMap(8, () => EngineHost.NetworkServer = "http://127.0.0.1:" + port))
                {
                    run.Run("wait 1");
                    Assert.Contains("/uploads/RifleGunsDB.json", asked);
                    Assert.Contains("/posts/1", asked);
                    Assert.Contains("Event test{\"RifleGuns\":[1]}", run.Output);
                    Assert.Contains("Event test{\"id\":1}", run.Output);
                }
            }
            finally
            {
                server.Stop();
                EngineHost.NetworkServer = "http://127.0.0.1:8765";
            }
        }
    }
}
