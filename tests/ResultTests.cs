/*
 * Opens ResultDlg2 by setting the game mode and calling ShowDlg. It then checks the reward text,
 * which buttons show, the payout per mode, how endless records are handled, the owed relive ad,
 * and the three exits: Get, triple and Back. Result reads the component from the dialog list on
 * each use, so it always sees the latest opening.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ResultTests : SceneTest
{
    static ResultDlg2 Result => Dlg(DlgId.resultDlg2).GetComponent<ResultDlg2>();

    static string Open(GameMode mode)
    {
        // The mode is set first so the dialog opens for that mode.
        UIControl._instance.gameMode = mode;
        return Run("call UIControl ShowDlg resultDlg2");
    }

    [Fact]
    public void PassedLevelRewardsTheRunsCoinsWithTripleAtOnceAndGetAfterTwoSeconds()
    {
        // A passed checkpoint level (isOpenNext, level 2) shows yesInfo with the run's 7 coins. At
        // first only the triple button shows, and Get appears after about 2 s.
        GameData._instance.SetInt("currentPointID", 2);
        Player._instance.player.isOpenNext = true;
        Player._instance.GetCoinNum = 7;
        Open(GameMode.Checkpoint);
        Assert.True(Result.yesInfo.activeSelf);
        Assert.Equal("金币：+7", Result.reward.text);
        Assert.True(Result.ThreeGetBtn.gameObject.activeSelf);
        Assert.False(Result.GetBtn.gameObject.activeSelf);
        Assert.False(Result.BackMainBtn.gameObject.activeSelf);
        Run("wait 2.1");
        Assert.True(Result.GetBtn.gameObject.activeSelf);
    }

    [Fact]
    public void CheckpointResultTellsTeachingLevelPassedAndFailedApart()
    {
        // With no currentPointID saved, a checkpoint result shows the teaching-level info and not
        // the other-mode info.
        Player._instance.GetCoinNum = 3;
        Open(GameMode.Checkpoint);
        Assert.True(Result.passTeachInfo.activeSelf);
        Assert.False(Result.otherModeInfo.activeSelf);

        // Level 1 with isFnish set still counts as the teaching level, so currentPointID reads 0.
        // Level 3 without isOpenNext shows noInfo with the run's 3 coins.
        GameData._instance.SetInt("currentPointID", 1);
        Player._instance.player.isFnish = true;
        // Switching to MergeDlg closes the result, so the next Open shows it afresh.
        Run("call UIControl ShowDlg MergeDlg");
        Open(GameMode.Checkpoint);
        Assert.Equal(0, Result.currentPointID);
        Assert.True(Result.passTeachInfo.activeSelf);

        GameData._instance.SetInt("currentPointID", 3);
        Run("call UIControl ShowDlg MergeDlg");
        Open(GameMode.Checkpoint);
        Assert.True(Result.noInfo.activeSelf);
        Assert.False(Result.yesInfo.activeSelf);
        Assert.Equal("金币：+3", Result.reward.text);
    }

    [Fact]
    public void PassedModesPayTheLevelsDiamondsTimesSpeedAndFailedOnlyTheRunsCoins()
    {
        // A passed mode pays its level's value instead of the 5 run coins: JumpGame level 1 pays
        // 35, SameBallGame level 2 pays 53 and WordGame level 3 pays 65.
        UserData._instance.getCoinNumOnce = 5;
        UserData._instance.isPass = true;
        UserData._instance.jumpCheckpointId = 1;
        UserData._instance.sameBallCheckPointId = 2;
        UserData._instance.wordGameCheckPointId = 3;
        foreach ((GameMode mode, double reward) in new[] { (GameMode.JumpGame, 35.0), (GameMode.SameBallGame, 53), (GameMode.WordGame, 65) })
        {
            Open(mode);
            Assert.Equal(reward, Result.EndCoinNum);
            Assert.True(Result.yesInfo.activeSelf);
            Run("call UIControl ShowDlg MergeDlg");
        }
        // A failed WordGame run pays only the 5 run coins and shows noInfo.
        UserData._instance.isPass = false;
        Open(GameMode.WordGame);
        Assert.Equal(5, Result.EndCoinNum);
        Assert.True(Result.noInfo.activeSelf);
    }

    [Fact]
    public void NoRewardShowsOnlyTheBackButton()
    {
        // With no run coins, only BackMainBtn shows, and Get never appears.
        Open(GameMode.JumpGame);
        Assert.True(Result.BackMainBtn.gameObject.activeSelf);
        Assert.False(Result.ThreeGetBtn.gameObject.activeSelf);
        Run("wait 2.1");
        Assert.False(Result.GetBtn.gameObject.activeSelf);
    }

    [Fact]
    public void EndlessNewRecordIsSavedAndUploadedButALowerScoreIsNot()
    {
        // After 3 s of an endless run, the first result is a record. It uploads the score, saves
        // EndlessMaxScore, shows Xinjilu and copies the score to maxDis_5000.
        Run("click UIControl EndlessGameBtn", "wait 3");
        string output = Open(GameMode.EndlessGame);
        int score = PlayerControl._instance.score;
        Assert.Contains("upload: " + score, output);
        Assert.Equal(score, GameData._instance.GetInt("EndlessMaxScore", 0));
        Assert.True(Result.Xinjilu.activeSelf);
        Assert.Equal(score + "M", Result.currentScore.text);
        Assert.Equal(score, AppData.Instance.maxDis_5000);

        // A shorter 1 s run uploads nothing and keeps the best score. _MaxDis holds the sum of
        // both runs' distances.
        Run("click UIControl EndlessGameBtn", "wait 1");
        output = Open(GameMode.EndlessGame);
        Assert.DoesNotContain("upload:", output);
        Assert.False(Result.Xinjilu.activeSelf);
        Assert.Equal(score + "M", Result.bestScore.text);
        Assert.Equal(score, AppData.Instance._BestDis);
        Assert.Equal(score + PlayerControl._instance.score, AppData.Instance._MaxDis);
    }

    [Fact]
    public void AnOwedReliveAdPlaysItsRewardVideoFirst()
    {
        // With isClickRelive set, opening the result first shows the reward video. That clears the
        // flag, raises getADTimes_5 from 4 to 5, sets dailyMaskNum to "2" and shows dailyMask. The
        // isGetMask list below then hides the mask.
        UserData._instance.isClickRelive = true;
        AppData.Instance.getADTimes_5 = 4;
        AppData.Instance.getGoldeggNum_100 = 100;
        string output = Open(GameMode.JumpGame);
        Assert.Contains("ad: show RewardVideo 01", output);
        Assert.False(UserData._instance.isClickRelive);
        Assert.Equal(5, AppData.Instance.getADTimes_5);
        Assert.Equal("2", MergeDlg._instance.dailyMaskNum.text);
        Assert.True(MergeDlg._instance.dailyMask.activeSelf);

        AppData.Instance.isGetMask = new List<int> { 0, 0, 1, 1, 0 };
        Run("call MergeDlg RefreshDailyMaskNum");
        Assert.False(MergeDlg._instance.dailyMask.activeSelf);
    }

    [Fact]
    public void GetAddsTheRewardAfterTheFlightThenOpensTheLevelChoice()
    {
        UserData._instance.getCoinNumOnce = 5;
        Open(GameMode.JumpGame);
        // Get starts the coin flight: after 1 s the screen is still resultDlg2. After 0.6 s more,
        // the 5 coins are added and ChoosePointDlg opens.
        Run("wait 2.1", "click ResultDlg2 GetBtn", "wait 1");
        Assert.Equal(DlgId.resultDlg2, UIControl._instance.GetDlgId());
        Run("wait 0.6");
        Assert.Equal(5, UserData._instance.CoinNum, 6);
        Assert.Equal(DlgId.ChoosePointDlg, UIControl._instance.GetDlgId());
    }

    [Fact]
    public void TripleWatchesTheRewardVideoUnlessAdsAreRemoved()
    {
        UserData._instance.getCoinNumOnce = 5;
        Open(GameMode.WordGame);
        // Triple sends statistics 167 and the reward video, adds 3 × 5 = 15 coins and counts one
        // ad view before opening ChoosePointDlg.
        string output = Run("click ResultDlg2 ThreeGetBtn", "wait 1.6");
        Assert.Contains("statistics: 167", output);
        Assert.Contains("ad: show RewardVideo 02", output);
        Assert.Equal(15, UserData._instance.CoinNum, 6);
        Assert.Equal(1, AppData.Instance._GetADTimes);
        Assert.Equal(DlgId.ChoosePointDlg, UIControl._instance.GetDlgId());

        // With isRemoveAD set, the vip mark shows and triple skips the video. It still adds 15
        // coins (30 in all) and the ad count stays 1. From an endless result it returns to
        // mainDlg.
        UserData._instance.isRemoveAD = true;
        Open(GameMode.EndlessGame);
        Assert.True(Result.vip.activeSelf);
        output = Run("click ResultDlg2 ThreeGetBtn", "wait 1.6");
        Assert.DoesNotContain("RewardVideo", output);
        Assert.Equal(30, UserData._instance.CoinNum, 6);
        Assert.Equal(1, AppData.Instance._GetADTimes);
        Assert.Equal(DlgId.mainDlg, UIControl._instance.GetDlgId());
    }

    [Fact]
    public void BackLeavesWithoutCoins()
    {
        UserData._instance.getCoinNumOnce = 5;
        Open(GameMode.JumpGame);
        // BackMain adds no coins, closes the result and opens the level choice.
        Run("click ResultDlg2 BackMain", "wait 2");
        Assert.Equal(0, UserData._instance.CoinNum);
        Assert.Equal(DlgId.ChoosePointDlg, UIControl._instance.GetDlgId());
        Assert.False(Dlg(DlgId.resultDlg2).activeSelf);
    }
}
