/*
 * Refreshes the merge screen's badges from AppData.Instance. The red dot counts daily tasks that
 * have reached their goal but are not yet claimed, and the achievement texts show the running
 * totals.
 */
using UnityEngine;
using UnityEngine.UI;

/*
 * MergeDlg是合成界面（主界面），显示每日任务和成就
 * */
public class MergeDlg : MonoBehaviour
{
    public static MergeDlg _instance;

    [Header("每日任务可领取数量的红点")]
    public GameObject dailyMask;
    public Text dailyMaskNum;
    [Header("成就：看广告次数，累计里程，最远距离")]
    public Text adTimesText;
    public Text maxDisText;
    public Text bestDisText;
    [Header("滑动条")]
    public GameObject sliderBar;

    private void Awake()
    {
        _instance = this;
    }

    /// <summary>
    /// 刷新每日任务完成了还没有领取的数量
    /// </summary>
    public void RefreshDailyMaskNum()
    {
        AppData data = AppData.Instance;
        int[] nums = { data.mergeTimes_20, data.maxDis_5000, data.getGoldeggNum_100, data.getADTimes_5, data.useDiaTimes_5 };
        // Goals line up by index with nums and with isGetMask.
        int[] goals = { 20, 5000, 100, 5, 5 };
        int count = 0;
        for (int i = 0; i < goals.Length; i++)
        {
            // Example: mergeTimes_20 = 25 with isGetMask[0] = 0 counts; the same count with
            // isGetMask[0] = 1 does not.
            if (nums[i] >= goals[i] && data.isGetMask[i] == 0)
            {
                count++;
            }
        }
        dailyMaskNum.text = count.ToString();
        // The dot is hidden when nothing can be claimed, but the text is still set to 0.
        dailyMask.SetActive(count > 0);
    }

    /// <summary>
    /// 刷新成就数量
    /// </summary>
    public void RefreshAchieveNum()
    {
        adTimesText.text = AppData.Instance._GetADTimes.ToString();
        maxDisText.text = AppData.Instance._MaxDis.ToString();
        bestDisText.text = AppData.Instance._BestDis.ToString();
    }

    public void CloseSliderBarUI()
    {
        sliderBar.SetActive(false);
    }
}
