/*
 * Checks the rules popup and the saucer's collisions. "hit" and "stay" send trigger events for a
 * tagged object on the road, and LastChild reads the newest child of the road, pool or effect
 * parent to see what was hidden or spawned.
 */
using UnityEngine;
using Xunit;

public class PropTests : SceneTest
{
    /// <summary>
    /// Returns the last child of the parent's transform, the slot where the tests expect the object
    /// just placed or spawned.
    /// </summary>
    static GameObject LastChild(Component parent) => parent.transform.GetChild(parent.transform.childCount - 1).gameObject;

    [Fact]
    public void RulesPopupCloses()
    {
        Run("open RuleTip");
        Assert.True(FindRules().activeSelf);
        Run("click RuleTip CloseBtn");
        Assert.False(FindRules().activeSelf);
    }

    static GameObject FindRules()
    {
        Transform canvas = UIControl._instance.transform;
        // Searches the canvas children by name until it finds RuleTip; the test expects that child
        // to exist.
        for (int i = 0; ; i++)
        {
            if (canvas.GetChild(i).name == "RuleTip")
            {
                return canvas.GetChild(i).gameObject;
            }
        }
    }

    [Fact]
    public void SaucerSmashesObstaclesAndCollectsGoldenEggs()
    {
        // Hitting an obstacle hides it and its first grandchild, and spawns the effects5 effect.
        Run("hit Item_Obs");
        GameObject obstacle = LastChild(Road.Instance);
        Assert.False(obstacle.activeSelf);
        Assert.False(obstacle.transform.GetChild(0).GetChild(0).gameObject.activeSelf);
        Assert.Equal("effects5(Clone)", LastChild(EffectControl._instance).name);

        // A golden egg adds one to the egg count and 5 coins to the run. It hides the egg, spawns
        // items6 into OtherPool, plays the jindan clip and vibrates for 50 ms.
        string output = Run("hit jindan");
        Assert.Equal(1, AppData.Instance.getGoldeggNum_100);
        Assert.Equal(5, UserData._instance.getCoinNumOnce);
        Assert.False(LastChild(Road.Instance).activeSelf);
        Assert.Equal("items6(Clone)", LastChild(OtherPool._instance).name);
        Assert.Equal("jindan", AudioManager._instance.effectSource.clip.name);
        Assert.Contains("vibrate: 50ms", output);

        // "stay" events collect a second egg (5 + 5 = 10 coins) and hide the obstacle as well.
        Run("stay jindan", "stay Item_Obs");
        Assert.Equal(2, AppData.Instance.getGoldeggNum_100);
        Assert.Equal(10, UserData._instance.getCoinNumOnce);
        Assert.False(LastChild(Road.Instance).activeSelf);
    }

    [Fact]
    public void ObstacleOutsideATaggedGroupIsHiddenAlone()
    {
        // Builds an untagged group with the tagged obstacle as its grandchild and sends it
        // straight to the saucer's OnTriggerEnter. Only the obstacle is hidden; the group stays
        // active.
        GameObject group = new GameObject("group");
        GameObject middle = new GameObject("middle");
        GameObject obstacle = new GameObject("obstacle") { tag = "Item_Obs" };
        middle.transform.parent = group.transform;
        obstacle.transform.parent = middle.transform;
        Player._instance.player.Feidie.Send("OnTriggerEnter", obstacle.AddComponent<Collider>());
        Assert.False(obstacle.activeSelf);
        Assert.True(group.activeSelf);
    }
}
