/*
 * Drives coin and counter animations through UIControl and checks that each counter changes only
 * after its animation time has passed. Fly starts a flight of ten coin objects toward coinEnd.
 * Flying counts the coins still in the air. Each test moves scene time forward with "wait" and
 * then reads UserData, AppData and the label texts.
 */
using UnityEngine;
using Xunit;

public class CoinTests : SceneTest
{
    static void Fly(double amount, int type)
    {
        UIControl ui = UIControl._instance;
        // The third argument is how many coin objects fly, and the fourth is the amount to add. At
        // 0.85 s there are still 10 clones and no coins, so the whole amount lands only when the
        // flight ends.
        ui.CollectCoin(ui.coinEnd.transform, ui.coinEnd, 10, amount, type);
    }

    [Fact]
    public void CoinFlightAddsTheWholeAmountOnlyAfterItsEnd()
    {
        Fly(30, 0);
        Run("wait 0.85");
        Assert.Equal(0, UserData._instance.CoinNum);
        Assert.Equal(10, Flying());
        Run("wait 0.6");
        // Precision 6 rounds both values to six decimals before comparing them.
        Assert.Equal(30, UserData._instance.CoinNum, 6);
        Assert.Equal(0, Flying());
    }

    static int Flying()
    {
        Transform canvas = UIControl._instance.transform;
        int count = 0;
        for (int i = 0; i < canvas.childCount; i++)
        {
            // This matches the name Unity gives instantiated copies, so no other child of the
            // canvas is counted.
            count += canvas.GetChild(i).name == "coinObj(Clone)" ? 1 : 0;
        }
        return count;
    }

    [Fact]
    public void DiamondHeartAndUltimatePropFlightsAddToTheirCounters()
    {
        // OpenBoxTip is opened first because the type 3 flight also updates its R_propNum label,
        // which is checked below.
        Run("open OpenBoxTip");
        // Types 1, 2 and 3 add to DiamondNum, _xinNum and R_propNum in turn. The type 3 flight
        // also sets the label on MainDlg.
        Fly(4, 1);
        Fly(3, 2);
        Fly(2, 3);
        Run("wait 1.5");
        Assert.Equal(4, UserData._instance.DiamondNum, 6);
        Assert.Equal(3, UserData._instance._xinNum, 6);
        Assert.Equal(2, AppData.Instance.R_propNum, 6);
        Assert.Equal("2", OpenBoxTip._instance.R_propNum.text);
        Assert.Equal("2", MainDlg._instance.R_propNum.text);
    }

    [Fact]
    public void CounterAnimationsChangeTheCountersWhenTheyEnd()
    {
        UserData._instance.CoinNum = 20;
        // Right after the call the count is still 20. After 0.1 s both UserData and AppData hold
        // 15.
        Run("call UIControl ReduceCoinNum 5");
        Assert.Equal(20, UserData._instance.CoinNum);
        Run("wait 0.1");
        Assert.Equal(15, UserData._instance.CoinNum);
        Assert.Equal(15, AppData.Instance.CoinNum);

        Run("call UIControl AddSkinNum 4", "wait 0.5");
        Assert.Equal(0, UserData._instance.SkinNum);
        Run("wait 0.6");
        Assert.Equal(4, UserData._instance.SkinNum);
        Assert.False(UIControl._instance.AddSkin.activeSelf);

        // isThreeGet is set first so the test can see that AddSkinNum clears it at once. After the
        // animation the saved "Skin" key matches the in-memory count.
        UserData._instance.isThreeGet = true;
        Run("call UIControl AddSkinNum 7");
        Assert.False(UserData._instance.isThreeGet);
        Run("wait 1.5");
        Assert.Equal(10, UserData._instance.SkinNum);
        Assert.Equal(10, GameData._instance.GetInt("Skin", 0));

        UserData._instance.isThreeGet = true;
        // AddCoinNum clears isThreeGet at the moment of the call as well.
        Run("call UIControl AddCoinNum 3");
        Assert.False(UserData._instance.isThreeGet);
    }
}
