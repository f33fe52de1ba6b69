// Stand-in for the ad, statistics and vibration SDK bridge: prints each call; a reward video counts
// as watched to its end and calls back at once.
using System;

public class SDKTool
{
    public static SDKTool _instan = new SDKTool();

    public void ShowAd(string adType, string id, Action callback)
    {
        Console.WriteLine("ad: show " + adType + " " + id);
        if (adType == AdType.RewardVideo.ToString())
        {
            callback?.Invoke();
        }
    }

    public void HideAd(string adType, string id)
    {
        Console.WriteLine("ad: hide " + adType + " " + id);
    }

    public void UMStatistics(int id, string name)
    {
        Console.WriteLine("statistics: " + id + " " + name);
    }

    public void TrackStatistics(string eventName)
    {
        Console.WriteLine("track: " + eventName);
    }

    public void Vibrations(int ms, bool strong)
    {
        Console.WriteLine("vibrate: " + ms + "ms");
    }
}
