/*
 * Shows a daily reward pop-up once a configured number of hours has passed since the last claim,
 * and grants that day's reward when claimed. ButtonInitialzation must run first, because Update
 * does nothing until it has loaded the wait, the last claim time and the day counter. Update then
 * checks the elapsed time every frame and, when the wait is reached, opens the pop-up a second
 * later and fills five day boxes. A claim adds to the PlayerPrefs currency, then stores the claim
 * time and the next day counter.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class DailyRewardScript : MonoBehaviour
{
    public Text[] dailyRewardBoxText;

    public GameObject dailyRewardPopUp;

    public Text[] CashCountText, GoldCountText;

    private int dailyRewardCount;

    public GameObject activeBox, disableBox, activeRewardBox;

    [HideInInspector]
    public DateTime DailyREwardActiveTime, EndTime;

    [HideInInspector]
    public TimeSpan LifeSpanDiffence, LifeSpan;

    private bool isInitialized, isBtnClick;
    private bool isTimecheck = true;
    public GameObject closeBtn;

    public Animator dailyRewardAnim;
    public Text GoldCountTextBar, CashCountTextBar;
    // Start is called before the first frame update
    void Start()
    {
    }

    public void ButtonInitialzation()
    {
        StoreJson.Instance.ProcessGameDBList();
        // The wait is read from the first GameDB entry as hours, after ProcessGameDBList runs.
        LifeSpan = TimeSpan.FromHours(StoreJson.Instance.GameDB[0].dailyRewardTime);
        // Column 3 of COMMON row 0 holds the last claim time and column 4 the day counter;
        // BtnClick writes both back.
        DailyREwardActiveTime = Convert.ToDateTime(StoreDataBase.Instance.getUserDetilas("COMMON", 0, 3));
        dailyRewardCount = Convert.ToInt32(StoreDataBase.Instance.getUserDetilas("COMMON", 0, 4));
        isInitialized = true;
    }
    private void DataFetch()
    {
        // counter is the RewardDB index for the first box: the day count minus one, or 0 when the
        // count is 0. For example, a count of 3 shows Days 3 to 7 with rewards from RewardDB[2] to
        // RewardDB[6], so RewardDB needs at least counter + 5 entries.
        int counter = 0;
        if (dailyRewardCount > 0)
        {
            counter = dailyRewardCount - 1;
        }
        StoreJson.Instance.ProcessDailyRewardList();
        dailyRewardBoxText[0].text = "Day " + dailyRewardCount.ToString();
        dailyRewardBoxText[1].text = "Day " + (dailyRewardCount + 1).ToString();
        dailyRewardBoxText[2].text = "Day " + (dailyRewardCount + 2).ToString();
        dailyRewardBoxText[3].text = "Day " + (dailyRewardCount + 3).ToString();
        dailyRewardBoxText[4].text = "Day " + (dailyRewardCount + 4).ToString();
        for (int i = 0; i < 5; i++)
        {
            CashCountText[i].text = StoreJson.Instance.RewardDB[counter].WarbondsCount.ToString();
            GoldCountText[i].text = StoreJson.Instance.RewardDB[counter].SovereignsCount.ToString();
            counter++;
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (isInitialized && isTimecheck)
        {
            EndTime = UnbiasedTime.Instance.Now();
            LifeSpanDiffence = EndTime.Subtract(DailyREwardActiveTime);
            // Both spans are cut to whole seconds before comparing, so with a 24-hour wait the
            // pop-up fires once 86400 seconds have elapsed.
            if ((int)LifeSpan.TotalSeconds <= (int)LifeSpanDiffence.TotalSeconds)
            {
                // Nothing in this class sets this flag back to true, so the pop-up is scheduled at
                // most once per instance.
                isTimecheck = false;
                Invoke("CallDaillyRewards", 1f);
            }
        }
    }
    private void CallDaillyRewards()
    {
        dailyRewardPopUp.SetActive(true);
        DataFetch();
    }
    public void BtnClick(int type)
    {
        switch (type)
        {
            // Type 0 only hides the pop-up, while type 1 performs the claim.
            case 0:
                dailyRewardPopUp.SetActive(false);
                break;
            case 1:
                // isBtnClick blocks a second claim, and it is never reset in this class.
                if (!isBtnClick)
                {
                    isBtnClick = true;
                    closeBtn.SetActive(true);
                    dailyRewardAnim.SetTrigger("claim");
                    // The claim reads the reward of the first box filled by DataFetch.
                    PlayerPrefs.SetInt("warBonds", PlayerPrefs.GetInt("warBonds") + StoreJson.Instance.RewardDB[Mathf.Max(dailyRewardCount - 1, 0)].WarbondsCount);
                    PlayerPrefs.SetInt("soverigns", PlayerPrefs.GetInt("soverigns") + StoreJson.Instance.RewardDB[Mathf.Max(dailyRewardCount - 1, 0)].SovereignsCount);
                    GoldCountTextBar.text = PlayerPrefs.GetInt("soverigns").ToString();
                    CashCountTextBar.text = PlayerPrefs.GetInt("warBonds").ToString();
                    disableBox.SetActive(false);
                    activeRewardBox.SetActive(true);
                    // The stored claim time becomes the start of the next wait that
                    // ButtonInitialzation reads.
                    StoreDataBase.Instance.editUserDetilas("COMMON", 0, 3, UnbiasedTime.Instance.Now().ToString());
                    // The counter wraps after 8: a claim on day 8 stores 1, and a claim on day 3
                    // stores 4.
                    if (dailyRewardCount >= 8)
                    {
                        StoreDataBase.Instance.editUserDetilas("COMMON", 0, 4, (1).ToString());
                    }
                    else
                    {
                        StoreDataBase.Instance.editUserDetilas("COMMON", 0, 4, (dailyRewardCount + 1).ToString());
                    }

                    // Schedules a local notification through PlayFabLogin, passing 300 and the
                    // message.
                    PlayFabLogin.playfabScript.LocalNotificationCall(300, "Collect Your Rewards: Daily rewards are Ready");
                }
                break;
        }
    }

  
    /// <summary>
    /// Has the same effect as BtnClick with type 0.
    /// </summary>
    void ClosePopUp()
    {
        dailyRewardPopUp.SetActive(false);
    }
}
