/*
 * Fills a game-end screen with a level's result. showEndPageWithValues reads the selected level
 * from PlayerPrefs and writes a defeat or victory header and stats into gameEndTxts. On victory it
 * also looks up that level's rewards through getVlauesInLevel, which caches some of them in
 * PlayerPrefs, and sends a claim event through PlayFabEvent.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameEndPage : MonoBehaviour
{
    public Text[] gameEndTxts;// (0-headerLbl, 1-warboundsLbl, 2-oversLbl, 3-expLbl, 4-ttkillsLbl, 5-maxslakesLbl, 6-lossLbls)
    public Renderer rend;

    /// <summary>
    /// Per-level reward tables indexed by level number. soverigns holds 24 entries and warBonds and
    /// xp hold 25, so a level index must fit the table it reads.
    /// </summary>
    int[] soverigns = new int[] {
        50, 50, 50, 50, 50, 500, 150, 150, 150, 100, 110, 120, 130, 300, 300, 300, 800, 300, 200, 210, 200, 600, 200, 200
    };
    int[] warBonds = new int[] {
        1,1,1,1,1,5,1,1,1,1,1,1,1,1,1,1,10,1,1,1,1,6,1,1,1
    };
    int[] xp = new int[] {
        100,200,300,400,500,600,700,800,900,1000,1100,1200,1300,1400,1500,1600,1700,1800,1900,2000,2100,2200,2300,2400,2500
    };

    /// <summary>
    /// Returns gameLvl's entry from the table chosen by catNeedToGet, or 0 for any other category.
    /// Bonds and sovereigns are also stored under Temp-prefixed keys.
    /// </summary>
    int getVlauesInLevel(int gameLvl, int catNeedToGet)
    {
        int valuInLvl=0;
        if (catNeedToGet == 0)//warBonds
        {
            valuInLvl = warBonds[gameLvl];
            PlayerPrefs.SetInt("TempwarBonds", valuInLvl);
        }
        else if(catNeedToGet == 1)//soverigns
        {
            valuInLvl = soverigns[gameLvl];
            PlayerPrefs.SetInt("Tempsoverigns", valuInLvl);
        }
        else if(catNeedToGet == 2)//xp
        {
            valuInLvl = xp[gameLvl];            
        }
        return valuInLvl;
    }

    void stopTime()
    {
        
    }

    /// <summary>
    /// show Game End page whith game stats!
    /// </summary>
    /// <param name="levelNo"></param>
    /// <param name="endType"></param>
    /// <param name="ttKills"></param>
    /// <param name="headShots"></param>
    /// <param name="Losses"></param>
    /// <param name="xpValue"></param>
    public void showEndPageWithValues(int levelNo, int endType, int ttKills, int headShots, int Losses, int xpValue)
    {
        // The levelNo argument is overwritten by the stored selection.
        levelNo = PlayerPrefs.GetInt("levelSelected");
        // endType 2 is a defeat: rewards show as zero and no claim event is sent.
        if (endType == 2)
        {
            gameEndTxts[0].text = "D E F E A T";
            gameEndTxts[1].text = "0";
            gameEndTxts[2].text = "0";
            gameEndTxts[3].text = "0";
        }
        else
        {
            gameEndTxts[0].text = "V I C T O R Y";
            gameEndTxts[1].text = "" + getVlauesInLevel(levelNo, 0);
            gameEndTxts[2].text = "" + getVlauesInLevel(levelNo, 1);
            gameEndTxts[3].text = "" + xpValue.ToString();

            PlayFabEvent.playfabEventScript.OnEventGameoverClaim("Gameover_ClaimRewards", (PlayerPrefs.GetInt("warBonds")), PlayerPrefs.GetInt("soverigns"), PlayerPrefs.GetInt("xpLevel"), PlayerPrefs.GetString("LevelNameEvent"), warBonds[levelNo], soverigns[levelNo]);
        }
        gameEndTxts[4].text = "" + headShots;
        gameEndTxts[5].text = "" + ttKills;
        gameEndTxts[6].text = "" + Losses;
        Invoke("stopTime", 0.3f);
    }
    void Start()
    {
        if (rend != null)
        {
            float scaleTex = 30f;
            float y = 30f;
            // Tiles the material's texture 30 times on each axis.
            rend.material.mainTextureScale = new Vector2(scaleTex, y);
        }
    }
}
