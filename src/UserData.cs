/*
 * Keeps the player's running totals and per-round state, and offers helpers for other screens.
 * Awake loads AppData and several PlayerPrefs keys through GameData, copying the coin count and
 * income rate into its own fields. OnDisable pushes coins back into AppData and saves it along
 * with the diamond count. The coroutines only wait and then run a callback, so callers must start
 * them themselves.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/*
 * UserData记录玩家运行时的数据，以及一些通用的协程
 * */
public class UserData : MonoBehaviour
{
    public static UserData _instance;

    #region 金币，钻石，爱心，碎片
    public double CoinNum;
    public double DiamondNum;
    public double _xinNum;
    [Header("每秒获得的金币")]
    public double getSpeed;
    [Header("皮肤碎片")]
    public int SkinNum;
    #endregion

    #region 本局数据
    [Header("本局获得的金币")]
    public int getCoinNumOnce;
    [Header("复活次数")]
    public int ReviveTime;
    [Header("是否点击了复活")]
    public bool isClickRelive;
    [Header("是否过关")]
    public bool isPass;
    [Header("是否三倍领取")]
    public bool isThreeGet;
    #endregion

    [Header("进入过玩法的次数")]
    public int _gameTimes;
    [Header("是否购买了去广告")]
    public bool isRemoveAD;

    #region 各玩法当前关卡
    public int currentPointID;
    public int jumpCheckpointId;
    public int sameBallCheckPointId;
    public int wordGameCheckPointId;
    #endregion

    [Header("保存上次登录日期的键")]
    public string lastLogIn = "lastLogIn";

    [Header("头像图片")]
    public List<Sprite> _touxiangSprites;

    private void Awake()
    {
        _instance = this;
        // A missing save reads as {}, so LitJson builds a fresh AppData whose field initialisers
        // supply the defaults, such as getSpeed 2 and five unclaimed tasks.
        AppData.Instance = JsonMapper.ToObject<AppData>(GameData._instance.GetString("AppData", "{}"));
        CoinNum = AppData.Instance.CoinNum;
        getSpeed = AppData.Instance.getSpeed;
        _gameTimes = GameData._instance.GetInt("_gameTimes", 0);
        SkinNum = GameData._instance.GetInt("Skin", 0);
        DiamondNum = GameData._instance.GetFloat("DiamondNum", 0);
        currentPointID = GameData._instance.GetInt("currentPointID", 0);
    }

    private void OnDisable()
    {
        AppData.Instance.CoinNum = CoinNum;
        // Only CoinNum is copied back before saving; other AppData fields are saved as they stand
        // in AppData.Instance.
        GameData._instance.SetString("AppData", JsonMapper.ToJson(AppData.Instance));
        GameData._instance.SetFloat("DiamondNum", (float)DiamondNum);
    }

    /// <summary>
    /// 今天是否第一次登录，1表示第一次，0表示不是
    /// </summary>
    public int CheckLastLogIn()
    {
        string today = DateTime.Now.ToString("yyyyMMdd");
        // Only reads. With no stored date, or a date from another day, it returns 1, and nothing
        // here stores today's value.
        return GameData._instance.GetString(lastLogIn, string.Empty) == today ? 0 : 1;
    }

    /// <summary>
    /// 数量显示，上千用单位
    /// </summary>
    public string SetNumGUI(double num)
    {
        string[] units = { "K", "M", "B", "T" };
        if (num < 1000)
        {
            return Math.Floor(num).ToString();
        }
        int unit = -1;
        // Divides by 1000 per unit and stops at T. Example: 1234567 becomes 1234.567 and then
        // 1.234567, shown as 1.23M; values from 1000 trillion up stay in T.
        while (num >= 1000 && unit < units.Length - 1)
        {
            num /= 1000;
            unit++;
        }
        return num.ToString("0.00") + units[unit];
    }

    /// <summary>
    /// 等金币飞完再回调
    /// </summary>
    public IEnumerator WaitCoinOver(Action callback)
    {
        yield return new WaitForSeconds(1.5f);
        callback();
    }

    /// <summary>
    /// 等动画播完再回调
    /// </summary>
    public IEnumerator AnimListener(Animation anima, string clip, Action callback)
    {
        // Waits at least one frame before polling, then checks every frame until the clip stops.
        yield return null;
        while (anima.IsPlaying(clip))
        {
            yield return null;
        }
        callback();
    }

    /// <summary>
    /// 清空本局数据
    /// </summary>
    public void Restore()
    {
        getCoinNumOnce = 0;
        isPass = false;
        isThreeGet = false;
    }

    /// <summary>
    /// AI下一局随机使用的球
    /// </summary>
    public void RandomType()
    {
        foreach (AIPlayer aiPlayer in UIControl._instance.AIPlayers)
        {
            aiPlayer.AIreallyBallID = UnityEngine.Random.Range(0, aiPlayer._players.Count);
        }
    }
}
