/*
 * Checks the main screen after UnityPlayer.Build: which dialog and tips open at start, what the
 * save keeps across Restart, how the online countdown and daily counters treat time away, and what
 * each menu button or toggle opens. Tests that fake time away first unload, then write timestamp
 * keys into GameData, then build again, so start-up reads the edited save.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MainScreenTests : SceneTest
{
    [Fact]
    public void GameStartShowsMergeDialogWithSignInAndBuildsTheRoad()
    {
        // A fresh save starts on MergeDlg with the sign-in tip (RewardTip) already open.
        Assert.Equal(DlgId.MergeDlg, UIControl._instance.GetDlgId());
        Assert.True(Tip(TipsId.RewardTip).activeSelf);
        // A single road end is built, placed beyond z 1000.
        Assert.Single(RoadControl._instance.roadEndPosfList);
        Assert.True(RoadControl._instance.roadEndPosfList[0].transform.position.z > 1000);
        Assert.EndsWith("在玩", UIControl._instance.currentPlayers[0].text);
    }

    [Fact]
    public void LaterStartRestoresNameAndOpensSignInOnlyWhileUnclaimed()
    {
        // PlayerID is written before Restart so the test can see that start-up reads the saved
        // name into MyName.
        GameData._instance.SetString("PlayerID", "小球");
        Restart();
        Assert.Equal("小球", UIControl._instance.MyName.text);
        Assert.True(Tip(TipsId.RewardTip).activeSelf);

        // Claiming the reward is what stops the sign-in tip from opening at the next start on the
        // same day.
        RewardTip._Instance.GetReward();
        Restart();
        Assert.False(Tip(TipsId.RewardTip).activeSelf);
    }

    [Fact]
    public void CoinsLastAndDailyCountersLastUntilTheNextDay()
    {
        UserData._instance.CoinNum = 10;
        // "hit jindan" sends a golden egg collision. getGoldeggNum_100 counts it and keeps the
        // count across a same-day restart.
        Run("hit jindan");
        Restart();
        Assert.Equal("10", UIControl._instance.coinText.text);
        Assert.Equal(1, AppData.Instance.getGoldeggNum_100);

        PlayerLoop.Unload();
        // lastLogIn set to yesterday in yyyyMMdd form makes the next build treat this as a new
        // day. The daily egg counter drops to 0 while the coins stay.
        GameData._instance.SetString("lastLogIn", DateTime.Now.AddDays(-1).ToString("yyyyMMdd"));
        UnityPlayer.Build();
        Assert.Equal(0, AppData.Instance.getGoldeggNum_100);
        Assert.Equal(10, UserData._instance.CoinNum);
    }

    [Fact]
    public void OnlineCountdownLosesTheTimeTheGameWasClosed()
    {
        PlayerLoop.Unload();
        // With 300 s saved and 120 s away, about 180 s of the countdown remain.
        GameData._instance.SetFloat("OnlineTime", 300);
        GameData._instance.SetString("LastTableTimer", DateTime.Now.AddMinutes(-2).ToString());
        UnityPlayer.Build();
        // 存档里的时间只到秒，离开的时间是2分钟到2分1秒
        Assert.InRange(UIControl._instance._time, 178.9f, 180);

        PlayerLoop.Unload();
        // Two hours away is more than the 300 s left, so the countdown stops at about zero instead
        // of going far below it.
        GameData._instance.SetString("LastTableTimer", DateTime.Now.AddHours(-2).ToString());
        UnityPlayer.Build();
        Assert.InRange(UIControl._instance._time, -0.1f, 0);

        PlayerLoop.Unload();
        // Unloading writes the current time to LastTableTimer, which the next start uses to
        // measure time away.
        Assert.InRange(DateTime.Now - DateTime.Parse(GameData._instance.GetString("LastTableTimer", "")), TimeSpan.Zero, TimeSpan.FromSeconds(2));
    }

    [Fact]
    public void MenuButtonsOpenTheirScreens()
    {
        // Each click is checked for what it opens and what it closes. TableBtn replaces the
        // sign-in tip, RedeemCodeBtn hides the notice tip, and CloseVersionBtn hides the version
        // panel.
        Run("click UIControl TypeBtn");
        Assert.Equal(DlgId.typeDlg, UIControl._instance.GetDlgId());
        Run("click UIControl TableBtn");
        Assert.True(Tip(TipsId.TableTip).activeSelf);
        Assert.False(Tip(TipsId.RewardTip).activeSelf);
        Run("click UIControl RedeemCodeBtn");
        Assert.True(UIControl._instance.redeemCodeTip.activeSelf);
        Assert.False(UIControl._instance.noticeTip.activeSelf);
        Run("click UIControl CloseVersionBtn");
        Assert.False(UIControl._instance.version.activeSelf);
    }

    [Fact]
    public void EnteringAModeSetsItAndCountsTheFirstModeOnce()
    {
        // Entering the first mode opens ChoosePointDlg, sends the statistics call with id 76 and
        // raises _gameTimes to 1. A second mode sends no statistics call of its own, and the count
        // of 1 survives a Restart.
        string output = Run("click UIControl JumpGameBtn");
        Assert.Equal(GameMode.JumpGame, UIControl._instance.gameMode);
        Assert.Equal(DlgId.ChoosePointDlg, UIControl._instance.GetDlgId());
        Assert.Contains("statistics: 76", output);
        Assert.Equal(1, GameData._instance.GetInt("_gameTimes", 0));

        output = Run("click UIControl WordGameBtn");
        Assert.DoesNotContain("statistics: 78", output);
        Restart();
        Assert.Equal(1, UserData._instance._gameTimes);
    }

    [Fact]
    public void TeachingLevelAndEndlessRunStart()
    {
        // The teaching level starts on checkpointRunDlg with the clock at "00:00" and the teach
        // info panel shown.
        Run("click UIControl StartTeachBtn");
        Assert.Equal(DlgId.checkpointRunDlg, UIControl._instance.GetDlgId());
        Assert.Equal("00:00", CheckpointRunDlg._instance.gameTime.text);
        Assert.True(GameInfo._instance.info.teachInfo.activeSelf);

        // After one second of the endless run the score is about 9 to 10. Clicking EndlessGameBtn
        // again restarts the score at 0.
        Run("click UIControl EndlessGameBtn", "wait 1");
        Assert.Equal(DlgId.RunIngDlg2, UIControl._instance.GetDlgId());
        Assert.True(GameInfo._instance.info.endlessInfo.activeSelf);
        Assert.False(GameInfo._instance.info.teachInfo.activeSelf);
        Assert.InRange(PlayerControl._instance.score, 9, 10);
        Run("click UIControl EndlessGameBtn");
        Assert.Equal(0, PlayerControl._instance.score);
    }

    [Fact]
    public void WarStartsOnceTheClickCountReachesTwo()
    {
        // The first StartWarBtn click opens readyDlg with every AI racer active. Toggling TypeBtn
        // moves to mainDlg, and one more StartWarBtn click reaches readyDlg again in WarMode.
        Run("click UIControl StartWarBtn");
        Assert.Equal(DlgId.readyDlg, UIControl._instance.GetDlgId());
        Assert.All(UIControl._instance.AIPlayers, ai => Assert.True(ai.gameObject.activeSelf));

        Run("toggle TypeBtn", "click UIControl StartWarBtn");
        Assert.Equal(DlgId.mainDlg, UIControl._instance.GetDlgId());
        Run("click UIControl StartWarBtn");
        Assert.Equal(DlgId.readyDlg, UIControl._instance.GetDlgId());
        Assert.Equal(GameMode.WarMode, UIControl._instance.gameMode);

        // ResultStartBtn returns to mainDlg, sets the mode back to Checkpoint and hides the AI
        // racers.
        Run("click UIControl ResultStartBtn");
        Assert.Equal(DlgId.mainDlg, UIControl._instance.GetDlgId());
        Assert.Equal(GameMode.Checkpoint, UIControl._instance.gameMode);
        Assert.All(UIControl._instance.AIPlayers, ai => Assert.False(ai.gameObject.activeSelf));
    }

    [Fact]
    public void RankingToggleIsRefusedWhileNoLevelIsChosen()
    {
        // With no currentPointID saved, the ranking toggle shows NoRankTip, turns every toggle off
        // and stays on MergeDlg.
        Run("toggle RankingBtn");
        Assert.True(Tip(TipsId.NoRankTip).activeSelf);
        Assert.All(UIControl._instance.Toggles, toggle => Assert.False(toggle.isOn));
        Assert.Equal(DlgId.MergeDlg, UIControl._instance.GetDlgId());

        // Once currentPointID is 2, the same toggle opens rankingsDlg. Switching to TableBtn
        // resets clickTimes to 0.
        GameData._instance.SetInt("currentPointID", 2);
        Run("toggle RankingBtn");
        Assert.Equal(DlgId.rankingsDlg, UIControl._instance.GetDlgId());
        Run("toggle TableBtn");
        Assert.True(Tip(TipsId.TableTip).activeSelf);
        Assert.Equal(0, UIControl._instance.clickTimes);
    }

    [Fact]
    public void RaceStartShowsTheSkinsAndSetsTheRacersGoing()
    {
        // curTank 2 selects the skin: of the first three player skins, only index 1 is active.
        AppData.Instance.curTank = 2;
        Run("click UIControl StartWarBtn");
        // Leftover per-run values are set first so the test can see that StartGame clears
        // getCoinNumOnce and isPass.
        UserData._instance.getCoinNumOnce = 9;
        UserData._instance.isPass = true;
        Run("call UIControl StartGame", "wait 1");
        Assert.Equal(new[] { false, true, false }, Player._instance._players.Take(3).Select(skin => skin.activeSelf));
        Assert.True(UIControl._instance.isGame);
        Assert.Equal(0, UserData._instance.getCoinNumOnce);
        Assert.False(UserData._instance.isPass);
        // After 1 s the player is at about z 30, and every AI is past z 0.
        Assert.InRange(Player._instance.transform.localPosition.z, 29, 31);
        Assert.All(UIControl._instance.AIPlayers, ai => Assert.True(ai.transform.localPosition.z > 0));
    }

    [Fact]
    public void FrameUpdateShowsCountersAndTheLotteryCountdown()
    {
        // 1500 coins display as "1.50K". A countdown starting at 90 shows "01:29" after half a
        // second of ticking, with the watch button shown and the lottery button hidden.
        UserData._instance.CoinNum = 1500;
        UIControl._instance._time = 90;
        Run("click UIControl TableBtn", "wait 0.5");
        Assert.Equal("1.50K", UIControl._instance.coinText.text);
        Assert.Equal("2/秒", UIControl._instance.getSpeedText.text);
        Assert.Equal("01:29", UIControl._instance.OnlineTime_Table.text);
        Assert.True(TableTip._intance.WatchBtn.gameObject.activeSelf);
        Assert.False(TableTip._intance.LuckBtn.gameObject.activeSelf);
        Assert.True(UIControl._instance.rewardTip.activeSelf);
        Run("wait 0.5");
        // t2 reaches 1 after another half second. CallBackNoGame, with isAD set, resets t2 to 0
        // and clears isAD.
        Assert.Equal(1, UIControl._instance.t2);
        UIControl._instance.isAD = true;
        Run("call UIControl CallBackNoGame");
        Assert.Equal(0, UIControl._instance.t2);
        Assert.False(UIControl._instance.isAD);

        PlayerLoop.Unload();
        // Unloading saves the remaining countdown: 90 minus about one second of waiting gives 89.
        Assert.Equal(89, GameData._instance.GetFloat("OnlineTime", 0), 0.01f);

        UnityPlayer.Build();
        // With the countdown at 0 and the day's sign-in claimed, the main label reads "00:00", the
        // lottery button shows and the reward tip stays closed.
        UIControl._instance._time = 0;
        Run("call RewardTip GetReward", "click UIControl TableBtn", "wait 0.1");
        Assert.Equal("00:00", UIControl._instance.OnlineTime_Main.text);
        Assert.True(TableTip._intance.LuckBtn.gameObject.activeSelf);
        Assert.False(UIControl._instance.rewardTip.activeSelf);
    }
}
