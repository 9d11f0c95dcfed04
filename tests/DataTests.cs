using System;
using System.IO;
using Host;
using Xunit;

namespace Tests
{
    public class DataTests
    {
        // The data holders read the title data PlayFabLogin took (StoreJson in the trench home,
        // the others kept from scene 0).
        [Fact]
        public void DataHoldersReadTheTitleData()
        {
            using (var run = new GameRun())
            {
                run.Run("frames 1");
                StoreJson store = StoreJson.Instance;
                Assert.True(store.IsFetchCompleted);
                // Lengths in order: machine gun, rifle, pistol, submachine gun, semi rifle,
                // shotgun, light machine gun.
                Assert.Equal(new[] { 6, 4, 4, 4, 4, 2, 3 }, new[] { store.MachineGunList.Length, store.RifleGunList.Length, store.PistolGunList.Length,
                    store.SubMachineGunList.Length, store.SemiRifleGunList.Length, store.ShotGunList.Length, store.lightMachineGunList.Length });
                Assert.Equal(new float[] { 450, 500, 550, 600 }, store.MachineGunList[0].RateofFireUpgradeValues);
                Assert.Equal("MP18", store.SubMachineGunList[0].GunName);
                Assert.Equal(200f, store.SquadmateData[0].Health);
                Assert.Equal(3, store.InstantData.Length);
                Assert.Equal(5, store.CameraDB.Length);
                // These lists are filled only when their process methods run, so they are tapped
                // before RewardDB, GameDB, the later squadmates and the enemy data are read.
                run.Run("tap StoreJson.ProcessDailyRewardList", "tap StoreJson.ProcessGameDBList", "tap StoreJson.ProcessSquadmate", "tap EnmyJsonValue.GetAllData");
                Assert.Equal(12, store.RewardDB.Length);
                Assert.Equal(24f, store.GameDB[0].dailyRewardTime);
                Assert.Equal("5", run.Run("pref wavePerResourcePoint"));
                Assert.Equal("PRIVATE SMITH 5", store.SquadmateData[31].SuadmateName);

                EnmyJsonValue enemies = EnmyJsonValue.instance;
                Assert.Equal(13, enemies.enemyData.Length);
                Assert.Equal(2000f, enemies.enemyData[12].Health);
                Assert.Equal(13, enemies.XpData.Length);
                Assert.Equal(3, enemies.GrenadeData.Length);

                LevelCreation levels = LevelCreation.Instance;
                Assert.Equal(new[] { 1, 4 }, levels.W_FLevellData[0].W_FLevel);
                Assert.Equal(new[] { 1, 2 }, levels.E_HQLevellData[2].E_HQOccupied);

                run.Run("tap PriceListScript.ProcessPriceList", "tap PriceListScript.ProcessSubMachineGunPriceList",
                    "tap PriceListScript.ProcessHelmetItemPriceList", "tap PriceListScript.ProcessPriceListCurency");
                PriceListScript prices = PriceListScript.Instance;
                Assert.Equal(6, prices.MachineGunPricrData.Length);
                Assert.Equal(4, prices.SubMachineGunGun.Length);
                Assert.Equal(1, prices.SubMachineGunGun[0].WeaponType);
                Assert.Equal(3, prices.HelmetItem.Length);
                Assert.Equal(6, prices.CurrencyPricrData.Length);
                // No logged error may name a data holder or PlayFab, so a parse failure fails this
                // test even when the arrays above look right.
                Assert.Empty(DataErrors());
            }
        }

        // The price lists' "<amount>_<currency>" rule: "_s" fills the sovereigns slot, any other
        // suffix the war-bonds slot; and a title-data key the service lacks is reported.
        [Fact]
        public void PriceSuffixPicksTheCurrencyAndMissingKeysAreReported()
        {
            // A unique folder name keeps runs from sharing or deleting each other's copy.
            string folder = Path.Combine(Path.GetTempPath(), "titledata-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (string file in Directory.GetFiles(Path.Combine(Session.Root, "TitleData")))
                if (Path.GetFileName(file) != "AbbeyLevel.json") File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            string mg = Path.Combine(folder, "MachineGunPriceList.json");
            // MagSize1 becomes 250 with suffix _s, so 250 goes to sovereigns and warbonds stays 0.
            // MagSize2 becomes 40 with suffix _x, which is not _s, so 40 goes to warbonds.
            File.WriteAllText(mg, File.ReadAllText(mg).Replace("\"MagSize1\": \"50_w\"", "\"MagSize1\": \"250_s\"").Replace("\"MagSize2\": \"50_w\"", "\"MagSize2\": \"40_x\""));
            Environment.SetEnvironmentVariable("GAME_TITLE_DATA", folder);
            try
            {
                using (var run = new GameRun())
                {
                    Assert.Contains("PlayFab title data has no key AbbeyLevel", run.Output);
                    run.Run("tap PriceListScript.ProcessPriceList");
                    PriceListScript.MachineGunList first = PriceListScript.Instance.MachineGunPricrData[0];
                    Assert.Equal(250f, first.MagSize1SovereignsCount);
                    Assert.Equal(0f, first.MagSize1WarbondsCount);
                    Assert.Equal(40f, first.MagSize2WarbondsCount);
                    Assert.Equal(0f, first.MagSize2SovereignsCount);
                }
            }
            finally
            {
                // Clearing the variable and deleting the copy in finally makes later runs read the
                // default folder even when an assert above fails.
                Environment.SetEnvironmentVariable("GAME_TITLE_DATA", null);
                Directory.Delete(folder, true);
            }
        }

        static System.Collections.Generic.List<string> DataErrors()
        {
            // Keeps only the engine errors whose text names one of the data holders or PlayFab.
            return UnityEngine.EngineHost.Errors.FindAll(e => e.Contains("StoreJson") || e.Contains("PriceListScript") || e.Contains("EnmyJsonValue") || e.Contains("LevelCreation") || e.Contains("PlayFab"));
        }
    }
}
