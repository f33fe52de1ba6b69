/*
 * Runs the menus, panel switching and reward counters from one scene component reached through the
 * static _instance. Start seeds the fake online counts, restores the saved countdown and subtracts
 * the time spent away, builds a road through RoadControl and opens the merge panel. Update then
 * advances the countdown and rewrites every currency label each frame. Button and toggle handlers
 * pick a GameMode, rebuild the road, call Init to return the player and AI balls to their start
 * and switch panels, and StartGame launches the race. Panels and popups are shown by list index,
 * so dlgList and tipsList must follow the DlgId and TipsId order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;
using System;

/*
 * GameMode枚举记录了游戏所有的玩法
 * 玩法的名字根据游戏来起
 * 每个玩法的逻辑也不相同
 * */
public enum GameMode
{
    /// <summary>
    /// Modes chosen by the button handlers; ResultStartBtn and the tutorial path both set
    /// Checkpoint again.
    /// </summary>
    Checkpoint,//关卡模式
    EndlessGame,//无尽模式
    JumpGame,
    SameBallGame,
    WordGame,
    WarMode,
    YuanWangLingGameMode
}

/*
 * DlgId枚举记录了UI界面的展示，
 * */
public enum DlgId
{
    /// <summary>
    /// Each value is the index of its panel in dlgList. ShowDlg, ShowDlgOne and GetDlgId only work
    /// while the inspector list keeps this order, and OnApplicationPause looks up rankingsDlg by
    /// this index.
    /// </summary>
    MergeDlg,//合成界面
    rankingsDlg,
    RedeemCodeBtn,//兑换码
    noticeTip,//公告
    setDlg,//设置界面
    typeDlg, //历史界面
    rewardDlg,//签到界面
    tableDlg,//抽奖界面
    VIPDlg,//VIP界面
    readyDlg,//竟技界面
    mainDlg,//正常的主界面
    ChoosePointDlg,//选关界面
    RunIngDlg, //正常情况下开始滑动的界面
    RunIngDlg2,//疯狂左右滑动界面
    checkpointRunDlg, //关卡模式下滑动界面
    ResultDlg,//正常结束后轨迹界面
    resultDlg2,//BOSS界面
    resultDlg4,//左右滑动界面
    ShopDlg,//商城界面
    gameOverDlg,//提前结束后的轨迹界面
    privacyPolicy,//隐私协议界面
    /// <summary>
    /// -1 matches no list index, so ShowDlg(noDlg) hides every panel, and GetDlgId returns it when
    /// no panel is active.
    /// </summary>
    noDlg=-1,
}

/*
 * TipsId枚举记录了在UI界面的基础上又展示的一些界面
 * 不需要该界面时Hide掉此游戏物体
 * */
public enum TipsId
{
    /// <summary>
    /// Each value is the index of its popup in tipsList, as used by ShowTips, so the inspector list
    /// must follow this order.
    /// </summary>
    TableTip,
    OpenBoxTip,
    VIPTip,
    GiveUpTip,
    NoRankTip,
    RewardTip,
    MySkin,
    NoMatchTip,
    TryOrSkinTip,
    BaoxiangTip,
    openXinTip,
    HcDayTip,
    Searching,//搜索对手中的界面
    ShareTip,
    SignOutTip,//注销二次确认窗口
    /// <summary>
    /// -1 matches no index, so ShowTips(noTip) closes every popup.
    /// </summary>
    noTip=-1,
}


/*
 * UIControl控制了所有的UI逻辑，主要逻辑有：
 * 1、收集金币，获得金币数量
 * 2、获得钻石
 * 3、获得无尽模式次数
 * 2、获得钢材
 * 4、获得皮肤碎片
 * 5、享有免费升级皮肤的特惠（倒计时）
 * 1、游戏开始
 * 2、游戏结束
 * 3、游戏重新开始
 * 4、无尽模式的开始结束
 * 二、UI界面的展示
 * 1、各个组件切换
 * 2、游戏关卡生成/游戏关卡结束后的界面切换
 */

public class UIControl : MonoBehaviour
{
    //单例模式控制整个UI界面
    public static UIControl _instance;

    #region 获取道具物体
    /// <summary>
    /// CollectCoin clones one of these prefabs according to its type argument: 0 uses coinObj, 1
    /// uses diamondsObj, 2 uses xinObj, and any other value uses r_propObj.
    /// </summary>
    [Header("大招预制")]
    public GameObject r_propObj;
    [Header("大招移动的终点位置")]
    public GameObject r_propEnd;
    [Header("爱心预制")]
    public GameObject xinObj;
    [Header("金币预制")]
    public GameObject coinObj;
    [Header("钻石预制")]
    public GameObject diamondsObj;
    [Header("爱心移动的终点位置")]
    public GameObject xinEnd;
    [Header("金币移动终点位置")]
    public GameObject coinEnd;
    [Header("钻石移动终点位置")]
    public GameObject diamondEnd;
    [Header("主界面玩家名字显示")]
    public Text MyName;
    [Header("主界面玩家头像显示")]
    public Image MyTouxiang;
    [Header("主界面适配滑轮组")]
    public RectTransform rectTransform;

    [Header("选关界面适配滑轮组")]
    public RectTransform rectTransform1;

    [Header("使用飞碟道具时更换背景的过度动画")]
    public Animation feidieBgAnima;

    [Header("是否还有皮肤未解锁，可概率进入试用皮肤界面")]
    public bool isAll = true;
    [Header("记录随机到的皮肤下标")]
    public int tryIndex;

    [Header("保存还未解锁皮肤下标")]
    public List<int> noHaveID = new List<int>();

    [Header("保存还未解锁皮肤对应的提示语下标")]
    public List<int> noHaveWords = new List<int>();

    [Header("使用飞碟道具时播放的星星闪烁动画")]
    public Animation starsAnima;
    [Header("时间显示位置")]
    public Animator timerAnim;
    [Header("关卡倒计时")]
    public GameObject lastTime;
    [Header("金币收集动画对象")]
    public GameObject AddCoin;
    [Header("金币动画1")]
    public Animation addCoinAnima1;
    [Header("金币动画2")]
    public Animation addCoinAnima2;
    [Header("金币动画3")]
    public Animation addCoinAnima3;
    [Header("碎片收集动画对象")]
    public GameObject AddSkin;
    [Header("碎片动画1")]
    public Animation addSkinAnima1;
    [Header("碎片动画2")]
    public Animation addSkinAnima2;
    [Header("碎片动画3")]
    public Animation addSkinAnima3;
    [Header("金币减少动画")]
    public Animation reduceCoinAnima;
    #endregion

    #region 游戏模式以及游戏进度
    [Header("当选择教学关卡且处于除主界面之外的界面时无法点击排行按钮")]
    public Toggle rankBtn;
    /// <summary>
    /// Set by onBtnLisenter before the matching panel opens; ResultStartBtn and StartTeachBtn put
    /// it back to Checkpoint.
    /// </summary>
    [Header("当前选择的游戏模式,默认关卡")]
    public GameMode gameMode;
    /// <summary>
    /// StartGame sets this to true, and every finish path in GetDateTime sets it back to false.
    /// </summary>
    [Header("是否还在游戏中，不在游戏中则所有球全部停止")]
    public bool isGame = false;
    [Header("是否处于游戏开始阶段")]
    public bool isStart = true;
    [Header("是否有球到达终点")]
    public bool isEnd;
    #endregion

    #region 界面列表
    /// <summary>
    /// Indexed directly by DlgId values. ShowDlg leaves exactly one entry active, while ShowDlgOne
    /// activates one entry without hiding the rest.
    /// </summary>
    [Header("DlgList列表")]
    public List<GameObject> dlgList;
    [Header("TipsList列表")]
    public List<GameObject> tipsList;
    #endregion

    /// <summary>
    /// Start and ResultStartBtn set this to 1, and the toggle handler sets it to 0. StartWarBtn
    /// increments it and only continues at 2, so after a toggle the war button needs two presses,
    /// while from the start state it needs one.
    /// </summary>
    [Header("点击中间按钮的次数，点击次数>=2时才能开始游戏")]
    public int clickTimes;

    #region 皮肤碎片，金币，钻石，爱心，排行，上次联网时间显示
    public Text skinText;
    public Text coinText;//金币
    public Text _coinText;
    public Text diamondText;//钻石
    public Text getSpeedText;//每秒金币获取数量
    public Text xinText;//爱心
    [Header("任务界面爱心和钻石数量显示")]
    public Text _xinText;//任务界面
    public Text _diamondText;

    [Header("开宝箱接界面爱心和钻石显示")]
    public Text openXin;
    public Text openDia;

    #endregion
    /// <summary>
    /// Key under which OnDisable stores the current time as text; CheckLastTable reads it back to
    /// measure how long the game was away.
    /// </summary>
    private string LastTableTimer = "LastTableTimer";
    /// <summary>
    /// Start applies this position and v2 as the size to rectTransform when width / height is at
    /// least 9 / 16. A 1080x1920 screen gives 0.5625 and gets them; a 1080x2340 screen gives about
    /// 0.46 and keeps its inspector layout.
    /// </summary>
    private Vector3 v1 = new Vector3(-360,385,0);
    private Vector2 v2 = new Vector2(720, 800.6f);

    #region 主界面toggle切换按钮
    /// <summary>
    /// Bottom-bar toggles; ResetToggles switches all of them off.
    /// </summary>
    public List<Toggle> Toggles;
    #endregion



    #region AIplayer

    /// <summary>
    /// GetDateTime and Init index entries 0 and 1 directly, so the list needs at least two AI
    /// players; the loops elsewhere cover every entry.
    /// </summary>
    [Header("AI球")]
    public List<AIPlayer> AIPlayers;
    #endregion


    /// <summary>
    /// Countdown in seconds, persisted under OnlineTime. Refresh lowers it by each frame's time and
    /// CheckLastTable by the time spent away. While it is above zero, the lottery popup shows
    /// WatchBtn instead of LuckBtn.
    /// </summary>
    public float _time;//上次联网时间
    private int _hour;//时
    private int _minute;//分
    private int _second;//秒

    #region toggle相关

    [Header("主界面倒计时显示")]
    public Text OnlineTime_Main;//主界面在线时间计时器
    [Header("抽奖界面倒计时显示")]

    public Text OnlineTime_Table;//抽奖界面在线时间计时器

    /// <summary>
    /// Used only by the EndlessGameBtn case, which shows its Ball and calls Revive(true).
    /// </summary>
    public PlayerControl playerControl;


    #endregion

    [Header("底部按钮")]
    public GameObject ButtonObj;

    [Header("当前可以进行签到显示的红点")]
    public GameObject rewardTip;

    [Header("公告框")]
    public GameObject noticeTip;

    [Header("兑换码框")]
    public GameObject redeemCodeTip;

    [Header("处理中界面")]
    public GameObject buyTip;

    [Header("升级到最大等级")]
    public GameObject advancedDlg;

    [Header("当前id")]
    public int nowId;

    [Header("版本更新提示")]
    public GameObject version;

    private DateTime last;
    private DateTime today;

    /// <summary>
    /// Assigning the singleton in Awake makes it available before any Start in the loaded scene
    /// runs. If a second UIControl wakes, it replaces this reference.
    /// </summary>
    private void Awake()
    {
        _instance = this;
    }

    /// <summary>
    /// 进入不同的界面,比如设置，合成，排行时刷新，重新进入该界面会重置联网计时器以及抽奖界面计时器
    /// 更新主界面在线时间计时器
    /// </summary>
    private void OnDisable()
    {
        // CheckLastTable reads the timestamp and remaining countdown saved here on the next Start,
        // to subtract the time spent away. The time is written with DateTime.ToString and read
        // back with DateTime.Parse, both under the current culture.
        GameData._instance.SetString(LastTableTimer, System.DateTime.Now.ToString());
        GameData._instance.SetFloat("OnlineTime",_time);
    }

    #region 计算累计登录时间以及进入游戏时上次记录的累计登录时间
    /// <summary>
    /// 判断离线时间
    /// </summary>
    public void CheckLastTable()
    {
        // Only minutes and seconds under one hour are subtracted; a gap of an hour or more clears
        // the countdown. Example: with _time 300, being away 2 min 15 s gives 300 - (2*60 + 15) =
        // 165, being away 45 s gives 255, and being away 1 h 5 min gives 0. With no saved time the
        // default is now, the gap is zero and _time is left as loaded.
        DateTime thisTimer = System.DateTime.Now;//当前时间
        // 要打几个点，取个时间值，转换成分钟或小时就可

        //unity将字符串转换为时间
        string time = GameData._instance.GetString(LastTableTimer, System.DateTime.Now.ToString());
        // DateTime.Parse throws FormatException when the stored text does not parse under the
        // current culture.
        DateTime lastTimer = System.DateTime.Parse(time);

        TimeSpan countSpend = thisTimer - lastTimer;

        // Days is checked too because Hours holds only the 0 to 23 hour component, so a gap of
        // exactly one day has Hours 0.
        if (countSpend.Hours > 0 || countSpend.Days > 0)
        {
            _time = 0;
            GameData._instance.SetFloat("OnlineTime", 0);
        }
        else if (countSpend.Minutes > 0 && countSpend.Minutes < 60)
        {

            // The Seconds part is added as well, so a gap of 1 min 30 s removes 90 s rather than
            // 60. The result is clamped at zero and saved at once.
            _time -= countSpend.Minutes * 60 + countSpend.Seconds;
            if (_time <= 0)
            {
                _time = 0;
            }
            GameData._instance.SetFloat("OnlineTime", _time);
        }
        else if (countSpend.Seconds > 0 && countSpend.Seconds < 60)
        {
            // Reached only when less than a minute has passed. A negative gap, from a clock set
            // back, matches none of the branches and leaves _time unchanged.
            _time -= countSpend.Seconds;
            if (_time <= 0)
            {
                _time = 0;
            }
            GameData._instance.SetFloat("OnlineTime", _time);
        }
    }
    #endregion

    #region 初始化动画脚本，游戏开始时创建关卡或者进入主界面，打开音频音效等等
    /// <summary>
    /// _time must be loaded before CheckLastTable subtracts the time away. The road is built with
    /// CreateStart, CreateCheckpoint and CreateEnd, the same order every rebuild in this class
    /// uses.
    /// </summary>
    void Start()
    {
        //初始化数据
        t = 0;
        //打乱假玩家数据
        player0 = (int)(40000f * Mathf.Sin((System.DateTime.Now.Hour + 6) / 2)) + 100000;//记录一下玩家的初始人数
        // Each label gets its own offset around the shared base player0, drawn from
        // Random.Range(-5000, 5000), whose int upper bound is exclusive. Update repeats this every
        // five seconds.
        for (int i = 0; i < currentPlayers.Count; i++)
        {
            players = player0 + UnityEngine.Random.Range(-5000, 5000);
            currentPlayers[i].text = players.ToString() + "在玩";
        }
        // Name and avatar come from GameData. TouxiangID is used directly as an index into
        // UserData's sprite array, with a default of 0, so the stored value must lie within its
        // bounds.
        MyName.text = GameData._instance.GetString("PlayerID", string.Empty);
        int id = GameData._instance.GetInt("TouxiangID", 0);
        MyTouxiang.sprite = UserData._instance._touxiangSprites[id];

        //获取当前宽高比
        float aspect = (float)Screen.width / Screen.height;
        // Casting width to float before dividing keeps the ratio fractional; integer division
        // would give 0 on any portrait screen.
        if (aspect >= (9f/16))//如果>9：16比例
        {
            rectTransform.localPosition = v1;
            rectTransform.sizeDelta = v2;
        }

        //默认展示的界面是合成界面
        ShowDlg(DlgId.MergeDlg);
        //获取游戏累计在线
        _time = GameData._instance.GetFloat("OnlineTime", 0);
        //判断上次联网时间；
        CheckLastTable();//计算累积登录时间
        //初始化一些UI界面，使游戏一开始的时候展示主界面
        starsAnima.gameObject.SetActive(false);
        feidieBgAnima.gameObject.SetActive(false);
        timerAnim.gameObject.SetActive(false);
        reduceCoinAnima.gameObject.SetActive(false);
        AddCoin.SetActive(false);
        addCoinAnima1.gameObject.SetActive(false);
        addCoinAnima2.gameObject.SetActive(false);
        addCoinAnima3.gameObject.SetActive(false);
        AddSkin.SetActive(false);
        lastTime.SetActive(false);
        RoadControl._instance.CreateStart();
        RoadControl._instance.CreateCheckpoint();
        RoadControl._instance.CreateEnd();
        HideAIPlayer();
        HideAIPlayer();
        //初始化球材质
        MaterialControl._instance.InitColor();
        //初始化界面点击次数为1次
        clickTimes = 1;
        //当隔天进入游戏时将一些数据归零
        if ( UserData._instance.CheckLastLogIn() == 1)
        {
            // Runs when CheckLastLogIn returns 1: the daily AppData counters go back to zero,
            // isGetMask gets a fresh five-slot list, and the reward popup opens.
            AppData.Instance.FirstAD_Merge = 0;
            AppData.Instance.getXinNum = 0;
            AppData.Instance.getDiamondNum = 0;
            AppData.Instance.getNiudanNum = 0;
            AppData.Instance.mergeTimes_20 = 0;
            AppData.Instance.maxDis_5000 = 0;
            AppData.Instance.getGoldeggNum_100 = 0;
            AppData.Instance.getADTimes_5 = 0;//看AD次数
            AppData.Instance.useDiaTimes_5 = 0;//钻石抽奖
            AppData.Instance.isGetMask = new List<int> { 0, 0, 0, 0, 0 };
            ShowTips(TipsId.RewardTip);
        }
        else
        {
            // Otherwise the reward popup opens only while getReward is still 0; Update reads the
            // same flag for the red dot.
            if (GameData._instance.GetInt("getReward", 0) == 0)
            {
                ShowTips(TipsId.RewardTip);
            }
        }
        // The bottom toggles are cleared last, after the merge panel and any reward popup are up.
        ResetToggles();
    }
    #endregion

    #region 游戏界面UI

    /// <summary>
    /// Setting isOn to false raises onValueChanged for every toggle that was on, so the toggle
    /// handler can run again from here.
    /// </summary>
    public void ResetToggles()
    {
        foreach (Toggle toggle in Toggles)
        {
            toggle.isOn = false;
        }
    }

    #region 金币动画

    /// <summary>
    /// 减少金币动画循环
    /// </summary>
    public void ReduceCoinNum(int num)
    {
        // The coins are subtracted inside the callback passed to UserData's AnimListener for the
        // ReduceCoinAnima clip. The balance and its AppData copy therefore change when that
        // callback runs, not when this method is called; the animation object is hidden there as
        // well.
        reduceCoinAnima.gameObject.SetActive(true);
        StartCoroutine(UserData._instance.AnimListener(reduceCoinAnima, "ReduceCoinAnima", () =>
        {
            UserData._instance.CoinNum -= num;
            AppData.Instance.CoinNum = UserData._instance.CoinNum;
            reduceCoinAnima.gameObject.SetActive(false);
        }));
    }

    /// <summary>
    /// 三倍增加金币效果
    /// </summary>
    /// <param name="num"></param>
    /// <returns></returns>
    IEnumerator AddCoin3(int num)
    {
        // Plays three coin clips 0.2 s apart and credits num / 3 in each callback. With integer
        // division, num = 10 credits 3 three times for 9 in all, and num = 2 credits nothing. Only
        // the third callback hides AddCoin.
        AddCoin.SetActive(true);
        addCoinAnima1.gameObject.SetActive(true);
        addCoinAnima1.Play("AddCoinAnima");
        //播放完毕添加金币
        StartCoroutine(UserData._instance.AnimListener(addCoinAnima1, "AddCoinAnima", () =>
        {
            // AppData keeps a copy of the coin balance, updated right after each change.
            UserData._instance.CoinNum += num/ 3;
            AppData.Instance.CoinNum = UserData._instance.CoinNum;
            addCoinAnima1.gameObject.SetActive(false);
            AudioManager._instance.PlayAudioEffect("coin", false);
        }));
        yield return new WaitForSeconds(0.2f);
        addCoinAnima2.gameObject.SetActive(true);
        addCoinAnima2.Play("AddCoinAnima");
        //播放完毕添加
        StartCoroutine(UserData._instance.AnimListener(addCoinAnima2, "AddCoinAnima", () =>
        {
            UserData._instance.CoinNum += num / 3;
            AppData.Instance.CoinNum = UserData._instance.CoinNum;
            addCoinAnima2.gameObject.SetActive(false);
            AudioManager._instance.PlayAudioEffect("coin", false);
        }));
        yield return new WaitForSeconds(0.2f);
        addCoinAnima3.gameObject.SetActive(true);
        addCoinAnima3.Play("AddCoinAnima");
        StartCoroutine(UserData._instance.AnimListener(addCoinAnima3, "AddCoinAnima", () =>
        {
            UserData._instance.CoinNum += num / 3;
            AppData.Instance.CoinNum = UserData._instance.CoinNum;
            addCoinAnima3.gameObject.SetActive(false);
            AudioManager._instance.PlayAudioEffect("coin", false);
            AddCoin.SetActive(false);
        }));
    }

    /// <summary>
    /// 收集金币和钻石,大招的动画
    /// </summary>
    /// <param name="startPos">记录生成位置</param>
    /// <param name="endPos">记录终点位置</param>
    /// <param name="count">每次生成几个</param>
    /// <param name="coin">传入数量</param>
    /// <param name="type">传入类型</param>
    public void CollectCoin(Transform startPos, GameObject endPos, int count, double coin, int type)
    {
        // The count argument is replaced: at most 10 pieces fly, or (int)coin when coin is below
        // 10. Each piece credits coin / count as a double, so coin 25 gives 10 pieces of 2.5 and
        // coin 4 gives 4 pieces of 1. With coin below 1, count is 0, so nothing spawns and nothing
        // is credited.
        count = coin >= 10 ? 10 : (int)coin;
        float rotateOne = 0;
        // Angle step that spreads the pieces evenly around a circle; 10 pieces sit 36 degrees
        // apart.
        float r = Mathf.PI * 2 / count;
        //生成预制个数
        for (int i = 0; i < count; i++)
        {
            GameObject go = null;
            if (type == 0)
            {
                go = Instantiate(coinObj, startPos.transform.parent);
            }
            else if (type == 1)
            {
                go = Instantiate(diamondsObj, startPos.transform.parent);
            }
            else if(type == 2)
            {
                go = Instantiate(xinObj, startPos.transform.parent);
            }
            else
            {
                go = Instantiate(r_propObj, startPos.transform.parent);
            }
            //生成的位置
            go.transform.localPosition = startPos.localPosition + new Vector3(0, 0, -1000);
            go.SetActive(true);
            // One random radius per piece, used for both the sine and cosine offsets so the piece
            // moves straight out along its angle.
            float rr = UnityEngine.Random.Range(0.5f, 1.2f);
            Sequence sequence = DOTween.Sequence();
            // The piece pops up to scale 25, then settles at 20, over one second.
            sequence.Append(go.transform.DOScale(25, 0.5f));
            sequence.Append(go.transform.DOScale(20, 0.5f));
            // Every type except 3 spins around Y without end, because SetLoops(-1) repeats
            // forever.
            if (type != 3)
                go.transform.DORotate(new Vector3(0, 180, 0), UnityEngine.Random.Range(0.25f, 0.35f), RotateMode.Fast).SetLoops(-1);
            Sequence sequence1 = DOTween.Sequence();
            // First leg is a 0.33 s outward burst in world space, with x from the sine and y from
            // the cosine of the piece's angle; piece 0 moves straight up by rr.
            sequence1.Append(go.transform.DOMove(go.transform.position + new Vector3(rr * (float)Math.Sin(rotateOne + r * i), rr * (float)Math.Cos(rotateOne + r * i), 0), 0.33f, false));
            // Second leg flies to endPos in a random 0.55 to 1.05 s with InSine easing, so the
            // pieces arrive at staggered times.
            sequence1.Append(go.transform.DOMove(endPos.transform.position, UnityEngine.Random.Range(0.55f, 1.05f), false).SetEase(Ease.InSine));
            sequence1.AppendCallback(() =>
            {
                // isScaleCoin lets only one 0.2 s bounce of endPos run at a time. Pieces that
                // arrive during a bounce skip it but still credit their share. The flag is one
                // field shared by every CollectCoin call, whatever its type.
                if (!isScaleCoin)
                {
                    isScaleCoin = true;
                    Sequence scaleSequence = DOTween.Sequence();
                    scaleSequence.Append(endPos.transform.DOScale(1.5f, 0.1f));
                    scaleSequence.Append(endPos.transform.DOScale(1, 0.1f));
                    scaleSequence.AppendCallback(() =>
                    {
                        isScaleCoin = false;
                    });
                }
                Destroy(go);
                // The credit follows the same type mapping as the prefab choice. Type 3 also
                // rewrites the R_propNum labels on MainDlg and OpenBoxTip, because Update does not
                // refresh that count.
                if (type == 0)
                {
                    UserData._instance.CoinNum += coin / count;
                }
                else if (type == 1)
                {
                    UserData._instance.DiamondNum += coin / count;
                }
                else if (type == 2)
                {
                    UserData._instance._xinNum += coin / count;
                }
                else
                {
                    AppData.Instance.R_propNum += coin / count;
                    MainDlg._instance.R_propNum.text = AppData.Instance.R_propNum.ToString();
                    OpenBoxTip._instance.R_propNum.text = AppData.Instance.R_propNum.ToString();
                }
                AudioManager._instance.PlayAudioEffect("coin", false);
            });
        }

    }


    
    /// <summary>
    /// Clears UserData's isThreeGet, the flag AddSkinNum reads to choose its triple path.
    /// </summary>
    public void AddCoinNum(int num)
    {
        UserData._instance.isThreeGet = false;
    }
    #endregion

    #region 碎片动画
    /// <summary>
    /// 获取三倍碎片
    /// </summary>
    /// <param name="num"></param>
    /// <returns></returns>
    IEnumerator AddSkin3(int num)
    {
        // Same three-step pattern as AddCoin3, for skin pieces. Each clip credits num / 3 and
        // saves SkinNum under the Skin key at once, and the third callback hides AddSkin. The
        // waits only space out the clip starts.
        addSkinAnima1.Play("AddCoinAnima");
        StartCoroutine(UserData._instance.AnimListener(addSkinAnima1, "AddCoinAnima", () =>
        {
            UserData._instance.SkinNum += num / 3;
            GameData._instance.SetInt("Skin", UserData._instance.SkinNum);
        }));
        yield return new WaitForSeconds(0.2f);
        addSkinAnima2.Play("AddCoinAnima");
        StartCoroutine(UserData._instance.AnimListener(addSkinAnima2, "AddCoinAnima", () =>
        {
            UserData._instance.SkinNum += num / 3;
            GameData._instance.SetInt("Skin", UserData._instance.SkinNum);
        }));
        yield return new WaitForSeconds(0.2f);
        addSkinAnima3.Play("AddCoinAnima");
        StartCoroutine(UserData._instance.AnimListener(addSkinAnima3, "AddCoinAnima", () =>
        {
            UserData._instance.SkinNum += num / 3;
            GameData._instance.SetInt("Skin", UserData._instance.SkinNum);
            AddSkin.SetActive(false);
        }));
        yield return new WaitForSeconds(0.2f);
    }

    /// <summary>
    /// Takes the triple path when isThreeGet is set; otherwise one clip credits the full num. The
    /// flag is cleared right after either path starts. AddSkin3 already holds num, so clearing the
    /// flag does not change what it credits.
    /// </summary>
    public void AddSkinNum(int num)//皮肤碎片显示，摄像机碎片显示
    {
        AddSkin.SetActive(true);
        if (UserData._instance.isThreeGet)
        {
            StartCoroutine(AddSkin3(num));
        }
        else
        {
            addSkinAnima1.Play("AddCoinAnima");
            StartCoroutine(UserData._instance.AnimListener(addSkinAnima1, "AddCoinAnima", () =>
            {
                UserData._instance.SkinNum += num;
                GameData._instance.SetInt("Skin", UserData._instance.SkinNum);
                AddSkin.SetActive(false);
            }));
        }
        UserData._instance.isThreeGet = false;

    }
    #endregion

    /// <summary>
    /// 需要展示的Ai
    /// </summary>
    public void ShowAIPlayer()
    {
        // Activates every AI ball; the war entry buttons call it after opening the ready panel.
        foreach (AIPlayer aiplayer in AIPlayers)
        {
            aiplayer.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public void HideAIPlayer()
    {
        // Deactivates every AI ball; most panel changes call it before rebuilding the road.
        foreach (AIPlayer aiplayer in AIPlayers)
        {
            aiplayer.gameObject.SetActive(false);
        }
    }

    #region  记录退到后台或者打开视频广告时的时间和获取广告退出后台返回时的时间

    /// <summary>
    /// 设置时间
    /// </summary>
    public void SetDateTime()
    {
        //记录当前时间
        GameData._instance.SetString("SetTime", System.DateTime.Now.ToString());
    }

    /// <summary>
    /// 获取时间
    /// </summary>
    public void GetDateTime()
    {
        //当前时间
        DateTime thisTimer = System.DateTime.Now;

        // 要打几个点，取个时间值，转换成分钟或小时就可
        //unity将字符串转换为时间
        string time = GameData._instance.GetString("SetTime", System.DateTime.Now.ToString());
        // Reads the time SetDateTime saved when the app went to the background. If none was saved,
        // the default is now and the gap is zero.
        DateTime lastTimer = System.DateTime.Parse(time);
        TimeSpan countSpend = thisTimer - lastTimer;

        //把分秒都算出来，60倍分钟+秒
        int num = 0;
        // The (int) cast applies to TotalMinutes before the multiply, so only whole minutes become
        // seconds. For 2 min 30 s, that gives 2 * 60 = 120, and the Seconds part then adds 30, for
        // 150 in all.
        if (countSpend.TotalMinutes >= 1)
        {
            num += (int)countSpend.TotalMinutes * 60;
        }
        if (countSpend.Seconds > 0 && countSpend.Seconds < 60)
        {
            num += countSpend.Seconds;
        }
        // A gap under a minute is replayed as race progress; a gap of a minute or more ends the
        // race at once in the else branch.
        if (num < 60)
        {
            // The seconds away are added to RunDlg's clock and to the use-time counters of the
            // player and both AI balls.
            RunDlg._instance.timer += num;
            Player._instance.myUseTimes += num;
            AIPlayers[0].AIUseTimes += num;
            AIPlayers[1].AIUseTimes += num;

            // The finish line is the world z of the last entry in roadEndPosfList; each racer is
            // compared against it below.
            float endz = RoadControl._instance.roadEndPosfList[RoadControl._instance.roadEndPosfList.Count - 1].transform.position.z;
            // Each racer is handled the same way. If it is more than 1000 short of endz it moves
            // 500 forward, if it is 500 to 1000 short it moves 200, and if it is any closer the
            // race ends. Example with endz 5000: z 3800 goes to 4300, z 4200 goes to 4400, and z
            // 4600 finishes. The new position keeps only z and sets x and y to 0.
            Vector3 playerPos = Player._instance.transform.localPosition;
            Vector3 AIPlayer0 = AIPlayers[0].transform.localPosition;
            Vector3 AIPlayer1 = AIPlayers[1].transform.localPosition;
            //判断自己
            if (playerPos.z <= endz - 1000)
            {

                Player._instance.transform.localPosition = new Vector3(0, 0, playerPos.z + 500);
            }
            else if (playerPos.z <= endz - 500)
            {
                Player._instance.transform.localPosition = new Vector3(0, 0, playerPos.z + 200);
            }
            else
            {
                // Finish sequence, repeated for each case. It marks the player and both AI balls
                // as done, hides zhaozi, jiasuEffect, caidaiEffect and the AI cameras, and clears
                // isGame. It then shows resultUI and calls RunDlg.Refresh when the animation ends.
                Player._instance.player.isFnish = true;
                AIPlayers[0].des = true;
                AIPlayers[1].des = true;
                AIPlayers[0].isAIEnd = true;
                AIPlayers[1].isAIEnd = true;
                AIPlayers[0].zhaozi.SetActive(false);
                AIPlayers[1].zhaozi.SetActive(false);
                Player._instance.player.jiasuEffect.SetActive(false);
                isGame = false;
                RunDlg._instance.useTime.SetActive(false);
                Player._instance.caidaiEffect.SetActive(false);
                AIPlayers[0].AICamera.SetActive(false);
                AIPlayers[1].AICamera.SetActive(false);
                // LastInfo runs before the result animation starts; Refresh runs only in the
                // AnimListener callback after it.
                RunDlg._instance.LastInfo();
                RunDlg._instance.resultUI.gameObject.SetActive(true);
                RunDlg._instance.resultUI.Play("resultUI");
                StartCoroutine(UserData._instance.AnimListener(RunDlg._instance.resultUI, "resultUI", () =>
                {
                    RunDlg._instance.Refresh();
                }));
            }
            //判断AI0
            if (AIPlayer0.z <= endz - 1000)
            {
                AIPlayers[0].transform.localPosition = new Vector3(0, 0, AIPlayer0.z + 500);
            }
            else if (AIPlayer0.z <= endz - 500)
            {
                AIPlayers[0].transform.localPosition = new Vector3(0, 0, AIPlayer0.z + 200);
            }
            else
            {
                // Same finish sequence as for the player, triggered here by AI ball 0 being close
                // to the end.
                Player._instance.player.isFnish = true;
                AIPlayers[0].des = true;
                AIPlayers[1].des = true;
                AIPlayers[0].isAIEnd = true;
                AIPlayers[1].isAIEnd = true;
                AIPlayers[0].zhaozi.SetActive(false);
                AIPlayers[1].zhaozi.SetActive(false);
                Player._instance.player.jiasuEffect.SetActive(false);
                isGame = false;
                RunDlg._instance.useTime.SetActive(false);
                Player._instance.caidaiEffect.SetActive(false);
                AIPlayers[0].AICamera.SetActive(false);
                AIPlayers[1].AICamera.SetActive(false);
                RunDlg._instance.LastInfo();
                RunDlg._instance.resultUI.gameObject.SetActive(true);
                RunDlg._instance.resultUI.Play("resultUI");
                StartCoroutine(UserData._instance.AnimListener(RunDlg._instance.resultUI, "resultUI", () =>
                {
                    RunDlg._instance.Refresh();
                }));
            }
            //AI1
            if (AIPlayer1.z <= endz - 1000)
            {
                AIPlayers[1].transform.localPosition = new Vector3(0, 0, AIPlayer1.z + 500);
            }
            else if (AIPlayer1.z <= endz - 500)
            {
                AIPlayers[1].transform.localPosition = new Vector3(0, 0, AIPlayer1.z + 200);
            }
            else
            {
                // Same finish sequence again, triggered by AI ball 1 being close to the end.
                Player._instance.player.isFnish = true;
                AIPlayers[0].des = true;
                AIPlayers[1].des = true;
                AIPlayers[0].isAIEnd = true;
                AIPlayers[1].isAIEnd = true;
                AIPlayers[0].zhaozi.SetActive(false);
                AIPlayers[1].zhaozi.SetActive(false);
                Player._instance.player.jiasuEffect.SetActive(false);
                isGame = false;
                RunDlg._instance.useTime.SetActive(false);
                Player._instance.caidaiEffect.SetActive(false);
                AIPlayers[0].AICamera.SetActive(false);
                AIPlayers[1].AICamera.SetActive(false);
                RunDlg._instance.LastInfo();
                RunDlg._instance.resultUI.gameObject.SetActive(true);
                RunDlg._instance.resultUI.Play("resultUI");
                StartCoroutine(UserData._instance.AnimListener(RunDlg._instance.resultUI, "resultUI", () =>
                {
                    RunDlg._instance.Refresh();
                }));
            }
        }
        else
        {
            // Away for a minute or more: no positions are advanced and the race ends directly with
            // the same finish sequence.
            Player._instance.player.isFnish = true;
            AIPlayers[0].des = true;
            AIPlayers[1].des = true;
            AIPlayers[0].isAIEnd = true;
            AIPlayers[1].isAIEnd = true;
            AIPlayers[0].zhaozi.SetActive(false);
            AIPlayers[1].zhaozi.SetActive(false);
            Player._instance.player.jiasuEffect.SetActive(false);
            isGame = false;
            RunDlg._instance.useTime.SetActive(false);
            Player._instance.caidaiEffect.SetActive(false);
            AIPlayers[0].AICamera.SetActive(false);
            AIPlayers[1].AICamera.SetActive(false);
            RunDlg._instance.LastInfo();
            RunDlg._instance.resultUI.gameObject.SetActive(true);
            RunDlg._instance.resultUI.Play("resultUI");
            StartCoroutine(UserData._instance.AnimListener(RunDlg._instance.resultUI, "resultUI", () =>
            {
                RunDlg._instance.Refresh();
            }));
        }

    }

    #endregion

    /// <summary>
    /// 将广告播放和退到后台判断分开来
    /// </summary>
    /// <param name="pause"></param>
    private void OnApplicationPause(bool pause)
    {
        // Going to the background saves the time. On return, GetDateTime applies it only while the
        // rankingsDlg panel is active; otherwise the saved time stays until the next pause
        // overwrites it.
        if (pause)//后台
        {
            SetDateTime();
        }
        else if (dlgList[(int)DlgId.rankingsDlg].activeInHierarchy)//退到前台
        {
            GetDateTime();
        }
    }

    #region 点击商城返回继续计时

    /// <summary>
    /// 点击商城界面的方式
    /// </summary>
    public void CallBackNoGame()
    {
        // Restarts the frame counters t1 and t2 and clears isAD; no other method in this class
        // changes isAD.
        t1 = 0;
        t2 = 0;
        isAD = false;
    }
    #endregion

    #region 时间以及随机数，累计时间处理

    /// <summary>
    /// 等待时间
    /// </summary>
    private int t1;
    /// <summary>
    /// 计数：1分钟
    /// </summary>
    public int t2;
    /// <summary>
    /// 广告或商城是否在界面
    /// </summary>
    public bool isAD;

    /// <summary>
    /// 显示当前在玩人数的文本
    /// </summary>
    public List<Text> currentPlayers;

    /// <summary>
    /// 终点图标是否正在缩放
    /// </summary>
    private bool isScaleCoin;

    /// <summary>
    /// Seconds since the fake player labels were last refreshed; Update resets it every five
    /// seconds.
    /// </summary>
    float t;
    /// <summary>
    /// 本轮开始前的玩家个数
    /// </summary>
    int player0;
    /// <summary>
    /// 每5秒钟变更一次 player
    /// </summary>
    int players;
    /// <summary>
    /// Runs every frame. It counts frames, refreshes the fake player labels every five seconds,
    /// keeps the sign-in red dot in step with getReward, advances the countdown through Refresh and
    /// rewrites every currency label from UserData.
    /// </summary>
    void Update()
    {
        #region 计算时间
        // t1 counts frames, not seconds, so t2 rises once every 60 frames: about once a second at
        // 60 fps, or every two seconds at 30 fps.
        t1++;
        if (t1 % 60 == 0)
        {
            t2++;
            t1 = 0;
        }
        #endregion

        #region 页面刷新假玩家
        t += Time.deltaTime;
        // Unlike t1, this is time-based: Time.deltaTime accumulates until five seconds have
        // passed.
        if(t>= 5f)//每5秒钟变更一次当前人数
        {
            t = 0;
            // (Hour + 6) / 2 is integer division done before Sin, which takes radians, so the base
            // changes only every two hours. At 10 o'clock: 16 / 2 = 8, Sin(8) is about 0.989, and
            // the base is 139574 before each label's random offset.
            player0 = (int)(40000f * Mathf.Sin((System.DateTime.Now.Hour + 6) / 2)) + 100000;
            for (int i = 0; i < currentPlayers.Count; i++)
            {
                players = player0 + UnityEngine.Random.Range(-5000, 5000);
                currentPlayers[i].text = players.ToString() + "在玩";
            }
        }
        #endregion

        #region 奖励界面判断

        //没有签到过更新红点提示
        if (GameData._instance.GetInt("getReward", 0) == 0)
        {
            // The red dot shows while the day's reward has not been claimed; the flag is polled
            // every frame rather than on change.
            rewardTip.SetActive(true);
        }
        else
        {
            rewardTip.SetActive(false);
        }

        #endregion

        #region 小主收集UI
        // Refresh must run every frame because it is what lowers _time. The labels after it are
        // rewritten from UserData each frame, so currency changes made anywhere appear on the next
        // frame.
        Refresh();
        skinText.text = UserData._instance.SkinNum.ToString();
        // SetNumGUI formats the coin, diamond, xin and speed values, while skinText and xinText
        // use plain ToString.
        coinText.text = UserData._instance.SetNumGUI(UserData._instance.CoinNum);
        _coinText.text = UserData._instance.SetNumGUI(UserData._instance.CoinNum);
        xinText.text = UserData._instance._xinNum.ToString();
        diamondText.text = UserData._instance.SetNumGUI(UserData._instance.DiamondNum);
        getSpeedText.text = UserData._instance.SetNumGUI(UserData._instance.getSpeed) + "/秒";
        _xinText.text = UserData._instance.SetNumGUI(UserData._instance._xinNum);
        _diamondText.text = UserData._instance.SetNumGUI(UserData._instance.DiamondNum);
        openXin.text = UserData._instance.SetNumGUI(UserData._instance._xinNum);
        openDia.text = UserData._instance.SetNumGUI(UserData._instance.DiamondNum);
        #endregion
    }
    #endregion
    #endregion

    #region 确认游戏关卡时数值的清零，各种计时器的归零，开始游戏前推进的摄像机以及小球归位，释放大招时的隐藏和显示等操作

    /// <summary>
    /// 初始化
    /// 确认游戏关卡
    /// </summary>
    public void Init()
    {
        //遍历皮肤列表中的每个物体，和记录里的下标比较，记录的皮肤下标对应的物体显示，其它的皮肤隐藏
        for (int i = 0; i < Player._instance._players.Count; i++)
        {
            // curTank is 1-based: curTank 3 shows skin index 2 and hides the rest, and curTank 0
            // shows none. The AI loops below use AIreallyBallID directly as a 0-based index.
            if (i == AppData.Instance.curTank - 1)
            {
                Player._instance._players[i].SetActive(true);
            }
            else
            {
                Player._instance._players[i].SetActive(false);
            }
        }

        for (int i = 0; i < AIPlayers[0]._players.Count; i++)
        {
            if (i == AIPlayers[0].AIreallyBallID)
            {
                AIPlayers[0]._players[i].SetActive(true);
            }
            else
            {
                AIPlayers[0]._players[i].SetActive(false);
            }
        }

        for (int i = 0; i < AIPlayers[1]._players.Count; i++)
        {
            if (i == AIPlayers[1].AIreallyBallID)
            {
                AIPlayers[1]._players[i].SetActive(true);
            }
            else
            {
                AIPlayers[1]._players[i].SetActive(false);
            }
        }

        // Reloads the mode text and ball materials, then the current checkpoint ID from GameData,
        // before resetting the player's counters and flags.
        GameInfo._instance.ShowGameTypeInfn();
        MaterialControl._instance.InitColor();
        UserData._instance.currentPointID = GameData._instance.GetInt("currentPointID", 0);
        Player._instance.GetCoinNum = 0;
        // A fresh list drops any revive points gathered in the previous run.
        Player._instance.relivePos = new List<Transform>();
        Player._instance.FeidieJiasu_Xian.SetActive(false);
        Player._instance._MoshuiAnima.gameObject.SetActive(false);
        Player._instance._JinggaoAnima.gameObject.SetActive(false);
        Player._instance.zhaozi.SetActive(false);
        Player._instance.caidaiEffect.SetActive(false);
        Player._instance.caidaiEffect1.SetActive(false);
        Player._instance.tTimer = 0;
        Player._instance._timer = 0;
        Player._instance._timer1 = 0;
        Player._instance._timer2 = 0;
        Player._instance.backTimer = 0;
        Player._instance.bigTimer = 0;
        Player._instance.myUseTimes = 0;
        Player._instance.MySpeed = 0;
        Player._instance.isMyEnd = false;
        Player._instance.isGetMoshui = false;
        Player._instance.isGetQipao = false;
        Player._instance.stopTimer = 0;
        Player._instance.isUse = false;
        starsAnima.gameObject.SetActive(false);
        feidieBgAnima.gameObject.SetActive(false);
        Player._instance.isDangong = false;
        Player._instance.isSpeedUp = false;
        Player._instance.isSpeedDown = false;
        Player._instance.isSpeedDownOver = false;
        Player._instance.isClickOnce = true;
        Player._instance.isJiasudaiSpeedUp = false;

        // The outer player object goes back to the origin first, and jumpV3 is copied afterward,
        // so it records the origin rather than the old position.
        Player._instance.transform.localPosition = new Vector3(0, 0, 0);

        Player._instance.jumpV3 = Player._instance.transform.localPosition;
        //重置滚动速度
        Player._instance.player.rotateSpeed = 20;
        Player._instance.player.Niba_qiu.SetActive(false);
        Player._instance.player._qipao.SetActive(false);
        Player._instance.player.Feidie.gameObject.SetActive(false);
        //清空小球大招的次数
        Player._instance.player.EggNum = 0;
        // Restores the inner ball: no prop, scale 1.6, its effects hidden and the object active.
        Player._instance.player.dianchiNum = 0;
        Player._instance.player._prop = PropType.NO;
        Player._instance.player.transform.localScale = new Vector3(1.6f, 1.6f, 1.6f);
        Player._instance.player._rotateControlBall.gameObject.SetActive(true);
        Player._instance.player.End.SetActive(false);
        Player._instance.player.ballBoom.SetActive(false);
        Player._instance.player.gameObject.SetActive(true);
        Player._instance.player.tailObj.SetActive(false);
        Player._instance.player.jiasuEffect.SetActive(false);
        
        #region 起始状态
        // Movement flags, timers and tutorial flags all return to their start values, so nothing
        // carries over from a previous run.
        Player._instance.player.aliveDownSpeed = 0;
        Player._instance.player.deathDownSpeed = 0;
        Player._instance.player.deathDown = false;
        Player._instance.player.aliveDown = false;
        Player._instance.player.jump = false;
        Player._instance.player.down = false;
        Player._instance.player.isPlaying = false;
        Player._instance.player.isEndPos = false;
        Player._instance.player.isEndShow = false;
        Player._instance.player.reliveTimes = 0;
        Player._instance.player.isFnish = false;
        Player._instance.player.isOpenNext = false;
        Player._instance.player.isOff = false;
        Player._instance.player.isInTiaoban = false;
        Player._instance.player.isInEndpos = false;
        Player._instance.player.isInPraise = false;
        Player._instance.player.isPassInTeach = false;
        Player._instance.player.praiseDis = 0;
        Player._instance.player.obsV = new Vector3(0, 0, 0);
        Player._instance.player.isTiaobanJump = false;
        Player._instance.player.isTiaobanDown = false;
        Player._instance.player.isLeftTeach = false;
        Player._instance.player.isRightTeach = false;
        Player._instance.player.isPushTeach = false;
        Player._instance.player.isTrrigerTeach = false;
        Player._instance.player.isJiasudaiTeach = false;
        Player._instance.player.isFnishJiasudai = false;
        // Speeds go back to the configured Shezhi fields rather than fixed numbers, so changing
        // those fields changes every reset.
        Player._instance.player.tiaobanSpeed = Player._instance.player.shezhiTiaobanSpeed;
        Player._instance.player.slideLeft = false;
        Player._instance.player.slideRight = false;
        Player._instance.player.isStop = false;
        Player._instance.player.sTimer = 0;
        Player._instance.player.jumpSpeed = Player._instance.player.ShezhiJumpSpeed;
        Player._instance.player.slideSpeed = Player._instance.player.ShezhiSlideSpeed;
        Player._instance.player._time = 0;
        Player._instance.player._slideControlObj.localPosition = Vector3.zero;
        // The inner ball is placed at startV3 relative to the outer player, which was just reset
        // to the origin.
        Player._instance.player.transform.localPosition = Player._instance.startV3;
        #endregion
        //重制气泡的
        for (int i = 0; i < AIPlayers.Count; i++)
        {
            // Each AI ball resets itself last, after the player's state has been restored.
            AIPlayers[i].Init();
        }
    }
    #endregion

    #region 开始游戏时洗牌，遍历AI列表的每个对象分别开始游戏

    /// <summary>
    /// Only sets isGame, calls UserData.Restore and starts the player and each AI ball. Positions
    /// and counters come from an earlier Init call, such as the one the war entry buttons make.
    /// </summary>
    public void StartGame()
    {
        isGame = true;
        UserData._instance.Restore();
        Player._instance.StartPlayerGame();

        for (int i = 0; i < AIPlayers.Count; i++)
        {
            AIPlayers[i].StartPlayerGame();
        }
    }
    #endregion

    #region UI界面的点击事件以及界面展示和隐藏控制

    /// <summary>
    /// 在按钮被点击后MainDlg组件以及所有组件都被隐藏，对应的别的UI组件显示，比如点击下一个合成按钮之后，
    /// 合成界面会显示，对应的Toggle红点显示，背景按钮显示
    /// </summary>
    /// <param name="button"></param>
    public void onBtnLisenter(Button button)
    {

        // Dispatch uses the button GameObject's name, so a renamed button matches no case. Fog
        // density, mode text and the click sound are applied on every press, before the switch.
        RenderSettings.fogDensity = 0.01f;
        GameInfo._instance.ShowGameTypeInfn();
        AudioManager._instance.PlayAudioEffect("Btn", false);
        switch (button.name)
        {
            case "OpenMergeDlg"://合成界面
                SDKTool._instan.UMStatistics(110, "合成界面跳转按钮点击次数");
                ShowDlg(DlgId.MergeDlg);
                break;
            // SetBtn lays setDlg over the current panels with ShowDlgOne, while the cases that
            // follow replace the panel with ShowDlg.
            case "SetBtn":
                ShowDlgOne(DlgId.setDlg);
                HideAIPlayer();
                // Rebuild pattern shared by many cases: hide the AI balls, destroy the road, build
                // the start, checkpoint and end pieces, then Init puts the balls back at their
                // start on the new road.
                RoadControl._instance.DesObjAll();
                RoadControl._instance.CreateStart();
                RoadControl._instance.CreateCheckpoint();
                RoadControl._instance.CreateEnd();
                Init();
                break;
            case "TypeBtn":
                ShowDlg(DlgId.typeDlg);
                HideAIPlayer();
                RoadControl._instance.DesObjAll();
                RoadControl._instance.CreateStart();
                RoadControl._instance.CreateCheckpoint();
                RoadControl._instance.CreateEnd();
                Init();
                break;
            case "RankingBtn":
                ShowDlg(DlgId.rankingsDlg);
                HideAIPlayer();
                RoadControl._instance.DesObjAll();
                RoadControl._instance.CreateStart();
                RoadControl._instance.CreateCheckpoint();
                RoadControl._instance.CreateEnd();
                Init();
                break;
            case "RewardBtn":
                ShowTips(TipsId.RewardTip);
                HideAIPlayer();
                RoadControl._instance.DesObjAll();
                RoadControl._instance.CreateStart();
                RoadControl._instance.CreateCheckpoint();
                RoadControl._instance.CreateEnd();
                Init();
                break;
            case "TableBtn":
                ShowTips(TipsId.TableTip);
                break;
            case "VIPTipBtn":
                ShowTips(TipsId.VIPTip);
                break;
            // Sets up a war race without rebuilding: Init runs before DesObjAll clears the road,
            // and then the ready panel and AI balls appear.
            case "MatchBtn"://开始竞技
                ResetToggles();
                SDKTool._instan.TrackStatistics("event_9");
                Init();
                gameMode = GameMode.WarMode;
                RoadControl._instance.DesObjAll();
                ShowDlg(DlgId.readyDlg);
                ShowAIPlayer();
                break;

            // Clears any Road left from another mode, resets the toggles and opens the level
            // chooser instead of starting a run directly.
            case "StartPointBtn":
                SDKTool._instan.UMStatistics(2, "进入球球向前冲");
                // _gameTimes is 0 only until the first mode entry, so only the first mode entered
                // sends its first-play event. The new count is saved right away.
                if (UserData._instance._gameTimes == 0)
                {
                    Debug.Log("第一次进入竞技...");
                    SDKTool._instan.UMStatistics(73, "安装APP后第一次进入的玩法：球球向前冲");
                    UserData._instance._gameTimes += 1;
                    GameData._instance.SetInt("_gameTimes", UserData._instance._gameTimes);
                }

                // Road.Instance may be null; desAll runs only when it exists.
                if (Road.Instance != null)
                {
                    Road.Instance.desAll();
                }
                ResetToggles();
                SDKTool._instan.TrackStatistics("event_8");
                gameMode = GameMode.Checkpoint;
                ShowDlg(DlgId.ChoosePointDlg);
                break;

            // Tutorial start: hides TeachUI, rebuilds the road and resets the balls, then zeroes
            // the checkpoint panel's timer and counters and shows 00:00.
            case "StartTeachBtn":
                MainDlg._instance.TeachUI.SetActive(false);
                if (Road.Instance != null)
                {
                    Road.Instance.desAll();
                }
                gameMode = GameMode.Checkpoint;
                GameInfo._instance.ShowGameTypeInfn();
                RoadControl._instance.DesObjAll();
                Init();
                RoadControl._instance.CreateStart();
                RoadControl._instance.CreateCheckpoint();
                RoadControl._instance.CreateEnd();
                ShowDlg(DlgId.checkpointRunDlg);
                CheckpointRunDlg._instance.timer = 0;
                CheckpointRunDlg._instance.num0 = 0;
                CheckpointRunDlg._instance._fNum = 0;
                CheckpointRunDlg._instance.gameTime.text = "00:00";
                HideAIPlayer();
                break;
            // Same first-play bookkeeping as the other mode buttons, then the click gate below
            // before the war setup.
            case "StartWarBtn":
                SDKTool._instan.UMStatistics(3, "进入球球休闲对战");
                if (UserData._instance._gameTimes == 0)
                {
                    SDKTool._instan.UMStatistics(74, "安装APP后第一次进入的玩法：球球休闲对战");
                    UserData._instance._gameTimes += 1;
                    GameData._instance.SetInt("_gameTimes", UserData._instance._gameTimes);
                }
                ResetToggles();

                #region 合规请求的随机按钮显示
                /// <summary>
                /// 合规要求修改，必须先点击过两次才能进入大厅
                /// </summary>
                clickTimes++;
                // With clickTimes at 0 after a toggle, the first press raises it to 1 and only
                // shows the main panel; the second press reaches 2 and continues. From Start's
                // value of 1, the first press already continues. return leaves the handler and
                // skips the war setup.
                if (clickTimes < 2)
                {
                    ShowDlg(DlgId.mainDlg);
                    return;
                }
                #endregion

                SDKTool._instan.TrackStatistics("event_9");
                Init();
                gameMode = GameMode.WarMode;
                GameInfo._instance.ShowGameTypeInfn();
                RoadControl._instance.DesObjAll();
                ShowDlg(DlgId.readyDlg);
                ShowAIPlayer();
                break;

            case "ResultStartBtn":
                ResetToggles();
                // Set back to 1 so the next war press goes straight through.
                clickTimes = 1;
                //重置8个真实玩家并进行销毁操作
                for (int i = 0; i < AIPlayers.Count; i++)
                {
                    // Every AI ball is flagged des before the road is rebuilt and Init resets
                    // them.
                    AIPlayers[i].des = true;
                }
                ShowDlg(DlgId.mainDlg);
                HideAIPlayer();
                RoadControl._instance.DesObjAll();
                RoadControl._instance.CreateStart();
                RoadControl._instance.CreateCheckpoint();
                RoadControl._instance.CreateEnd();
                Init();
                // The mode returns to Checkpoint, and a new random type and background track are
                // picked for the next run.
                gameMode = GameMode.Checkpoint;
                UserData._instance.RandomType();
                AudioManager._instance.RangeBg();
                break;
            case "RankingBtn1":
                ShowTips(TipsId.NoRankTip);
                break;
            case "NoMatchBtn":
                ShowTips(TipsId.NoMatchTip);
                break;
            case "EndlessGameBtn":
                SDKTool._instan.UMStatistics(4, "进入疯狂左右滑球");
                if (UserData._instance._gameTimes == 0)
                {
                    SDKTool._instan.UMStatistics(75, "安装APP后第一次进入的玩法：疯狂左右滑球");
                    UserData._instance._gameTimes += 1;
                    GameData._instance.SetInt("_gameTimes", UserData._instance._gameTimes);
                }
                // Endless mode uses playerControl rather than Player. ReviveTime and
                // getCoinNumOnce are reset before Revive(true) and before the sliding panel opens.
                playerControl.Ball.SetActive(true);
                UserData._instance.ReviveTime = 1;
                UserData._instance.getCoinNumOnce = 0;
                gameMode = GameMode.EndlessGame;
                GameInfo._instance.ShowGameTypeInfn();
                dlgList[(int)DlgId.MergeDlg].SetActive(false);
                RoadControl._instance.DesObjAll();
                AudioManager._instance.RangeBg();
                playerControl.Revive(true);
                ShowDlg(DlgId.RunIngDlg2);
                break;

            // JumpGame, SameBallGame and WordGame only record first play, set the mode and open
            // the level chooser.
            case "JumpGameBtn":
                SDKTool._instan.UMStatistics(5, "进入高空弹球");
                if (UserData._instance._gameTimes == 0)
                {
                    Debug.Log("第一次进入竞技...");
                    SDKTool._instan.UMStatistics(76, "安装APP后第一次进入的玩法：高空弹球");
                    UserData._instance._gameTimes += 1;
                    GameData._instance.SetInt("_gameTimes", UserData._instance._gameTimes);
                }
                gameMode = GameMode.JumpGame;
                ShowDlg(DlgId.ChoosePointDlg);
                break;

            case "SameBallGameBtn":
                SDKTool._instan.UMStatistics(6, "进入撞击保龄球");
                if (UserData._instance._gameTimes == 0)
                {
                    Debug.Log("第一次进入竞技...");
                    SDKTool._instan.UMStatistics(77, "安装APP后第一次进入的玩法：撞击保龄球");
                    UserData._instance._gameTimes += 1;
                    GameData._instance.SetInt("_gameTimes", UserData._instance._gameTimes);
                }

                gameMode = GameMode.SameBallGame;
                ShowDlg(DlgId.ChoosePointDlg);
                break;

            case "WordGameBtn":
                SDKTool._instan.UMStatistics(7, "进入滑球记单词");
                if (UserData._instance._gameTimes == 0)
                {
                    SDKTool._instan.UMStatistics(78, "安装APP后第一次进入的玩法：滑球记单词");
                    UserData._instance._gameTimes += 1;
                    GameData._instance.SetInt("_gameTimes", UserData._instance._gameTimes);
                }

                gameMode = GameMode.WordGame;
                ShowDlg(DlgId.ChoosePointDlg);
                break;

            // These three popups are plain GameObjects switched directly, outside the tipsList
            // index scheme.
            case "NoticeBtn":
                noticeTip.SetActive(true);
                break;
            case "RedeemCodeBtn":
                redeemCodeTip.SetActive(true);
                break;
            case "CloseVersionBtn":
                version.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// 底部Toggle按钮点击处理
    /// </summary>
    /// <param name="toggle"></param>
    public void onBtnLisenter(Toggle toggle)
    {
        // Acts on a toggle only while isOn is true, so switching a toggle off does nothing, except
        // RankingBtn when no checkpoint is saved. Each opening case sets clickTimes to 0, so the
        // next StartWarBtn press only returns to the main panel.
        AudioManager._instance.PlayAudioEffect("Btn", false);
        switch (toggle.name)
        {
            case "SetBtn":
                if (toggle.isOn)//判断是否为选中状态
                {
                    clickTimes = 0;
                    ShowDlg(DlgId.setDlg);
                    HideAIPlayer();
                    RoadControl._instance.DesObjAll();
                    RoadControl._instance.CreateStart();
                    RoadControl._instance.CreateCheckpoint();
                    RoadControl._instance.CreateEnd();
                    Init();
                }
                break;
            case "TypeBtn":
                if (toggle.isOn)//判断是否为选中状态
                {
                    clickTimes = 0;
                    ShowDlg(DlgId.typeDlg);
                    HideAIPlayer();
                    RoadControl._instance.DesObjAll();
                    RoadControl._instance.CreateStart();
                    RoadControl._instance.CreateCheckpoint();
                    RoadControl._instance.CreateEnd();
                    Init();
                }
                break;
            // Without a saved checkpoint ID the rankings do not open: NoRankTip shows and all
            // toggles are cleared, whatever this toggle's state.
            case "RankingBtn":
                //如果未选择关卡
                if (GameData._instance.GetInt("currentPointID", 0) == 0)
                {
                    ShowTips(TipsId.NoRankTip);
                    ResetToggles();
                    return;

                }
                else if (toggle.isOn)//判断是否为选中状态
                {
                    clickTimes = 0;
                    ShowDlg(DlgId.rankingsDlg);
                    HideAIPlayer();
                    RoadControl._instance.DesObjAll();
                    RoadControl._instance.CreateStart();
                    RoadControl._instance.CreateCheckpoint();
                    RoadControl._instance.CreateEnd();
                    Init();
                }                
                break;
            case "RewardBtn":
                if (toggle.isOn)//判断是否为选中状态
                {
                    clickTimes = 0;
                    ShowTips(TipsId.RewardTip);
                    HideAIPlayer();
                    RoadControl._instance.DesObjAll();
                    RoadControl._instance.CreateStart();
                    RoadControl._instance.CreateCheckpoint();
                    RoadControl._instance.CreateEnd();
                    Init();
                }                break;
            // Only opens the lottery popup; the road and balls are left as they are.
            case "TableBtn":
                if (toggle.isOn)//判断是否为选中状态
                {
                    clickTimes = 0;
                    ShowTips(TipsId.TableTip);
                }
                break;
        }
    }
    #endregion

    #region 界面展示和隐藏
    /// <summary>
    /// 获取界面id
    /// </summary>
    /// <returns></returns>
    public DlgId GetDlgId()
    {
        // Returns the lowest-index active panel, cast to DlgId, so it relies on dlgList matching
        // the enum order. activeInHierarchy also requires the panel's parents to be active.
        for (int i = 0; i < dlgList.Count; i++)
        {
            if (dlgList[i].activeInHierarchy)
            {
                return (DlgId)i;
            }
        }
        // Returned when no panel in the list is active.
        return DlgId.noDlg;
    }
    /// <summary>
    /// 展示其它的UI界面给dlgList
    /// </summary>
    /// <param name="dlgId"></param>
    public void ShowDlg(DlgId dlgId)
    {
        // Only the panel whose index equals dlgId stays active. A value outside the list, such as
        // noDlg, hides them all.
        for (int i = 0; i < dlgList.Count; i++)
        {
            if (i == (int)dlgId)
            {
                dlgList[i].SetActive(true);
            }
            else
            {
                dlgList[i].SetActive(false);
            }
        }
    }
    /// <summary>
    /// 在原来的界面上叠加展现给dlgList
    /// </summary>
    /// <param name="dlgId"></param>
    public void ShowDlgOne(DlgId dlgId)
    {
        // Only activates the matching panel and leaves the others as they were, so the new panel
        // stacks on the current one.
        for (int i = 0; i < dlgList.Count; i++)
        {
            if (i == (int)dlgId)
            {
                dlgList[i].SetActive(true);
            }
        }
    }


    /// <summary>
    /// 展示其它的弹窗界面的Tips给tipsList
    /// </summary>
    /// <param name="tipsId"></param>
    public void ShowTips(TipsId tipsId)
    {
        // Same exclusive rule as ShowDlg, applied to popups: opening one tip closes every other
        // tip.
        for (int i = 0; i < tipsList.Count; i++)
        {
            if (i == (int)tipsId)
            {
                tipsList[i].SetActive(true);
            }
            else
            {
                tipsList[i].SetActive(false);
            }
        }
    }

    #endregion

    /// <summary>
    /// 联网计数器
    /// </summary>
    public void Refresh()
    {
        // Clamps the countdown at zero and swaps the lottery buttons: LuckBtn shows at zero and
        // WatchBtn above it. When TableTip._intance is null, the swap is skipped.
        if (_time <= 0)//小于0抽奖页面那边观看视频的时间和抽奖的时间更新一致
        {
            _time = 0;
            if (TableTip._intance != null)
            {
                TableTip._intance.WatchBtn.gameObject.SetActive(false);
                TableTip._intance.LuckBtn.gameObject.SetActive(true);
            }

        }
        else
        {
            if (TableTip._intance != null)
            {
                TableTip._intance.WatchBtn.gameObject.SetActive(true);
                TableTip._intance.LuckBtn.gameObject.SetActive(false);
            }
        }
        // The decrement comes after the clamp, so _time can sit a fraction below zero until the
        // next frame. The label still reads 00:00, because the int cast truncates toward zero.
        _time -= Time.deltaTime;
        // Splits the whole seconds: _time 125.7 gives hour 0, minute 2, second 5, shown as 02:05.
        // The hour is computed but not displayed, so 3700 s shows 01:40.
        _hour = (int)_time / 3600;
        _minute = ((int)_time - _hour * 3600) / 60;
        _second = (int)_time - _hour * 3600 - _minute * 60;
        OnlineTime_Main.text = string.Format("{0:d2}:{1:d2}", _minute, _second);
        OnlineTime_Table.text = string.Format("{0:d2}:{1:d2}", _minute, _second);
    }
}
