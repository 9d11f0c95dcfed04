/*
 * Turns JSON price tables into arrays of structs for the store and exposes them through a single
 * static Instance. Each Process method takes one JSON string from PlayFabLogin.playfabScript and
 * parses it with LitJson's JsonMapper. It then replaces one public array with a new one, holding
 * one element per entry of the named top-level JSON array. Gun entries carry a base price in both
 * currencies plus upgrade prices written as an amount and a suffix joined by '_'. Suffix "s" fills
 * the Sovereigns field and any other suffix fills the Warbonds field. Store controllers call the
 * matching Process method on Instance and then read the array by slot index, so a method has to
 * run before its array is read.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class PriceListScript : MonoBehaviour {

    /// <summary>
    /// Text assets set in the Inspector, one per category; the Process methods below take their
    /// JSON from the like-named strings on PlayFabLogin.playfabScript rather than from these
    /// fields.
    /// </summary>
    public TextAsset MachineGunPriceList;
    public TextAsset RifileGunPriceList;
    public TextAsset SemiAutoGunPriceList;
    public TextAsset ShotGunGunGunPriceList;
    public TextAsset LightMachineGunPriceList;
    public TextAsset SubMachineGunList;
    public TextAsset PistolGunListText;
    public TextAsset HelmetPriceList;
    public TextAsset GrenadePriceList;
    public TextAsset PerksListText;
    public TextAsset ArmourListText;
    public TextAsset BayonetListText;
    public TextAsset MaskPriceList;
    public TextAsset DefenceItemPriceList;
    public TextAsset CurrencyListPriceList;


    /// <summary>
    /// Parsed price tables, each replaced as a whole by its Process method, so a reference kept
    /// from an earlier call still points at the old data. Element i holds the i-th entry of the
    /// JSON array, and the store controllers index these arrays directly by slot number.
    /// </summary>
    public MachineGunList     [] MachineGunPricrData;
    public RifileGunList      [] RifileGunGunPricrData;
    public SemiAutoGunList    [] SemiAutoGun;
    public ShotGunGunList     [] ShotGunGun;
    public LightMachineGunGunList[] LightMachineGunGun;
    public SubMachineGunGunList     [] SubMachineGunGun;
    public PistolGunList        [] pistolGun;
    public MaskList             [] MaskItem;
    public GrenadeList          [] GrenadeItem;
    public ArmourList           [] ArmourItem;
    public BayonetList          [] BayonetItem;
    public PerksList            [] PerksItem;
    public HelmetList           [] HelmetItem;
    public DegenceItemList      [] DefenceItem;
    public CurrencyList         [] CurrencyPricrData;


    public struct PriceList
    {
        public string SuadmateName;
        public int WeaponType;
        public string Rank;
    }
    /// <summary>
    /// Machine gun prices: base cost in both currencies plus thirteen upgrade tiers (two MagSize,
    /// two ROF, three each of Accuracy, Damage and Tripod). Each tier has a Warbonds and a
    /// Sovereigns field, but parsing sets only the one named by the suffix, so the other stays 0;
    /// the currency of a tier shows in which field is non-zero, unless the price itself is 0.
    /// </summary>
    public struct MachineGunList
    {
        public int WeaponType;
        public float SovereignsCount;
        public float WarbondsCount;

        public float MagSize1WarbondsCount;
        public float MagSize2WarbondsCount;
        public float MagSize1SovereignsCount;
        public float MagSize2SovereignsCount;

        public float ROF1WarbondsCount;
        public float ROF2WarbondsCount;
        public float ROF1SovereignsCount;
        public float ROF2SovereignsCount;

        public float Accuracy1WarbondsCount;
        public float Accuracy2WarbondsCount;
        public float Accuracy3WarbondsCount;
        public float Accuracy1SovereignsCount;
        public float Accuracy2SovereignsCount;
        public float Accuracy3SovereignsCount;

        public float Damage1WarbondsCount;
        public float Damage2WarbondsCount;
        public float Damage3WarbondsCount;
        public float Damage1SovereignsCount;
        public float Damage2SovereignsCount;
        public float Damage3SovereignsCount;

        public float Tripod1WarbondsCount;
        public float Tripod2WarbondsCount;
        public float Tripod3WarbondsCount;
        public float Tripod1SovereignsCount;
        public float Tripod2SovereignsCount;
        public float Tripod3SovereignsCount;

    }

    /// <summary>
    /// Rifle prices with a single MagSize upgrade tier, filled by ProcessRifilePriceList.
    /// </summary>
    public struct RifileGunList
    {
        public int WeaponType;
        public float SovereignsCount;
        public float WarbondsCount;
        public float MagSize1WarbondsCount;
        public float MagSize1SovereignsCount;
    }
    /// <summary>
    /// Two MagSize tiers; ProcessSemiAutoPriceList fills it and SemiAutoRifilesCtrl reads
    /// WeaponType and the base prices.
    /// </summary>
    public struct SemiAutoGunList
    {
        public int WeaponType;
        public float SovereignsCount;
        public float WarbondsCount;

        public float MagSize1WarbondsCount;
        public float MagSize2WarbondsCount;
        public float MagSize1SovereignsCount;
        public float MagSize2SovereignsCount;
    }

    /// <summary>
    /// One MagSize tier; ShotGunCtrl uses WeaponType to pick which base price to show and charge.
    /// </summary>
    public struct ShotGunGunList
    {
        public int WeaponType;
        public float SovereignsCount;
        public float WarbondsCount;
        public float MagSize1WarbondsCount;
        public float MagSize1SovereignsCount;
    }
    /// <summary>
    /// Two MagSize tiers, filled by ProcessLightMachineGunPriceList.
    /// </summary>
    public struct LightMachineGunGunList
    {
        public int WeaponType;
        public float SovereignsCount;
        public float WarbondsCount;

        public float MagSize1WarbondsCount;
        public float MagSize2WarbondsCount;
        public float MagSize1SovereignsCount;
        public float MagSize2SovereignsCount;
    }
    /// <summary>
    /// Two MagSize tiers, filled by ProcessSubMachineGunPriceList.
    /// </summary>
    public struct SubMachineGunGunList
    {
        public int WeaponType;
        public float SovereignsCount;
        public float WarbondsCount;
        public float MagSize1WarbondsCount;
        public float MagSize2WarbondsCount;
        public float MagSize1SovereignsCount;
        public float MagSize2SovereignsCount;
    }
    /// <summary>
    /// One MagSize tier, filled by ProcessPistolGunPriceList.
    /// </summary>
    public struct PistolGunList
    {
        public int WeaponType;
        public float SovereignsCount;
        public float WarbondsCount;
        public float MagSize1WarbondsCount;
        public float MagSize1SovereignsCount;
    }

    /// <summary>
    /// Currency bundle entry: the two counts are parsed as whole numbers while the two prices are
    /// floats, so only the price keys may hold fractions.
    /// </summary>
    public struct CurrencyList
    {
        public int WarbondsCount;
        public int SovereignsCount;
        public float Warbondsprice;
        public float Sovereignsprice;
    }

    /// <summary>
    /// Mask, grenade, armour, bayonet, perks, helmet and defence entries share this shape: an
    /// ItemType read from the "ItemType" key and a base price in each currency, with no upgrade
    /// tiers.
    /// </summary>
    public struct MaskList
    {
        public int ItemType;
        public float SovereignsCount;
        public float WarbondsCount;
    }

    public struct GrenadeList
    {
        public int ItemType;
        public float SovereignsCount;
        public float WarbondsCount;
    }
    public struct ArmourList
    {
        public int ItemType;
        public float SovereignsCount;
        public float WarbondsCount;
    }

    public struct BayonetList
    {
        public int ItemType;
        public float SovereignsCount;
        public float WarbondsCount;
    }
    public struct PerksList
    {
        public int ItemType;
        public float SovereignsCount;
        public float WarbondsCount;
    }

    public struct HelmetList
    {
        public int ItemType;
        public float SovereignsCount;
        public float WarbondsCount;
    }

    public struct DegenceItemList
    {
        public int ItemType;
        public float SovereignsCount;
        public float WarbondsCount;
    }


    public PriceList[] priceData;
    /// <summary>
    /// Reads the JSON array at jsonBikes[structName][index][arrayName] and converts each element by
    /// turning it into text and parsing it as an int, so numbers and numeric strings both work; for
    /// [3, "5"] the result is {3, 5}, and an empty array gives a zero-length result. Any element
    /// that is not a whole number makes int.Parse throw.
    /// </summary>
    private int[] getIntArrayList(string structName, JsonData jsonBikes, string arrayName, int index)
    {
        int[] intData = new int[jsonBikes[structName][index][arrayName].Count];
        for (int j = 0; j < jsonBikes[structName][index][arrayName].Count; j++)
        {
            intData[j] = int.Parse(jsonBikes[structName][index][arrayName][j].ToString());
        }
        return intData;
    }
    /// <summary>
    /// Same walk as getIntArrayList but with float.Parse, which uses the current culture's number
    /// format; for [1.5, "2"] the result is {1.5f, 2f}.
    /// </summary>
    private float[] getFloatArrayList(string structName, JsonData jsonBikes, string arrayName, int index)
    {
        float[] floatData = new float[jsonBikes[structName][index][arrayName].Count];
        for (int j = 0; j < jsonBikes[structName][index][arrayName].Count; j++)
        {
            floatData[j] = float.Parse(jsonBikes[structName][index][arrayName][j].ToString());
        }
        return floatData;
    }
    /// <summary>
    /// Set by the first PriceListScript to run Awake and read through Instance.
    /// </summary>
    private static PriceListScript instance = null;

    /// <summary>
    /// Returns null until some PriceListScript has run Awake, so callers such as the store
    /// controllers' OnEnable depend on that object waking first.
    /// </summary>
    public static PriceListScript Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        // A second copy destroys its whole GameObject, taking any other components on it too, and
        // the first copy stays the instance; Unity defers the actual destruction until after the
        // current Update loop rather than doing it at once.
        if (instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
            instance = this;
        }
    }
    // Use this for initialization
    void Start()
    {

    }
    /// <summary>
    /// Parses the machine gun table under the key "MachineGunPriceList". Each entry needs GunType,
    /// Sovereigns and Warbonds plus the thirteen upgrade keys MagSize1-2, ROF1-2, Accuracy1-3,
    /// Damage1-3 and Tripod1-3; each upgrade value is split on '_' and routed to one currency field
    /// by its suffix.
    /// </summary>
    public void ProcessPriceList()
    {
        string strValue = null;            // MachineGun PriceList

        string[] speratorPrice = null;     // splite price values

        // JSON text comes from PlayFabLogin.playfabScript, not from the TextAsset field of the
        // same name.
        string Data = PlayFabLogin.playfabScript.MachineGunPriceList;
        // JsonMapper.ToObject throws on malformed JSON, and because that happens before the next
        // line, MachineGunPricrData keeps its previous array.
        JsonData itemDataBike = JsonMapper.ToObject(Data);
        // A new struct array starts with every field at 0, which is what the currency not named by
        // a tier's suffix keeps after the loop.
        MachineGunPricrData = new MachineGunList[itemDataBike["MachineGunPriceList"].Count];
        for (int i = 0; i < itemDataBike["MachineGunPriceList"].Count; i++)
        {
            // Values are converted with ToString and then parsed, so a JSON number such as 2 and a
            // string such as "2" give the same result.
            MachineGunPricrData[i].WeaponType = int.Parse(itemDataBike["MachineGunPriceList"][i]["GunType"].ToString());
            MachineGunPricrData[i].SovereignsCount = float.Parse(itemDataBike["MachineGunPriceList"][i]["Sovereigns"].ToString());
            MachineGunPricrData[i].WarbondsCount = float.Parse(itemDataBike["MachineGunPriceList"][i]["Warbonds"].ToString());

            // Upgrade prices are strings like "250_s" or "40_w": Split('_') gives {"250", "s"} or
            // {"40", "w"}, and the number in part 0 goes to the field chosen by part 1.
            strValue = itemDataBike["MachineGunPriceList"][i]["MagSize1"].ToString();
            speratorPrice = strValue.Split('_');

            // The match is exact and case-sensitive, so "s" selects Sovereigns while "S", "w" or
            // any other suffix selects Warbonds; parts after the second are ignored. A value with
            // no '_' leaves only one part, so index 1 throws, and entries parsed before it stay
            // filled in the new array.
            if (speratorPrice[1] == "s")
            {
                MachineGunPricrData[i].MagSize1SovereignsCount = float.Parse(speratorPrice[0]);
            }
            else
            {
                MachineGunPricrData[i].MagSize1WarbondsCount = float.Parse(speratorPrice[0]);
            }

            strValue = itemDataBike["MachineGunPriceList"][i]["MagSize2"].ToString();
            speratorPrice = strValue.Split('_');

            if (speratorPrice[1] == "s")
            {
                MachineGunPricrData[i].MagSize2SovereignsCount = float.Parse(speratorPrice[0]);
            }
            else
            {
                MachineGunPricrData[i].MagSize2WarbondsCount = float.Parse(speratorPrice[0]);
            }


            // ROF1 and ROF2 fill the ROF fields; every tier key is read on its own, so tiers of
            // one gun may be priced in different currencies.
            strValue = itemDataBike["MachineGunPriceList"][i]["ROF1"].ToString();
            speratorPrice = strValue.Split('_');
            if (speratorPrice[1] == "s")
            {
                MachineGunPricrData[i].ROF1SovereignsCount = float.Parse(speratorPrice[0]);
            }
            else
            {
                MachineGunPricrData[i].ROF1WarbondsCount = float.Parse(speratorPrice[0]);
            }

            strValue = itemDataBike["MachineGunPriceList"][i]["ROF2"].ToString();
            speratorPrice = strValue.Split('_');

            if (speratorPrice[1] == "s")
            {
                MachineGunPricrData[i].ROF2SovereignsCount = float.Parse(speratorPrice[0]);
            }
            else
            {
                MachineGunPricrData[i].ROF2WarbondsCount = float.Parse(speratorPrice[0]);
            }


            // Accuracy has three tiers, Accuracy1 to Accuracy3, and each must be present on every
            // entry.
            strValue = itemDataBike["MachineGunPriceList"][i]["Accuracy1"].ToString();
            speratorPrice = strValue.Split('_');

            if (speratorPrice[1] == "s")
            {
                MachineGunPricrData[i].Accuracy1SovereignsCount = float.Parse(speratorPrice[0]);
            }
            else
            {
                MachineGunPricrData[i].Accuracy1WarbondsCount = float.Parse(speratorPrice[0]);
            }


            strValue = itemDataBike["MachineGunPriceList"][i]["Accuracy2"].ToString();
            speratorPrice = strValue.Split('_');

            if (speratorPrice[1] == "s")
            {
                MachineGunPricrData[i].Accuracy2SovereignsCount = float.Parse(speratorPrice[0]);
            }
            else
            {
                MachineGunPricrData[i].Accuracy2WarbondsCount = float.Parse(speratorPrice[0]);
            }

            strValue = itemDataBike["MachineGunPriceList"][i]["Accuracy3"].ToString();
            speratorPrice = strValue.Split('_');
            if (speratorPrice[1] == "s")
            {
                MachineGunPricrData[i].Accuracy3SovereignsCount = float.Parse(speratorPrice[0]);
            }
            else
            {
                MachineGunPricrData[i].Accuracy3WarbondsCount = float.Parse(speratorPrice[0]);
            }

            // Damage tiers Damage1 to Damage3 follow the same parse.
            strValue = itemDataBike["MachineGunPriceList"][i]["Damage1"].ToString();
            speratorPrice = strValue.Split('_');

            if (speratorPrice[1] == "s")
            {
                MachineGunPricrData[i].Damage1SovereignsCount = float.Parse(speratorPrice[0]);
            }
            else
            {
                MachineGunPricrData[i].Damage1WarbondsCount = float.Parse(speratorPrice[0]);
            }

            strValue = itemDataBike["MachineGunPriceList"][i]["Damage2"].ToString();
            speratorPrice = strValue.Split('_');

            if (speratorPrice[1] == "s")
            {
                MachineGunPricrData[i].Damage2SovereignsCount = float.Parse(speratorPrice[0]);
            }
            else
            {
                MachineGunPricrData[i].Damage2WarbondsCount = float.Parse(speratorPrice[0]);
            }

            strValue = itemDataBike["MachineGunPriceList"][i]["Damage3"].ToString();
            speratorPrice = strValue.Split('_');

            if (speratorPrice[1] == "s")
            {
                MachineGunPricrData[i].Damage3SovereignsCount = float.Parse(speratorPrice[0]);
            }
            else
            {
                MachineGunPricrData[i].Damage3WarbondsCount = float.Parse(speratorPrice[0]);
            }

            // Tripod tiers exist only on machine gun entries; no other gun struct has Tripod
            // fields.
            strValue = itemDataBike["MachineGunPriceList"][i]["Tripod1"].ToString();
            speratorPrice = strValue.Split('_');

            if (speratorPrice[1] == "s")
            {
                MachineGunPricrData[i].Tripod1SovereignsCount = float.Parse(speratorPrice[0]);
            }
            else
            {
                MachineGunPricrData[i].Tripod1WarbondsCount = float.Parse(speratorPrice[0]);
            }

            strValue = itemDataBike["MachineGunPriceList"][i]["Tripod2"].ToString();
            speratorPrice = strValue.Split('_');

            if (speratorPrice[1] == "s")
            {
                MachineGunPricrData[i].Tripod2SovereignsCount = float.Parse(speratorPrice[0]);
            }
            else
            {
                MachineGunPricrData[i].Tripod2WarbondsCount = float.Parse(speratorPrice[0]);
            }

            strValue = itemDataBike["MachineGunPriceList"][i]["Tripod3"].ToString();
            speratorPrice = strValue.Split('_');

            if (speratorPrice[1] == "s")
            {
                MachineGunPricrData[i].Tripod3SovereignsCount = float.Parse(speratorPrice[0]);
            }
            else
            {
                MachineGunPricrData[i].Tripod3WarbondsCount = float.Parse(speratorPrice[0]);
            }

        }

    }
    /// <summary>
    /// Parses the rifle table from the JSON key "RifileGunPriceList": base prices plus the single
    /// suffixed MagSize1 value per entry.
    /// </summary>
    public void ProcessRifilePriceList()
    {


        string strValue = null;            // RifileGun PriceList

        string[] speratorPrice = null;     // splite price values

        string Data = PlayFabLogin.playfabScript.RifileGunPriceList;
        
        JsonData itemDataBike = JsonMapper.ToObject(Data);
        // Array length follows the JSON entry count, so a store slot beyond that count has no
        // element to read.
        RifileGunGunPricrData = new RifileGunList[itemDataBike["RifileGunPriceList"].Count];
        for (int i = 0; i < itemDataBike["RifileGunPriceList"].Count; i++)
        {
            RifileGunGunPricrData[i].WeaponType = int.Parse(itemDataBike["RifileGunPriceList"][i]["GunType"].ToString());
            RifileGunGunPricrData[i].SovereignsCount = float.Parse(itemDataBike["RifileGunPriceList"][i]["Sovereigns"].ToString());
            RifileGunGunPricrData[i].WarbondsCount = float.Parse(itemDataBike["RifileGunPriceList"][i]["Warbonds"].ToString());

            strValue = itemDataBike["RifileGunPriceList"][i]["MagSize1"].ToString();
            speratorPrice = strValue.Split('_');

            if (speratorPrice[1] == "s")
            {
                RifileGunGunPricrData[i].MagSize1SovereignsCount = float.Parse(speratorPrice[0]);
            }
            else
            {
                RifileGunGunPricrData[i].MagSize1WarbondsCount = float.Parse(speratorPrice[0]);
            }

        }



    }
    /// <summary>
    /// Parses the semi-auto table from the JSON key "SemiAutoRifileGunPriceList", which differs
    /// from the SemiAutoGun field name. SemiAutoRifilesCtrl calls this on every OnEnable and reads
    /// entries 0 to 3, so the list needs at least four entries.
    /// </summary>
    public void ProcessSemiAutoPriceList()
    {


        string strValue = null;            // Semi Auto PriceList

        string[] speratorPrice = null;     // splite price values

        string Data = PlayFabLogin.playfabScript.SemiAutoGunPriceList;
        JsonData itemDataBike = JsonMapper.ToObject(Data);
        SemiAutoGun = new SemiAutoGunList[itemDataBike["SemiAutoRifileGunPriceList"].Count];
        for (int i = 0; i < itemDataBike["SemiAutoRifileGunPriceList"].Count; i++)
        {
            SemiAutoGun[i].WeaponType = int.Parse(itemDataBike["SemiAutoRifileGunPriceList"][i]["GunType"].ToString());
            SemiAutoGun[i].SovereignsCount = float.Parse(itemDataBike["SemiAutoRifileGunPriceList"][i]["Sovereigns"].ToString());
            SemiAutoGun[i].WarbondsCount = float.Parse(itemDataBike["SemiAutoRifileGunPriceList"][i]["Warbonds"].ToString());

            strValue = itemDataBike["SemiAutoRifileGunPriceList"][i]["MagSize1"].ToString();
            speratorPrice = strValue.Split('_');

            if (speratorPrice[1] == "s")
            {
                SemiAutoGun[i].MagSize1SovereignsCount = float.Parse(speratorPrice[0]);
            }
            else
            {
                SemiAutoGun[i].MagSize1WarbondsCount = float.Parse(speratorPrice[0]);
            }

            strValue = itemDataBike["SemiAutoRifileGunPriceList"][i]["MagSize2"].ToString();
            speratorPrice = strValue.Split('_');

            if (speratorPrice[1] == "s")
            {
                SemiAutoGun[i].MagSize2SovereignsCount = float.Parse(speratorPrice[0]);
            }
            else
            {
                SemiAutoGun[i].MagSize2WarbondsCount = float.Parse(speratorPrice[0]);
            }

        }



    }
    /// <summary>
    /// Parses the shotgun table from the key "ShotGunPriceList", reading the string
    /// ShotGunGunGunPriceList. ShotGunCtrl calls it on every OnEnable and reads entries 0 and 1.
    /// </summary>
    public void ProcessShotGunPriceList()
    {


        string strValue = null;            // ShotGunGun PriceList

        string[] speratorPrice = null;     // splite price values

        string Data = PlayFabLogin.playfabScript.ShotGunGunGunPriceList;
        JsonData itemDataBike = JsonMapper.ToObject(Data);
        ShotGunGun = new ShotGunGunList[itemDataBike["ShotGunPriceList"].Count];
        for (int i = 0; i < itemDataBike["ShotGunPriceList"].Count; i++)
        {
            ShotGunGun[i].WeaponType = int.Parse(itemDataBike["ShotGunPriceList"][i]["GunType"].ToString());
            ShotGunGun[i].SovereignsCount = float.Parse(itemDataBike["ShotGunPriceList"][i]["Sovereigns"].ToString());
            ShotGunGun[i].WarbondsCount = float.Parse(itemDataBike["ShotGunPriceList"][i]["Warbonds"].ToString());

            strValue = itemDataBike["ShotGunPriceList"][i]["MagSize1"].ToString();
            speratorPrice = strValue.Split('_');

            if (speratorPrice[1] == "s")
            {
                ShotGunGun[i].MagSize1SovereignsCount = float.Parse(speratorPrice[0]);
            }
            else
            {
                ShotGunGun[i].MagSize1WarbondsCount = float.Parse(speratorPrice[0]);
            }

        }



    }
    /// <summary>
    /// Parses the light machine gun table from the key "LightMachineGunPriceList", with two
    /// suffixed MagSize tiers per entry.
    /// </summary>
    public void ProcessLightMachineGunPriceList()
    {


        string strValue = null;            // LightMachineGunGun PriceList

        string[] speratorPrice = null;     // splite price values

        string Data = PlayFabLogin.playfabScript.LightMachineGunPriceList;
        JsonData itemDataBike = JsonMapper.ToObject(Data);
        LightMachineGunGun = new LightMachineGunGunList[itemDataBike["LightMachineGunPriceList"].Count];
        for (int i = 0; i < itemDataBike["LightMachineGunPriceList"].Count; i++)
        {
            LightMachineGunGun[i].WeaponType = int.Parse(itemDataBike["LightMachineGunPriceList"][i]["GunType"].ToString());
            LightMachineGunGun[i].SovereignsCount = float.Parse(itemDataBike["LightMachineGunPriceList"][i]["Sovereigns"].ToString());
            LightMachineGunGun[i].WarbondsCount = float.Parse(itemDataBike["LightMachineGunPriceList"][i]["Warbonds"].ToString());

            strValue = itemDataBike["LightMachineGunPriceList"][i]["MagSize1"].ToString();
            speratorPrice = strValue.Split('_');

            if (speratorPrice[1] == "s")
            {
                LightMachineGunGun[i].MagSize1SovereignsCount = float.Parse(speratorPrice[0]);
            }
            else
            {
                LightMachineGunGun[i].MagSize1WarbondsCount = float.Parse(speratorPrice[0]);
            }

            strValue = itemDataBike["LightMachineGunPriceList"][i]["MagSize2"].ToString();
            speratorPrice = strValue.Split('_');

            if (speratorPrice[1] == "s")
            {
                LightMachineGunGun[i].MagSize2SovereignsCount = float.Parse(speratorPrice[0]);
            }
            else
            {
                LightMachineGunGun[i].MagSize2WarbondsCount = float.Parse(speratorPrice[0]);
            }


        }



    }
    /// <summary>
    /// Parses the sub machine gun table from the key "SubMachineGunPriceList", source string
    /// SubMachineGunList; two suffixed MagSize tiers per entry.
    /// </summary>
    public void ProcessSubMachineGunPriceList()
    {


        string strValue = null;            // SubMachineGunGun PriceList

        string[] speratorPrice = null;     // splite price values

        string Data = PlayFabLogin.playfabScript.SubMachineGunList;
        JsonData itemDataBike = JsonMapper.ToObject(Data);
        SubMachineGunGun = new SubMachineGunGunList[itemDataBike["SubMachineGunPriceList"].Count];
        for (int i = 0; i < itemDataBike["SubMachineGunPriceList"].Count; i++)
        {
            SubMachineGunGun[i].WeaponType = int.Parse(itemDataBike["SubMachineGunPriceList"][i]["GunType"].ToString());
            SubMachineGunGun[i].SovereignsCount = float.Parse(itemDataBike["SubMachineGunPriceList"][i]["Sovereigns"].ToString());
            SubMachineGunGun[i].WarbondsCount = float.Parse(itemDataBike["SubMachineGunPriceList"][i]["Warbonds"].ToString());

            strValue = itemDataBike["SubMachineGunPriceList"][i]["MagSize1"].ToString();
            speratorPrice = strValue.Split('_');

            if (speratorPrice[1] == "s")
            {
                SubMachineGunGun[i].MagSize1SovereignsCount = float.Parse(speratorPrice[0]);
            }
            else
            {
                SubMachineGunGun[i].MagSize1WarbondsCount = float.Parse(speratorPrice[0]);
            }

            strValue = itemDataBike["SubMachineGunPriceList"][i]["MagSize2"].ToString();
            speratorPrice = strValue.Split('_');

            if (speratorPrice[1] == "s")
            {
                SubMachineGunGun[i].MagSize2SovereignsCount = float.Parse(speratorPrice[0]);
            }
            else
            {
                SubMachineGunGun[i].MagSize2WarbondsCount = float.Parse(speratorPrice[0]);
            }


        }



    }
    /// <summary>
    /// Parses the pistol table from the key "PistolGunPriceList", source string PistolGunListText;
    /// one suffixed MagSize tier per entry.
    /// </summary>
    public void ProcessPistolGunPriceList()
    {


        string strValue = null;            // PistolGunGun PriceList

        string[] speratorPrice = null;     // splite price values

        string Data = PlayFabLogin.playfabScript.PistolGunListText;
        JsonData itemDataBike = JsonMapper.ToObject(Data);
        pistolGun = new PistolGunList[itemDataBike["PistolGunPriceList"].Count];
        for (int i = 0; i < itemDataBike["PistolGunPriceList"].Count; i++)
        {
            pistolGun[i].WeaponType = int.Parse(itemDataBike["PistolGunPriceList"][i]["GunType"].ToString());
            pistolGun[i].SovereignsCount = float.Parse(itemDataBike["PistolGunPriceList"][i]["Sovereigns"].ToString());
            pistolGun[i].WarbondsCount = float.Parse(itemDataBike["PistolGunPriceList"][i]["Warbonds"].ToString());

            strValue = itemDataBike["PistolGunPriceList"][i]["MagSize1"].ToString();
            speratorPrice = strValue.Split('_');

            if (speratorPrice[1] == "s")
            {
                pistolGun[i].MagSize1SovereignsCount = float.Parse(speratorPrice[0]);
            }
            else
            {
                pistolGun[i].MagSize1WarbondsCount = float.Parse(speratorPrice[0]);
            }
        }
    }


    
    /// <summary>
    /// Item tables are simpler than gun tables: each entry needs only ItemType, Sovereigns and
    /// Warbonds, read as plain numbers without any '_' suffix. This one reads the key
    /// "MaskPriceList".
    /// </summary>
    public void ProcessMaskItemPriceList()
    {

        string Data = PlayFabLogin.playfabScript.MaskPriceList;
        JsonData itemDataBike = JsonMapper.ToObject(Data);
        MaskItem = new MaskList[itemDataBike["MaskPriceList"].Count];
        for (int i = 0; i < itemDataBike["MaskPriceList"].Count; i++)
        {
            MaskItem[i].ItemType = int.Parse(itemDataBike["MaskPriceList"][i]["ItemType"].ToString());
            MaskItem[i].SovereignsCount = float.Parse(itemDataBike["MaskPriceList"][i]["Sovereigns"].ToString());
            MaskItem[i].WarbondsCount = float.Parse(itemDataBike["MaskPriceList"][i]["Warbonds"].ToString());
        }
                   
    }



    /// <summary>
    /// Grenade table under the key "GrenadePriceList", with the same three fields per entry.
    /// </summary>
    public void ProcessGrenadeItemPriceList()
    {

        string Data = PlayFabLogin.playfabScript.GrenadePriceList;
        JsonData itemDataBike = JsonMapper.ToObject(Data);
        GrenadeItem = new GrenadeList[itemDataBike["GrenadePriceList"].Count];
        for (int i = 0; i < itemDataBike["GrenadePriceList"].Count; i++)
        {
            GrenadeItem[i].ItemType = int.Parse(itemDataBike["GrenadePriceList"][i]["ItemType"].ToString());
            GrenadeItem[i].SovereignsCount = float.Parse(itemDataBike["GrenadePriceList"][i]["Sovereigns"].ToString());
            GrenadeItem[i].WarbondsCount = float.Parse(itemDataBike["GrenadePriceList"][i]["Warbonds"].ToString());
        }

    }

    /// <summary>
    /// Armour table under "ArmourPriceList", source string ArmourListText.
    /// </summary>
    public void ProcessArmourItemPriceList()
    {

        string Data = PlayFabLogin.playfabScript.ArmourListText;
        JsonData itemDataBike = JsonMapper.ToObject(Data);
        ArmourItem = new ArmourList[itemDataBike["ArmourPriceList"].Count];
        for (int i = 0; i < itemDataBike["ArmourPriceList"].Count; i++)
        {
            ArmourItem[i].ItemType = int.Parse(itemDataBike["ArmourPriceList"][i]["ItemType"].ToString());
            ArmourItem[i].SovereignsCount = float.Parse(itemDataBike["ArmourPriceList"][i]["Sovereigns"].ToString());
            ArmourItem[i].WarbondsCount = float.Parse(itemDataBike["ArmourPriceList"][i]["Warbonds"].ToString());
        }

    }

    /// <summary>
    /// Bayonet table under "BayonetPriceList", source string BayonetListText.
    /// </summary>
    public void ProcessBayonertItemPriceList()
    {

        string Data = PlayFabLogin.playfabScript.BayonetListText;
        JsonData itemDataBike = JsonMapper.ToObject(Data);
        BayonetItem = new BayonetList[itemDataBike["BayonetPriceList"].Count];
        for (int i = 0; i < itemDataBike["BayonetPriceList"].Count; i++)
        {
            BayonetItem[i].ItemType = int.Parse(itemDataBike["BayonetPriceList"][i]["ItemType"].ToString());
            BayonetItem[i].SovereignsCount = float.Parse(itemDataBike["BayonetPriceList"][i]["Sovereigns"].ToString());
            BayonetItem[i].WarbondsCount = float.Parse(itemDataBike["BayonetPriceList"][i]["Warbonds"].ToString());
        }

    }

    /// <summary>
    /// Perks table under "PerksPriceList", source string PerksListText.
    /// </summary>
    public void ProcessPerksItemPriceList()
    {

        string Data = PlayFabLogin.playfabScript.PerksListText;
        JsonData itemDataBike = JsonMapper.ToObject(Data);
        PerksItem = new PerksList[itemDataBike["PerksPriceList"].Count];
        for (int i = 0; i < itemDataBike["PerksPriceList"].Count; i++)
        {
            PerksItem[i].ItemType = int.Parse(itemDataBike["PerksPriceList"][i]["ItemType"].ToString());
            PerksItem[i].SovereignsCount = float.Parse(itemDataBike["PerksPriceList"][i]["Sovereigns"].ToString());
            PerksItem[i].WarbondsCount = float.Parse(itemDataBike["PerksPriceList"][i]["Warbonds"].ToString());
        }
    }

    /// <summary>
    /// Helmet table under "HelmetPriceList".
    /// </summary>
    public void ProcessHelmetItemPriceList()
    {

        string Data = PlayFabLogin.playfabScript.HelmetPriceList;
        JsonData itemDataBike = JsonMapper.ToObject(Data);
        HelmetItem = new HelmetList[itemDataBike["HelmetPriceList"].Count];
        for (int i = 0; i < itemDataBike["HelmetPriceList"].Count; i++)
        {
            HelmetItem[i].ItemType = int.Parse(itemDataBike["HelmetPriceList"][i]["ItemType"].ToString());
            HelmetItem[i].SovereignsCount = float.Parse(itemDataBike["HelmetPriceList"][i]["Sovereigns"].ToString());
            HelmetItem[i].WarbondsCount = float.Parse(itemDataBike["HelmetPriceList"][i]["Warbonds"].ToString());
        }

    }

    /// <summary>
    /// Defence item table under "DefenceItemPriceList", stored in DegenceItemList elements.
    /// </summary>
    public void ProcessDefenceItemPriceList()
    {

        string Data = PlayFabLogin.playfabScript.DefenceItemPriceList;
        JsonData itemDataBike = JsonMapper.ToObject(Data);
        DefenceItem = new DegenceItemList[itemDataBike["DefenceItemPriceList"].Count];
        for (int i = 0; i < itemDataBike["DefenceItemPriceList"].Count; i++)
        {
            DefenceItem[i].ItemType = int.Parse(itemDataBike["DefenceItemPriceList"][i]["ItemType"].ToString());
            DefenceItem[i].SovereignsCount = float.Parse(itemDataBike["DefenceItemPriceList"][i]["Sovereigns"].ToString());
            DefenceItem[i].WarbondsCount = float.Parse(itemDataBike["DefenceItemPriceList"][i]["Warbonds"].ToString());
        }
    }



    /// <summary>
    /// Parses currency bundles from the key "CurrencyPriceList"; each entry needs WarbondsCount,
    /// SovereignsCount, WarbondsPrice and SovereignsPrice.
    /// </summary>
    public void ProcessPriceListCurency()
    {

        string Data = PlayFabLogin.playfabScript.CurrencyListPriceList;
        JsonData itemDataBike = JsonMapper.ToObject(Data);
        CurrencyPricrData = new CurrencyList[itemDataBike["CurrencyPriceList"].Count];
        for (int i = 0; i < itemDataBike["CurrencyPriceList"].Count; i++)
        {
            // Counts go through int.Parse, so a count written as "100.5" throws, while the price
            // keys below accept fractions such as 0.99.
            CurrencyPricrData[i].WarbondsCount = int.Parse(itemDataBike["CurrencyPriceList"][i]["WarbondsCount"].ToString());
            CurrencyPricrData[i].SovereignsCount = int.Parse(itemDataBike["CurrencyPriceList"][i]["SovereignsCount"].ToString());
            CurrencyPricrData[i].Warbondsprice = float.Parse(itemDataBike["CurrencyPriceList"][i]["WarbondsPrice"].ToString());
            CurrencyPricrData[i].Sovereignsprice = float.Parse(itemDataBike["CurrencyPriceList"][i]["SovereignsPrice"].ToString());
        }
    }



    private void ProcessBadgeCount(string jsonString)
    {

    }
}
