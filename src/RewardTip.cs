/*
 * Shows a seven-day sign-in calendar and pays out the current day's diamond reward. OnEnable reads
 * the stored login count and claim flag from GameData and asks UserData.CheckLastLogIn whether a
 * new day has begun. It then sets each day slot to one of three states (claimed, today, not yet)
 * and shows or hides the claim button. GetReward claims directly, and WatchGet claims only from a
 * rewarded-video callback; both mark the day claimed, save the flag, fill OpenBoxTip with 20 to 80
 * diamonds by cycle day, and open MergeDlg. Both rely on currentNum, which OnEnable must have set
 * first. Close hides the panel and the banner ad.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using LitJson;

/// <summary>
/// 签到台历（红包）
/// </summary>
public class RewardTip : MonoBehaviour
{

    /// <summary>
    /// Set in Awake, so it points at whichever instance awoke last; other scripts reach the panel
    /// through it.
    /// </summary>
    public static RewardTip _Instance = null;

    /// <summary>
    /// Assigned in the Inspector; nothing in this class reads it.
    /// </summary>
    public GameObject buttonList;
    public GameObject CoinObj;

    /// <summary>
    /// Claim button; it is visible only while today's reward is still unclaimed.
    /// </summary>
    public GameObject GetBtn;

    /// <summary>
    /// These three lists run in parallel: index i in each belongs to the same day slot, and each
    /// painting pass leaves exactly one of the three active. Every loop runs to yiling.Count and
    /// also indexes current and notyet, so those two need at least as many entries.
    /// </summary>
    public List<GameObject> yiling=new List<GameObject>();
    public List<GameObject> current = new List<GameObject>();
    public List<GameObject> notyet = new List<GameObject>();

    /// <summary>
    /// Copied from UserData on enable and used as the GameData key under which today's date string
    /// is stored.
    /// </summary>
    string lastLogIn;
    /// <summary>
    /// Running count of distinct login days, persisted as "logInNum" and raised by one on each new
    /// day.
    /// </summary>
    int _logInNum;
    /// <summary>
    /// Slot index within the seven-day cycle. For example, a count of 9 gives (9 - 1) % 7 = 1, the
    /// second slot.
    /// </summary>
    int currentNum;//从0开始
    /// <summary>
    /// In-memory copy of the persisted "getReward" flag. It is reset on a new day and set to 1 by
    /// either claim path.
    /// </summary>
    int getReward;//当天领取过没有，1表示领取过，0表示没有领取过

    /// <summary>
    /// True only when the latest OnEnable found a new day; this class sets it but never reads it.
    /// </summary>
    public bool firstDay = false;

    void Awake()
    {
        // Runs before OnEnable on first activation, so the static reference exists before the
        // calendar is painted.
        _Instance = this;
    }
    void OnEnable()
    {
        Debug.Log("TTP RewardTipRDlg+");
        //Banner广告
        SDKTool._instan.ShowAd(AdType.Banner.ToString(), "17", null);


        // Read on every enable rather than cached once, because the panel is deactivated by Close
        // and re-enabled later.
        lastLogIn = UserData._instance.lastLogIn;
        //领取过没有
        getReward = GameData._instance.GetInt("getReward", 0);//当天领取过没有，1表示领取过，0表示没有领取过
        // The button starts hidden; only the branches that leave today claimable turn it back on.
        GetBtn.SetActive(false);
        _logInNum = GameData._instance.GetInt("logInNum", 0);
        // C# keeps the sign of the dividend in %, so a stored count of 0 gives -1 here, and no
        // slot then meets i <= currentNum. This first pass marks every slot up to and including
        // currentNum as claimed. Every branch below repaints all slots again.
        currentNum = (_logInNum - 1) % 7;
        for (int i = 0; i < yiling.Count; i++)
        {
            if (i <= currentNum)
            {
                yiling[i].SetActive(true);
                current[i].SetActive(false);
                notyet[i].SetActive(false);
            }
            else
            {
                yiling[i].SetActive(false);
                current[i].SetActive(false);
                notyet[i].SetActive(true);
            }
        }
        // A return of 1 is treated as the first opening on a new calendar day. Any other value
        // means the player has already opened the game today.
        if (UserData._instance.CheckLastLogIn() == 1)
        {
            firstDay = true;//首次登陆
            // The flag is cleared in both memory and GameData before the count moves, so the new
            // day always starts unclaimed.
            getReward = 0;//首先将领取状态置为0
            Debug.LogError("今天第一次登陆..." + _logInNum);
            GameData._instance.SetInt("getReward", 0);
            // Raised and saved immediately, so reopening the panel later the same day does not
            // count the day twice.
            _logInNum++;
            GameData._instance.SetInt("logInNum", _logInNum);
            // The date is formatted as yyyy-MM-dd and then stripped of dashes, leaving eight
            // digits. It is saved under the key held in lastLogIn, not under a fixed name.
            GameData._instance.SetString(lastLogIn, DateTime.Now.ToString("yyyy-MM-dd").Replace("-", string.Empty));


            // Recomputed after the increment so the day that has just begun becomes the current
            // slot. For example, a count going from 7 to 8 gives (8 - 1) % 7 = 0, and the cycle
            // restarts at the first slot.
            currentNum = (_logInNum - 1) % 7;
            // Three-way paint: slots before currentNum show as claimed, currentNum shows as today,
            // and later slots show as not yet reached.
            for (int i = 0; i < yiling.Count; i++)
            {
                if (i < currentNum)
                {
                    yiling[i].SetActive(true);
                    current[i].SetActive(false);
                    notyet[i].SetActive(false);
                }
                else if (i == currentNum)
                {
                    yiling[i].SetActive(false);
                    current[i].SetActive(true);
                    notyet[i].SetActive(false);
                }
                else
                {
                    yiling[i].SetActive(false);
                    current[i].SetActive(false);
                    notyet[i].SetActive(true);
                }
            }
            // A new day always leaves the reward claimable.
            GetBtn.SetActive(true);
        }
        else
        {
            // Same-day reopen: the count is not changed, so currentNum comes from the stored value
            // alone.
            firstDay = false;//非首次登陆
            // The reward is still unclaimed today, so the slots are repainted with today
            // highlighted and the button is offered again.
            if (getReward == 0)//当天没有领取过
            {

                currentNum = (_logInNum - 1) % 7;
                for (int i = 0; i < yiling.Count; i++)
                {
                    if (i < currentNum)
                    {
                        yiling[i].SetActive(true);
                        current[i].SetActive(false);
                        notyet[i].SetActive(false);
                    }
                    else if (i == currentNum)
                    {
                        yiling[i].SetActive(false);
                        current[i].SetActive(true);
                        notyet[i].SetActive(false);
                    }
                    else
                    {
                        yiling[i].SetActive(false);
                        current[i].SetActive(false);
                        notyet[i].SetActive(true);
                    }
                }
                GetBtn.SetActive(true);
            }
            else//当天领取过
            {
                // Already claimed today. The painting is the same as the unclaimed branch, so
                // today's slot shows its "current" object, not its claimed one; only the hidden
                // button differs.
                currentNum = (_logInNum - 1) % 7;
                for (int i = 0; i < yiling.Count; i++)
                {
                    if (i < currentNum)
                    {
                        yiling[i].SetActive(true);
                        current[i].SetActive(false);
                        notyet[i].SetActive(false);
                    }
                    else if (i == currentNum)
                    {
                        yiling[i].SetActive(false);
                        current[i].SetActive(true);
                        notyet[i].SetActive(false);
                    }
                    else
                    {
                        yiling[i].SetActive(false);
                        current[i].SetActive(false);
                        notyet[i].SetActive(true);
                    }
                }
                // Keeping the button hidden is the only thing that stops a second claim on the
                // same day.
                GetBtn.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 直接领取
    /// </summary>
    public void GetReward()
    {
        // Closes MergeDlg's slider UI and resets the toggles before the reward popup opens.
        MergeDlg._instance.CloseSliderBarUI();
        SDKTool._instan.UMStatistics(111, "签到直接领取");
        UIControl._instance.ResetToggles();

        List<RoleInfo> RList = ConfigList._instance.RoleConfig._RoleInfo;//每日签到奖励





        // Saved before the popup is built, so if the panel is enabled again the same day, OnEnable
        // sees 1 and keeps the button hidden.
        getReward = 1;
        GameData._instance.SetInt("getReward", getReward);
        // Only today's slot is switched to claimed. This indexes the lists with the currentNum
        // left by the latest OnEnable.
        yiling[currentNum].SetActive(true);
        current[currentNum].SetActive(false);
        notyet[currentNum].SetActive(false);


        // Switches on the 1-based cycle day, and the amount is 10 × (day + 1). For example, day 3
        // (currentNum 2) gives 40 diamonds. A value outside 1 to 7 matches no case, and then no
        // popup opens.
        switch (currentNum + 1)
        {
            case 1:
                {
                    // Each case opens the tip first and then fills its label, amount and text. It
                    // hides every reward icon except Diamond.
                    UIControl._instance.ShowTips(TipsId.OpenBoxTip);
                    OpenBoxTip._instance.getButtonShow.text = "关闭";
                    OpenBoxTip._instance.addNum = 20d;
                    OpenBoxTip._instance.RewardT.text = "钻石20";
                    OpenBoxTip._instance.isThreeShow = true;

                    OpenBoxTip._instance.Skin.SetActive(false);
                    OpenBoxTip._instance.Prop_Feidie.SetActive(false);
                    OpenBoxTip._instance.Prop_Hudun.SetActive(false);
                    OpenBoxTip._instance.Ball.SetActive(false);
                    OpenBoxTip._instance.Coin.SetActive(false);
                    OpenBoxTip._instance.Diamond.SetActive(true);
                    OpenBoxTip._instance.Xin.SetActive(false);
                    OpenBoxTip._instance.R_prop.SetActive(false);
                    break;
                }
            case 2:
                {
                    UIControl._instance.ShowTips(TipsId.OpenBoxTip);
                    OpenBoxTip._instance.getButtonShow.text = "关闭";
                    OpenBoxTip._instance.addNum = 30d;
                    OpenBoxTip._instance.RewardT.text = "钻石30";
                    OpenBoxTip._instance.isThreeShow = true;

                    OpenBoxTip._instance.Skin.SetActive(false);
                    OpenBoxTip._instance.Prop_Feidie.SetActive(false);
                    OpenBoxTip._instance.Prop_Hudun.SetActive(false);
                    OpenBoxTip._instance.Ball.SetActive(false);
                    OpenBoxTip._instance.Coin.SetActive(false);
                    OpenBoxTip._instance.Diamond.SetActive(true);
                    OpenBoxTip._instance.Xin.SetActive(false);
                    OpenBoxTip._instance.R_prop.SetActive(false);
                    break;
                }
            case 3:
                {
                    UIControl._instance.ShowTips(TipsId.OpenBoxTip);
                    OpenBoxTip._instance.getButtonShow.text = "关闭";
                    OpenBoxTip._instance.addNum = 40d;
                    OpenBoxTip._instance.RewardT.text = "钻石40";
                    OpenBoxTip._instance.isThreeShow = true;

                    OpenBoxTip._instance.Skin.SetActive(false);
                    OpenBoxTip._instance.Prop_Feidie.SetActive(false);
                    OpenBoxTip._instance.Prop_Hudun.SetActive(false);
                    OpenBoxTip._instance.Ball.SetActive(false);
                    OpenBoxTip._instance.Coin.SetActive(false);
                    OpenBoxTip._instance.Diamond.SetActive(true);
                    OpenBoxTip._instance.Xin.SetActive(false);
                    OpenBoxTip._instance.R_prop.SetActive(false);
                    break;
                }
            case 4:
                {
                    UIControl._instance.ShowTips(TipsId.OpenBoxTip);
                    OpenBoxTip._instance.getButtonShow.text = "关闭";
                    OpenBoxTip._instance.addNum = 50d;
                    OpenBoxTip._instance.RewardT.text = "钻石50";
                    OpenBoxTip._instance.isThreeShow = true;

                    OpenBoxTip._instance.Skin.SetActive(false);
                    OpenBoxTip._instance.Prop_Feidie.SetActive(false);
                    OpenBoxTip._instance.Prop_Hudun.SetActive(false);
                    OpenBoxTip._instance.Ball.SetActive(false);
                    OpenBoxTip._instance.Coin.SetActive(false);
                    OpenBoxTip._instance.Diamond.SetActive(true);
                    OpenBoxTip._instance.Xin.SetActive(false);
                    OpenBoxTip._instance.R_prop.SetActive(false);
                    break;
                }
            case 5:
                {
                    UIControl._instance.ShowTips(TipsId.OpenBoxTip);
                    OpenBoxTip._instance.getButtonShow.text = "关闭";
                    OpenBoxTip._instance.addNum = 60d;
                    OpenBoxTip._instance.RewardT.text = "钻石60";
                    OpenBoxTip._instance.isThreeShow = true;

                    OpenBoxTip._instance.Skin.SetActive(false);
                    OpenBoxTip._instance.Prop_Feidie.SetActive(false);
                    OpenBoxTip._instance.Prop_Hudun.SetActive(false);
                    OpenBoxTip._instance.Ball.SetActive(false);
                    OpenBoxTip._instance.Coin.SetActive(false);
                    OpenBoxTip._instance.Diamond.SetActive(true);
                    OpenBoxTip._instance.Xin.SetActive(false);
                    OpenBoxTip._instance.R_prop.SetActive(false);
                    break;
                }
            case 6:
                {
                    UIControl._instance.ShowTips(TipsId.OpenBoxTip);
                    OpenBoxTip._instance.getButtonShow.text = "关闭";
                    OpenBoxTip._instance.addNum = 70d;
                    OpenBoxTip._instance.RewardT.text = "钻石70";
                    OpenBoxTip._instance.isThreeShow = true;

                    OpenBoxTip._instance.Skin.SetActive(false);
                    OpenBoxTip._instance.Prop_Feidie.SetActive(false);
                    OpenBoxTip._instance.Prop_Hudun.SetActive(false);
                    OpenBoxTip._instance.Ball.SetActive(false);
                    OpenBoxTip._instance.Coin.SetActive(false);
                    OpenBoxTip._instance.Diamond.SetActive(true);
                    OpenBoxTip._instance.Xin.SetActive(false);
                    OpenBoxTip._instance.R_prop.SetActive(false);
                    break;
                }
            case 7:
                {
                    UIControl._instance.ShowTips(TipsId.OpenBoxTip);
                    OpenBoxTip._instance.getButtonShow.text = "关闭";
                    OpenBoxTip._instance.addNum = 80d;
                    OpenBoxTip._instance.RewardT.text = "钻石80";
                    OpenBoxTip._instance.isThreeShow = true;

                    OpenBoxTip._instance.Skin.SetActive(false);
                    OpenBoxTip._instance.Prop_Feidie.SetActive(false);
                    OpenBoxTip._instance.Prop_Hudun.SetActive(false);
                    OpenBoxTip._instance.Ball.SetActive(false);
                    OpenBoxTip._instance.Coin.SetActive(false);
                    OpenBoxTip._instance.Diamond.SetActive(true);
                    OpenBoxTip._instance.Xin.SetActive(false);
                    OpenBoxTip._instance.R_prop.SetActive(false);
                    break;
                }
        }
        // Hidden again here as well as by OnEnable, so the button cannot be pressed twice while
        // this panel stays open.
        GetBtn.SetActive(false);

        // MergeDlg is shown after the reward tip has been set up.
        UIControl._instance.ShowDlg(DlgId.MergeDlg);
    }

    /// <summary>
    /// 观看视频
    /// </summary>
    public void WatchGet()
    {
        // Everything runs inside the callback passed to ShowAd, so the claim happens only when the
        // SDK invokes it. If it is never invoked, the flag, slots and button stay as they were.
        SDKTool._instan.ShowAd(AdType.RewardVideo.ToString(), "34", () =>
        {
            // Two ad-watch counters are raised, and MergeDlg's daily-task and achievement counts
            // are refreshed before the claim itself.
            AppData.Instance.getADTimes_5++;
            MergeDlg._instance.RefreshDailyMaskNum();
            MergeDlg._instance.RefreshAchieveNum();
            AppData.Instance._GetADTimes++;
            MergeDlg._instance.CloseSliderBarUI();
            // Reports the same statistics label as the direct claim, so the two paths are not told
            // apart in that event.
            SDKTool._instan.UMStatistics(111, "签到直接领取");
            UIControl._instance.ResetToggles();

            List<RoleInfo> RList = ConfigList._instance.RoleConfig._RoleInfo;//每日签到奖励





            // Same persistence as GetReward: after a video claim the day counts as claimed, and
            // the button stays hidden on reopen.
            getReward = 1;
            GameData._instance.SetInt("getReward", getReward);
            yiling[currentNum].SetActive(true);
            current[currentNum].SetActive(false);
            notyet[currentNum].SetActive(false);


            // Same day-to-amount mapping as GetReward, so watching the video gives no more
            // diamonds than claiming directly. Only the tip's button text differs.
            switch (currentNum + 1)
            {
                case 1:
                    {
                        UIControl._instance.ShowTips(TipsId.OpenBoxTip);
                        // The tip's button text differs from the "关闭" used by the direct claim.
                        OpenBoxTip._instance.getButtonShow.text = "不差钱";
                        OpenBoxTip._instance.addNum = 20d;
                        OpenBoxTip._instance.RewardT.text = "钻石20";
                        OpenBoxTip._instance.isThreeShow = true;

                        OpenBoxTip._instance.Skin.SetActive(false);
                        OpenBoxTip._instance.Prop_Feidie.SetActive(false);
                        OpenBoxTip._instance.Prop_Hudun.SetActive(false);
                        OpenBoxTip._instance.Ball.SetActive(false);
                        OpenBoxTip._instance.Coin.SetActive(false);
                        OpenBoxTip._instance.Diamond.SetActive(true);
                        OpenBoxTip._instance.Xin.SetActive(false);
                        OpenBoxTip._instance.R_prop.SetActive(false);
                        break;
                    }
                case 2:
                    {
                        UIControl._instance.ShowTips(TipsId.OpenBoxTip);
                        OpenBoxTip._instance.getButtonShow.text = "不差钱";
                        OpenBoxTip._instance.addNum = 30d;
                        OpenBoxTip._instance.RewardT.text = "钻石30";
                        OpenBoxTip._instance.isThreeShow = true;

                        OpenBoxTip._instance.Skin.SetActive(false);
                        OpenBoxTip._instance.Prop_Feidie.SetActive(false);
                        OpenBoxTip._instance.Prop_Hudun.SetActive(false);
                        OpenBoxTip._instance.Ball.SetActive(false);
                        OpenBoxTip._instance.Coin.SetActive(false);
                        OpenBoxTip._instance.Diamond.SetActive(true);
                        OpenBoxTip._instance.Xin.SetActive(false);
                        OpenBoxTip._instance.R_prop.SetActive(false);
                        break;
                    }
                case 3:
                    {
                        UIControl._instance.ShowTips(TipsId.OpenBoxTip);
                        OpenBoxTip._instance.getButtonShow.text = "不差钱";
                        OpenBoxTip._instance.addNum = 40d;
                        OpenBoxTip._instance.RewardT.text = "钻石40";
                        OpenBoxTip._instance.isThreeShow = true;

                        OpenBoxTip._instance.Skin.SetActive(false);
                        OpenBoxTip._instance.Prop_Feidie.SetActive(false);
                        OpenBoxTip._instance.Prop_Hudun.SetActive(false);
                        OpenBoxTip._instance.Ball.SetActive(false);
                        OpenBoxTip._instance.Coin.SetActive(false);
                        OpenBoxTip._instance.Diamond.SetActive(true);
                        OpenBoxTip._instance.Xin.SetActive(false);
                        OpenBoxTip._instance.R_prop.SetActive(false);
                        break;
                    }
                case 4:
                    {
                        UIControl._instance.ShowTips(TipsId.OpenBoxTip);
                        OpenBoxTip._instance.getButtonShow.text = "不差钱";
                        OpenBoxTip._instance.addNum = 50d;
                        OpenBoxTip._instance.RewardT.text = "钻石50";
                        OpenBoxTip._instance.isThreeShow = true;

                        OpenBoxTip._instance.Skin.SetActive(false);
                        OpenBoxTip._instance.Prop_Feidie.SetActive(false);
                        OpenBoxTip._instance.Prop_Hudun.SetActive(false);
                        OpenBoxTip._instance.Ball.SetActive(false);
                        OpenBoxTip._instance.Coin.SetActive(false);
                        OpenBoxTip._instance.Diamond.SetActive(true);
                        OpenBoxTip._instance.Xin.SetActive(false);
                        OpenBoxTip._instance.R_prop.SetActive(false);
                        break;
                    }
                case 5:
                    {
                        UIControl._instance.ShowTips(TipsId.OpenBoxTip);
                        OpenBoxTip._instance.getButtonShow.text = "不差钱";
                        OpenBoxTip._instance.addNum = 60d;
                        OpenBoxTip._instance.RewardT.text = "钻石60";
                        OpenBoxTip._instance.isThreeShow = true;

                        OpenBoxTip._instance.Skin.SetActive(false);
                        OpenBoxTip._instance.Prop_Feidie.SetActive(false);
                        OpenBoxTip._instance.Prop_Hudun.SetActive(false);
                        OpenBoxTip._instance.Ball.SetActive(false);
                        OpenBoxTip._instance.Coin.SetActive(false);
                        OpenBoxTip._instance.Diamond.SetActive(true);
                        OpenBoxTip._instance.Xin.SetActive(false);
                        OpenBoxTip._instance.R_prop.SetActive(false);
                        break;
                    }
                case 6:
                    {
                        UIControl._instance.ShowTips(TipsId.OpenBoxTip);
                        OpenBoxTip._instance.getButtonShow.text = "不差钱";
                        OpenBoxTip._instance.addNum = 70d;
                        OpenBoxTip._instance.RewardT.text = "钻石70";
                        OpenBoxTip._instance.isThreeShow = true;

                        OpenBoxTip._instance.Skin.SetActive(false);
                        OpenBoxTip._instance.Prop_Feidie.SetActive(false);
                        OpenBoxTip._instance.Prop_Hudun.SetActive(false);
                        OpenBoxTip._instance.Ball.SetActive(false);
                        OpenBoxTip._instance.Coin.SetActive(false);
                        OpenBoxTip._instance.Diamond.SetActive(true);
                        OpenBoxTip._instance.Xin.SetActive(false);
                        OpenBoxTip._instance.R_prop.SetActive(false);
                        break;
                    }
                case 7:
                    {
                        UIControl._instance.ShowTips(TipsId.OpenBoxTip);
                        OpenBoxTip._instance.getButtonShow.text = "不差钱";
                        OpenBoxTip._instance.addNum = 80d;
                        OpenBoxTip._instance.RewardT.text = "钻石80";
                        OpenBoxTip._instance.isThreeShow = true;

                        OpenBoxTip._instance.Skin.SetActive(false);
                        OpenBoxTip._instance.Prop_Feidie.SetActive(false);
                        OpenBoxTip._instance.Prop_Hudun.SetActive(false);
                        OpenBoxTip._instance.Ball.SetActive(false);
                        OpenBoxTip._instance.Coin.SetActive(false);
                        OpenBoxTip._instance.Diamond.SetActive(true);
                        OpenBoxTip._instance.Xin.SetActive(false);
                        OpenBoxTip._instance.R_prop.SetActive(false);
                        break;
                    }
            }
            // Hidden here as well because the callback may run while this panel is still open.
            GetBtn.SetActive(false);

            // Matches the direct path's last step, so both claim routes end on MergeDlg.
            UIControl._instance.ShowDlg(DlgId.MergeDlg);
        });
    }

    /// <summary>
    /// 关闭
    /// </summary>
    public void Close()
    {
        // Deactivating the object means the next activation runs OnEnable again, which re-reads
        // the saved count and flag and repaints every slot.
        UIControl._instance.ResetToggles();
        gameObject.SetActive(false);
        // Hides the banner ad, using a different id string from the "17" passed to ShowAd in
        // OnEnable.
        SDKTool._instan.HideAd(AdType.Banner.ToString(), "11");


    }


}
