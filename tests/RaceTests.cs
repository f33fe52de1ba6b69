/*
 * Starts a war race in the constructor, then uses pause and resume to check how a short absence
 * moves the racers. Far from the end, everyone jumps 500 ahead and the race goes on. Close to the
 * end the race finishes, and a long gap finishes it as well. EndZ is the z position of the single
 * road end.
 */
using System;
using UnityEngine;
using Xunit;

public class RaceTests : SceneTest
{
    public RaceTests()
    {
        // Each test begins mid-race: the ready dialog, then the rankings toggle, then StartGame.
        Run("click UIControl StartWarBtn", "click UIControl RankingBtn", "call UIControl StartGame");
    }

    static float EndZ => RoadControl._instance.roadEndPosfList[0].transform.position.z;

    [Fact]
    public void TimeAwayUnderAMinuteMovesTheRacersAlong()
    {
        // An immediate pause and resume moves the player and every AI to z 500, and the race keeps
        // running.
        Run("pause", "resume");
        Assert.Equal(500, Player._instance.transform.localPosition.z);
        Assert.All(UIControl._instance.AIPlayers, ai => Assert.Equal(500, ai.transform.localPosition.z));
        Assert.True(UIControl._instance.isGame);

        // From 700 before the end, the same 500 jump lands 200 short of it, and rankingsDlg is
        // shown.
        Player._instance.transform.localPosition = new Vector3(0, 0, EndZ - 700);
        Run("pause", "resume");
        Assert.Equal(EndZ - 500, Player._instance.transform.localPosition.z);
        Assert.Equal(DlgId.rankingsDlg, UIControl._instance.GetDlgId());
    }

    [Fact]
    public void NearTheEndTheRaceFinishesAndItsResultShows()
    {
        // From 400 before the end, a 500 jump would pass it, so the race finishes. The player is
        // marked finished, the game stops, every AI ends, the rank reads "第1名", and ResultDlg
        // follows after about a second.
        Player._instance.transform.localPosition = new Vector3(0, 0, EndZ - 400);
        Run("pause", "resume");
        Assert.True(Player._instance.player.isFnish);
        Assert.False(UIControl._instance.isGame);
        Assert.All(UIControl._instance.AIPlayers, ai => Assert.True(ai.isAIEnd));
        Assert.Equal("第1名", RunDlg._instance.rankText.text);
        Run("wait 0.5");
        Assert.Equal(DlgId.rankingsDlg, UIControl._instance.GetDlgId());
        Run("wait 0.6");
        Assert.Equal(DlgId.ResultDlg, UIControl._instance.GetDlgId());
    }

    [Fact]
    public void AMinuteAwayFinishesTheRace()
    {
        Run("pause");
        // SetTime written an hour and 20 seconds in the past makes the resume a long absence. The
        // race finishes and the player's z stays at 0.
        GameData._instance.SetString("SetTime", DateTime.Now.AddHours(-1).AddSeconds(-20).ToString());
        Run("resume");
        Assert.Equal(0, Player._instance.transform.localPosition.z);
        Assert.True(Player._instance.player.isFnish);
        Assert.Equal("第1名", RunDlg._instance.rankText.text);
        Run("wait 1.1");
        Assert.Equal(DlgId.ResultDlg, UIControl._instance.GetDlgId());
    }
}
