/*
 * End-of-run results panel. Each time it is enabled, OnEnable picks an ad and then calls Init,
 * which rebuilds the panel from scratch. Init resets every widget, reads the run outcome for the
 * current game mode, computes the coin reward into EndCoinNum and chooses which buttons appear.
 * onBtnLisenter handles the plain collect, triple collect and back buttons. The collect paths
 * start a coin animation through UIControl and, once UserData.WaitCoinOver finishes, open the main
 * or level-choice dialog depending on the mode. State is shared through singletons such as
 * UserData, AppData, Player and UIControl.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class ResultDlg2 : MonoBehaviour
{
    /// <summary>
    /// Start point handed to UIControl.CollectCoin when either collect button is pressed.
    /// </summary>
    [Header("金币收集位置")]
    public Transform startCoinPos;
    [Header("显示玩家信息和金币")]
    public GameObject info, coin;
    /// <summary>
    /// Each underscored button has a plain-named twin below. Every enable and show call in this
    /// class changes both, so the two sets always end up in the same state.
    /// </summary>
    [Header("当金币=0时不显示三倍按钮")]
    public Button _ThreeGetBtn;
    [Header("当金币=0时不显示领取按钮")]
    public Button _GetBtn;
    [Header("当金币=0时显示返回按钮")]
    public Button _BackMainBtn;
    /// <summary>
    /// Init turns coin_lighting on and openEffect off; a collect click swaps them.
    /// </summary>
    [Header("点击领取隐藏金币闪光显示特效")]
    public GameObject coin_lighting, openEffect;
    /// <summary>
    /// Shown only in Checkpoint mode when currentPointID is 0.
    /// </summary>
    [Header("球球向前冲教学关卡过关显示")]
    public GameObject passTeachInfo;
    /// <summary>
    /// In Checkpoint mode this follows player.isOpenNext; in the other level modes it follows
    /// UserData.isPass.
    /// </summary>
    [Header("关卡模式下过关显示")]
    public GameObject yesInfo;
    [Header("关卡模式下未过关显示")]
    public GameObject noInfo;
    /// <summary>
    /// Init hides both this and otherModeInfo, then the mode switch shows one of them.
    /// </summary>
    [Header("无尽模式下显示的结算对象")]
    public GameObject endlessInfo;
    [Header("无尽模式以外显示的结算对象")]
    public GameObject otherModeInfo;
    [Header("此次分数")]
    public Text currentScore;
    [Header("最高纪录")]
    public Text bestScore;
    /// <summary>
    /// Shown only when the endless score beats the stored EndlessMaxScore.
    /// </summary>
    [Header("新纪录")]
    public GameObject Xinjilu;
    /// <summary>
    /// Init's last step gives reward and end_reward the same text: EndCoinNum formatted by
    /// SetNumGUI.
    /// </summary>
    [Header("奖励显示")]
    public Text reward;
    [Header("无尽奖励显示")]
    public Text end_reward;
    [Header("当金币=0时不显示三倍按钮")]
    public Button ThreeGetBtn;
    [Header("当金币=0时不现实领取按钮")]
    public Button GetBtn;
    [Header("当金币=0时显示返回按钮")]
    public Button BackMainBtn;
    /// <summary>
    /// Payout for the plain collect; the triple path pays three times this. Init resets it to 0, so
    /// a mode with no case in the switch keeps 0.
    /// </summary>
    [Header("结算奖励金币数量")]
    public double EndCoinNum = 0;
    /// <summary>
    /// Read only in the Checkpoint case, where 0 selects the teaching result.
    /// </summary>
    [Header("当前结算时选择的关卡")]
    public int currentPointID;

    /// <summary>
    /// Visible only when UserData.isRemoveAD is set.
    /// </summary>
    public GameObject vip;
    void Start()
    {

    }
    /// <summary>
    /// Started only when the reward is positive. The triple buttons are already showing; both plain
    /// collect buttons appear two seconds later. The coroutine stops if the panel is deactivated
    /// before then, because Unity stops coroutines on inactive objects.
    /// </summary>
    IEnumerator LoadGetBtn()
    {
        yield return new WaitForSeconds(2);
        GetBtn.gameObject.SetActive(true);
        _GetBtn.gameObject.SetActive(true);
    }
    /// <summary>
    /// Runs on every activation, so the panel is rebuilt for each result, not only the first.
    /// </summary>
    void OnEnable()
    {
        Debug.Log("TTP Rlt2Dlg+");
        SDKTool._instan.HideAd(AdType.Banner.ToString(), "0");
        // Without a pending relive, a draw from 0 to 99 picks the ad with even odds: an even draw
        // such as 42 shows the feed ad and an odd one such as 17 the interstitial.
        if (!UserData._instance.isClickRelive)
        {
            var ran = new System.Random();
            int ranLetter = ran.Next(0, 100);
            if (ranLetter % 2 == 0)
            {
                SDKTool._instan.ShowAd(AdType.Feed.ToString(), "02", null);
            }
            else
            {
                SDKTool._instan.ShowAd(AdType.Interstitial.ToString(), "08", null);
            }
        }

        // With the relive flag set, a rewarded video is shown instead. Its callback raises the ad
        // counters, calls MergeDlg's two refresh methods and clears isClickRelive. Init is called
        // in both branches rather than inside the callback, so the panel is filled without waiting
        // for the video.
        if (UserData._instance.isClickRelive)
        {
            SDKTool._instan.ShowAd(AdType.RewardVideo.ToString(), "01", () =>
            {
                AppData.Instance.getADTimes_5++;
                MergeDlg._instance.RefreshDailyMaskNum();
                MergeDlg._instance.RefreshAchieveNum();
                //广告观看统计
                AppData.Instance._GetADTimes++;
                UserData._instance.isClickRelive=false;
            });

            Init();
        }
        else
        {
            Init();
        }
        // Sets UIControl.isAD to true whenever t2 is zero or more; a negative t2 leaves it as it
        // was.
        if (UIControl._instance.t2 >= 0)
        {
            if (!UIControl._instance.isAD)
            {
                UIControl._instance.isAD = true;
            }
        }
    }

    /// <summary>
    /// Every widget is first set to a default state, then the mode switch overrides it. Modes with
    /// no case here, such as WarMode, keep the defaults: plain and triple buttons shown, Back
    /// hidden and a reward of 0.
    /// </summary>
    private void Init()
    {
        if (UserData._instance.isRemoveAD)
        {
            vip.SetActive(true);
         
        }
        else
        {
            vip.SetActive(false);
        }
        
        // After a finished run the level used is one below the stored currentPointID: a stored 5
        // gives 4. A stored 0 gives -1, which takes the non-teaching branch below.
        if (Player._instance.player.isFnish)
        {
            currentPointID = GameData._instance.GetInt("currentPointID", 0) - 1;
        }
        else
        {
            currentPointID = GameData._instance.GetInt("currentPointID", 0);
        }

        coin_lighting.SetActive(true);
        openEffect.SetActive(false);
        coin.SetActive(true);
        info.SetActive(true);
        EndCoinNum = 0;
        GetBtn.enabled = true;
        _GetBtn.enabled = true;
        ThreeGetBtn.enabled = true;
        _ThreeGetBtn.enabled = true;
        endlessInfo.SetActive(false);
        otherModeInfo.SetActive(false);
        passTeachInfo.SetActive(false);
        BackMainBtn.gameObject.SetActive(false);
        _BackMainBtn.gameObject.SetActive(false);
        GetBtn.gameObject.SetActive(true);
        _GetBtn.gameObject.SetActive(true);
        _ThreeGetBtn.gameObject.SetActive(true);
        ThreeGetBtn.gameObject.SetActive(true);
        Xinjilu.SetActive(false);
        // The main music and Road.desAll run for every mode before the switch.
        AudioManager._instance.PlayBGAudio("Main");
        Road.Instance.desAll();
        switch (UIControl._instance.gameMode)
        {
            // Level 0 shows the teaching panel. Other levels show the pass or fail panel according
            // to player.isOpenNext. Every outcome pays Player.GetCoinNum.
            case GameMode.Checkpoint:
                //弹出关卡模式结算界面展示次数统计
                SDKTool._instan.UMStatistics(154, "球球向前冲结算界面展示次数");
                if (currentPointID == 0)
                {
                    passTeachInfo.SetActive(true);
                    AudioManager._instance.PlayAudioEffect("matchsuccess");
                    EndCoinNum = Player._instance.GetCoinNum;
                }
                else
                {
                    otherModeInfo.SetActive(true);
                    if (Player._instance.player.isOpenNext)
                    {

                        yesInfo.SetActive(true);
                        AudioManager._instance.PlayAudioEffect("matchsuccess");
                        noInfo.SetActive(false);
                        EndCoinNum = Player._instance.GetCoinNum;
                    }
                    else
                    {

                        yesInfo.SetActive(false);
                        noInfo.SetActive(true);
                        EndCoinNum = Player._instance.GetCoinNum;
                    }
                }
                // A reward of zero or less shows only the Back buttons. A positive reward shows
                // the triple buttons now and hides the plain collect buttons until LoadGetBtn
                // reveals them. Every mode case repeats this split.
                if (EndCoinNum <= 0)
                {
                    ThreeGetBtn.gameObject.SetActive(false);
                    _ThreeGetBtn.gameObject.SetActive(false);
                    BackMainBtn.gameObject.SetActive(true);
                    _BackMainBtn.gameObject.SetActive(true);
                    GetBtn.gameObject.SetActive(false);
                    _GetBtn.gameObject.SetActive(false);
                }
                else
                {
                    ThreeGetBtn.gameObject.SetActive(true);
                    _ThreeGetBtn.gameObject.SetActive(true);
                    BackMainBtn.gameObject.SetActive(false);
                    _BackMainBtn.gameObject.SetActive(false);
                    GetBtn.gameObject.SetActive(false);
                    _GetBtn.gameObject.SetActive(false);
                    StartCoroutine(LoadGetBtn());
                }

                break;
            case GameMode.JumpGame:
                //弹出SJ模式结算界面展示次数统计
                SDKTool._instan.UMStatistics(158, "高空弹球结算界面展示次数");
                otherModeInfo.SetActive(true);
                if (UserData._instance.isPass)
                {
                    yesInfo.SetActive(true);
                    AudioManager._instance.PlayAudioEffect("matchsuccess");
                    noInfo.SetActive(false);
                    // A pass pays the level's Diamonds times the truncated speed, halved, plus the
                    // coins gathered in the run. For example, Diamonds 10 and a speed truncating
                    // to 3 give 30 / 2 = 15, and adding getCoinNumOnce 7 gives 22. A fail pays
                    // only the run coins.
                    EndCoinNum = ConfigList._instance.JumpConfig._JumpInfo[UserData._instance.jumpCheckpointId].Diamonds * (int)AppData.Instance.getSpeed / 2 + UserData._instance.getCoinNumOnce;
                }
                else
                {
                    yesInfo.SetActive(false);
                    noInfo.SetActive(true);
                    EndCoinNum = UserData._instance.getCoinNumOnce;
                }
                if (EndCoinNum <= 0)
                {
                    ThreeGetBtn.gameObject.SetActive(false);
                    _ThreeGetBtn.gameObject.SetActive(false);
                    BackMainBtn.gameObject.SetActive(true);
                    _BackMainBtn.gameObject.SetActive(true);
                    GetBtn.gameObject.SetActive(false);
                    _GetBtn.gameObject.SetActive(false);
                }
                else
                {
                    ThreeGetBtn.gameObject.SetActive(true);
                    _ThreeGetBtn.gameObject.SetActive(true);
                    BackMainBtn.gameObject.SetActive(false);
                    _BackMainBtn.gameObject.SetActive(false);
                    GetBtn.gameObject.SetActive(false);
                    _GetBtn.gameObject.SetActive(false);
                    StartCoroutine(LoadGetBtn());
                }
                break;
            // Same reward rule as JumpGame, but Diamonds comes from CollectRoadNameConfig indexed
            // by sameBallCheckPointId.
            case GameMode.SameBallGame:
                //弹出CQB模式结算界面展示次数统计
                SDKTool._instan.UMStatistics(162, "撞击保龄球结算界面展示次数");
                otherModeInfo.SetActive(true);
                if (UserData._instance.isPass)
                {
                    yesInfo.SetActive(true);
                    AudioManager._instance.PlayAudioEffect("matchsuccess");
                    noInfo.SetActive(false);
                    EndCoinNum = ConfigList._instance.CollectRoadNameConfig._collectRoadNameInfo[UserData._instance.sameBallCheckPointId].Diamonds * (int)AppData.Instance.getSpeed / 2 + UserData._instance.getCoinNumOnce;
                    Debug.LogError(EndCoinNum);
                }
                else
                {
                    yesInfo.SetActive(false);
                    noInfo.SetActive(true);
                    EndCoinNum = UserData._instance.getCoinNumOnce;
                }
                if (EndCoinNum <= 0)
                {
                    ThreeGetBtn.gameObject.SetActive(false);
                    _ThreeGetBtn.gameObject.SetActive(false);
                    BackMainBtn.gameObject.SetActive(true);
                    _BackMainBtn.gameObject.SetActive(true);
                    GetBtn.gameObject.SetActive(false);
                    _GetBtn.gameObject.SetActive(false);
                }
                else
                {
                    ThreeGetBtn.gameObject.SetActive(true);
                    _ThreeGetBtn.gameObject.SetActive(true);
                    BackMainBtn.gameObject.SetActive(false);
                    _BackMainBtn.gameObject.SetActive(false);
                    GetBtn.gameObject.SetActive(false);
                    _GetBtn.gameObject.SetActive(false);
                    StartCoroutine(LoadGetBtn());
                }
                break;
            // Same reward rule again, using LettersRoadNameConfig indexed by wordGameCheckPointId.
            case GameMode.WordGame:
                //弹出ZM模式结算界面展示次数统计
                SDKTool._instan.UMStatistics(166, "滑球记单词结算界面展示次数");
                otherModeInfo.SetActive(true);
                if (UserData._instance.isPass)
                {
                    yesInfo.SetActive(true);
                    AudioManager._instance.PlayAudioEffect("matchsuccess");
                    noInfo.SetActive(false);
                    EndCoinNum = ConfigList._instance.LettersRoadNameConfig._LettersRoadNameInfo[UserData._instance.wordGameCheckPointId].Diamonds * (int)AppData.Instance.getSpeed / 2 + UserData._instance.getCoinNumOnce;
                }
                else
                {
                    yesInfo.SetActive(false);
                    noInfo.SetActive(true);
                    EndCoinNum = UserData._instance.getCoinNumOnce;
                }
                if (EndCoinNum <= 0)
                {
                    ThreeGetBtn.gameObject.SetActive(false);
                    _ThreeGetBtn.gameObject.SetActive(false);
                    BackMainBtn.gameObject.SetActive(true);
                    _BackMainBtn.gameObject.SetActive(true);
                    GetBtn.gameObject.SetActive(false);
                    _GetBtn.gameObject.SetActive(false);
                }
                else
                {
                    ThreeGetBtn.gameObject.SetActive(true);
                    _ThreeGetBtn.gameObject.SetActive(true);
                    BackMainBtn.gameObject.SetActive(false);
                    _BackMainBtn.gameObject.SetActive(false);
                    GetBtn.gameObject.SetActive(false);
                    _GetBtn.gameObject.SetActive(false);
                    StartCoroutine(LoadGetBtn());
                }
                break;
            // The reward here is only the coins gathered in the run; the distance score drives the
            // record display.
            case GameMode.EndlessGame:
                //弹出EndlessGame模式结算界面展示次数统计
                SDKTool._instan.UMStatistics(150, "疯狂左右滑球结算界面展示次数");

                endlessInfo.SetActive(true);
                // The stored record is read before the comparison. A higher score replaces it,
                // shows the new-record mark and is passed to Net.UploadTime.
                int bestScore1 = GameData._instance.GetInt("EndlessMaxScore", 0);
                if (PlayerControl._instance.score > bestScore1)
                {
                    Debug.Log("打破纪录..." + PlayerControl._instance.score);

                    GameData._instance.SetInt("EndlessMaxScore", PlayerControl._instance.score);
                    Xinjilu.SetActive(true);
                    Net._Instance.UploadTime(PlayerControl._instance.score);
                }

                // Scores get an M suffix, so 1250 is shown as "1250M".
                currentScore.text = PlayerControl._instance.score.ToString() + "M";

                //累积里程碑
                AppData.Instance.maxDis_5000 += PlayerControl._instance.score;
                AppData.Instance._MaxDis += PlayerControl._instance.score;
                // _BestDis receives bestScore1, the record as it was read before this run's
                // comparison.
                AppData.Instance._BestDis = bestScore1;

                bestScore.text = bestScore1.ToString() + "M";
                EndCoinNum = UserData._instance.getCoinNumOnce;
                // getCoinNumOnce equals EndCoinNum at this point, so this test matches the other
                // modes.
                if (UserData._instance.getCoinNumOnce <= 0)
                {
                    ThreeGetBtn.gameObject.SetActive(false);
                    _ThreeGetBtn.gameObject.SetActive(false);
                    BackMainBtn.gameObject.SetActive(true);
                    _BackMainBtn.gameObject.SetActive(true);
                    GetBtn.gameObject.SetActive(false);
                    _GetBtn.gameObject.SetActive(false);
                }
                else
                {
                    ThreeGetBtn.gameObject.SetActive(true);
                    _ThreeGetBtn.gameObject.SetActive(true);
                    BackMainBtn.gameObject.SetActive(false);
                    _BackMainBtn.gameObject.SetActive(false);
                    GetBtn.gameObject.SetActive(false);
                    _GetBtn.gameObject.SetActive(false);
                    StartCoroutine(LoadGetBtn());
                }


                break;

        }
        // Both reward labels get the same text, whichever info panel is showing.
        reward.text = "金币：+" + UserData._instance.SetNumGUI(EndCoinNum);
        end_reward.text = "金币：+" + UserData._instance.SetNumGUI(EndCoinNum);
    }
    void Update()
    {

    }
    /// <summary>
    /// Chooses the action by the clicked button's GameObject name. Only GetBtn, ThreeGetBtn and
    /// BackMain do more than play the click sound.
    /// </summary>
    public void onBtnLisenter(Button button)
    {
        AudioManager._instance.PlayAudioEffect("Btn");
        switch (button.name)
        {
            case "GetBtn":
                {
                    SDKTool._instan.HideAd(AdType.Feed.ToString(), "03");
                    coin_lighting.SetActive(false);
                    openEffect.SetActive(true);
                    // Disabling both plain buttons means a second tap during the coin animation
                    // does nothing; the next Init enables them again.
                    GetBtn.enabled = false;
                    _GetBtn.enabled = false;

                    // Passes EndCoinNum to the coin animation from startCoinPos to
                    // UIControl.coinEnd. The routing inside WaitCoinOver runs only after that wait
                    // completes.
                    UIControl._instance.CollectCoin(startCoinPos, UIControl._instance.coinEnd, 10, EndCoinNum, 0);
                    StartCoroutine(UserData._instance.WaitCoinOver(() =>
                    {
                        // EndlessGame and WarMode go to the main dialog. Checkpoint opens the main
                        // dialog, clears the road, resets toggles, sets the mode back to
                        // Checkpoint and then opens level choice. Every other mode opens level
                        // choice directly. The triple and Back paths repeat this routing.
                        if (UIControl._instance.gameMode == GameMode.EndlessGame || UIControl._instance.gameMode == GameMode.WarMode)
                        {
                            UIControl._instance.ShowDlg(DlgId.mainDlg);
                        }
                        else if (UIControl._instance.gameMode == GameMode.Checkpoint)
                        {
                            UIControl._instance.ShowDlg(DlgId.mainDlg);
                            if (Road.Instance != null)
                                Road.Instance.desAll();
                            UIControl._instance.ResetToggles();
                            UIControl._instance.gameMode = GameMode.Checkpoint;
                            UIControl._instance.ShowDlg(DlgId.ChoosePointDlg);
                        }
                        else
                        {
                            UIControl._instance.ShowDlg(DlgId.ChoosePointDlg);
                        }
                    }));

                }
                break;
            case "ThreeGetBtn":
                {
                    SDKTool._instan.HideAd(AdType.Feed.ToString(), "04");
                    // Each listed mode logs its own triple-click event, then one shared event is
                    // logged for all modes.
                    switch (UIControl._instance.gameMode)
                    {
                        //弹出无尽模式结算界面广告翻倍按钮次数统计
                        case GameMode.EndlessGame:
                            SDKTool._instan.UMStatistics(151, "疯狂左右滑球结算广告翻倍次数");
                            break;
                        case GameMode.JumpGame:
                            SDKTool._instan.UMStatistics(159, "高空弹球结算广告翻倍次数");
                            break;
                        case GameMode.SameBallGame:
                            SDKTool._instan.UMStatistics(163, "撞击保龄球结算广告翻倍次数");
                            break;
                        case GameMode.Checkpoint:
                            SDKTool._instan.UMStatistics(155, "球球向前冲结算广告翻倍次数");
                            break;
                        case GameMode.WordGame:
                            SDKTool._instan.UMStatistics(167, "滑球记单词结算广告翻倍次数");
                            break;
                    }
                    //点击金币三倍获取广告按钮统计
                    SDKTool._instan.UMStatistics(65, "金币三倍获取广告点击次数");
                    // Both triple buttons are disabled before either branch runs, so a repeated
                    // tap cannot start a second payout.
                    ThreeGetBtn.enabled = false;
                    _ThreeGetBtn.enabled = false;
                    // With ads removed, the tripled reward is paid at once without a video. The
                    // road, ground and wall pools are cleared before the coins fly.
                    if (UserData._instance.isRemoveAD)
                    {
                        Road.Instance.desAll();
                        GroundPool._instance.desAll();
                        ThemeWallPool._instance.desAll();
                        coin_lighting.SetActive(false);
                        openEffect.SetActive(true);

                        UserData._instance.isThreeGet = true;
                        // The triple payout sends three times the reward, so an EndCoinNum of 22
                        // goes out as 66. isThreeGet is raised just before the call.
                        UIControl._instance.CollectCoin(startCoinPos, UIControl._instance.coinEnd, 10, EndCoinNum * 3, 0);
                        StartCoroutine(UserData._instance.WaitCoinOver(() =>
                        {
                            if (UIControl._instance.gameMode == GameMode.EndlessGame || UIControl._instance.gameMode == GameMode.WarMode)
                            {
                                UIControl._instance.ShowDlg(DlgId.mainDlg);
                            }
                            else if (UIControl._instance.gameMode == GameMode.Checkpoint)
                            {
                                UIControl._instance.ShowDlg(DlgId.mainDlg);
                                if (Road.Instance != null)
                                    Road.Instance.desAll();
                                UIControl._instance.ResetToggles();
                                UIControl._instance.gameMode = GameMode.Checkpoint;
                                UIControl._instance.ShowDlg(DlgId.ChoosePointDlg);
                            }
                            else
                            {
                                UIControl._instance.ShowDlg(DlgId.ChoosePointDlg);
                            }
                        }));

                    }
                    else
                    {
                        // Otherwise the counters, tripled payout and routing all sit inside the
                        // rewarded-video callback. The pools are cleared there as well, after the
                        // wait coroutine has been started.
                        SDKTool._instan.ShowAd(AdType.RewardVideo.ToString(), "02", () =>
                        {
                            AppData.Instance.getADTimes_5++;
                            MergeDlg._instance.RefreshDailyMaskNum();
                            MergeDlg._instance.RefreshAchieveNum();
                            //广告观看统计
                            AppData.Instance._GetADTimes++;
                            coin_lighting.SetActive(false);
                            openEffect.SetActive(true);

                            UserData._instance.isThreeGet = true;
                            UIControl._instance.CollectCoin(startCoinPos, UIControl._instance.coinEnd, 10, EndCoinNum * 3, 0);
                            StartCoroutine(UserData._instance.WaitCoinOver(() =>
                            {
                                if (UIControl._instance.gameMode == GameMode.EndlessGame || UIControl._instance.gameMode == GameMode.WarMode)
                                {
                                    UIControl._instance.ShowDlg(DlgId.mainDlg);
                                }
                                else if (UIControl._instance.gameMode == GameMode.Checkpoint)
                                {
                                    UIControl._instance.ShowDlg(DlgId.mainDlg);
                                    if (Road.Instance != null)
                                        Road.Instance.desAll();
                                    UIControl._instance.ResetToggles();
                                    UIControl._instance.gameMode = GameMode.Checkpoint;
                                    UIControl._instance.ShowDlg(DlgId.ChoosePointDlg);
                                }
                                else
                                {
                                    UIControl._instance.ShowDlg(DlgId.ChoosePointDlg);
                                }
                            }));
                            Road.Instance.desAll();
                            GroundPool._instance.desAll();
                            ThemeWallPool._instance.desAll();

                        });
                    }


                }
                break;
            case "BackMain":
                {
                    // Back hides this panel first, then routes by mode like the collect paths, and
                    // finally clears the road, ground and wall pools; it pays no coins.
                    gameObject.SetActive(false);
                    if (UIControl._instance.gameMode == GameMode.EndlessGame || UIControl._instance.gameMode == GameMode.WarMode)
                    {
                        UIControl._instance.ShowDlg(DlgId.mainDlg);
                    }
                    else if (UIControl._instance.gameMode == GameMode.Checkpoint)
                    {
                        UIControl._instance.ShowDlg(DlgId.mainDlg);
                        if (Road.Instance != null)
                            Road.Instance.desAll();
                        UIControl._instance.ResetToggles();
                        UIControl._instance.gameMode = GameMode.Checkpoint;
                        UIControl._instance.ShowDlg(DlgId.ChoosePointDlg);
                    }
                    else
                    {
                        UIControl._instance.ShowDlg(DlgId.ChoosePointDlg);
                    }
                    Road.Instance.desAll();
                    GroundPool._instance.desAll();
                    ThemeWallPool._instance.desAll();
                }
                break;

        }
    }
}
