/*
 * Checks the daily sign-in tip. StartTheNextDayAfter unloads, writes logInNum and yesterday's
 * lastLogIn, then builds again, so start-up counts a new login day.
 */
using System;
using UnityEngine;
using Xunit;

public class SignInTests : SceneTest
{
    static RewardTip Sign => RewardTip._Instance;

    static void StartTheNextDayAfter(int logins)
    {
        PlayerLoop.Unload();
        GameData._instance.SetInt("logInNum", logins);
        GameData._instance.SetString("lastLogIn", DateTime.Now.AddDays(-1).ToString("yyyyMMdd"));
        UnityPlayer.Build();
    }

    [Fact]
    public void FirstOpenOfTheDayCountsALoginAndGetRewardClaimsTheDay()
    {
        // The first start counts one login, sets firstDay, marks day 0 current and day 1 not yet,
        // and shows GetBtn.
        Assert.Equal(1, GameData._instance.GetInt("logInNum", 0));
        Assert.True(Sign.firstDay);
        Assert.True(Sign.current[0].activeSelf);
        Assert.True(Sign.notyet[1].activeSelf);
        Assert.True(Sign.GetBtn.activeSelf);

        // GetReward saves getReward as 1, marks day 0 claimed, opens OpenBoxTip with 20 diamonds
        // and sends statistics 111. OpenBoxTip's GetBtn then adds the 20 diamonds after its
        // flight, and the total survives a restart.
        string output = Run("call RewardTip GetReward");
        Assert.Equal(1, GameData._instance.GetInt("getReward", 0));
        Assert.True(Sign.yiling[0].activeSelf);
        Assert.True(Tip(TipsId.OpenBoxTip).activeSelf);
        Assert.Equal("钻石20", OpenBoxTip._instance.RewardT.text);
        Assert.Equal(20, OpenBoxTip._instance.addNum);
        Assert.Equal(DlgId.MergeDlg, UIControl._instance.GetDlgId());
        Assert.False(MergeDlg._instance.sliderBar.activeSelf);
        Assert.Contains("statistics: 111", output);

        Run("click OpenBoxTip GetBtn", "wait 1.5");
        Assert.Equal(20, UserData._instance.DiamondNum);
        Assert.False(Tip(TipsId.OpenBoxTip).activeSelf);
        Restart();
        Assert.Equal("20", UIControl._instance.diamondText.text);
    }

    [Fact]
    public void ASecondOpenThatDayKeepsTheClaimedDay()
    {
        // Reopening through RewardBtn on the same day keeps both counters at 1 and hides GetBtn.
        Run("call RewardTip GetReward", "call RewardTip Close", "click UIControl RewardBtn");
        Assert.False(Sign.firstDay);
        Assert.Equal(1, GameData._instance.GetInt("logInNum", 0));
        Assert.Equal(1, GameData._instance.GetInt("getReward", 0));
        Assert.False(Sign.GetBtn.activeSelf);
        Run("call RewardTip Close");
        Assert.False(Tip(TipsId.RewardTip).activeSelf);
    }

    [Fact]
    public void DayNGivesTenTimesNPlusOneDiamondsAfterTheVideo()
    {
        // After 10 logins the next day is login 11, and the week index is (11 − 1) mod 7 = 3. Days
        // 0 to 2 show as claimed and day 3 as current. The rewards match 10 × (index + 2): index 3
        // gives 50 and index 0 gives 20.
        StartTheNextDayAfter(10);
        Assert.True(Sign.yiling[2].activeSelf);
        Assert.True(Sign.current[3].activeSelf);

        string output = Run("call RewardTip WatchGet");
        Assert.Contains("ad: show RewardVideo 34", output);
        Assert.Equal(11, GameData._instance.GetInt("logInNum", 0));
        Assert.Equal("钻石50", OpenBoxTip._instance.RewardT.text);
        Assert.Equal("不差钱", OpenBoxTip._instance.getButtonShow.text);
        // The watched sign-in video also counts toward getADTimes_5.
        Assert.Equal(1, AppData.Instance.getADTimes_5);
        Assert.True(Sign.yiling[3].activeSelf);
    }

    [Fact]
    public void TheEighthDayStartsTheWeekAgain()
    {
        // Seven logins followed by a new day make login 8, which wraps to index 0 and the
        // 20-diamond reward.
        StartTheNextDayAfter(7);
        Assert.True(Sign.current[0].activeSelf);
        Run("call RewardTip GetReward");
        Assert.True(Tip(TipsId.OpenBoxTip).activeSelf);
        Assert.Equal("钻石20", OpenBoxTip._instance.RewardT.text);
    }
}
