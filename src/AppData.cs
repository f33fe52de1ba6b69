/*
 * Holds the player's saved counters as one plain object. UserData.Awake replaces Instance with the
 * version read back from the saved JSON, and UserData.OnDisable writes it out again.
 */
using System.Collections.Generic;
using UnityEngine;

/*
 * AppData记录玩家的数据：金币，每秒金币，每日任务和成就的计数
 * */
public class AppData
{
    public static AppData Instance = new AppData();

    public double CoinNum;
    [Header("大招数量")]
    public double R_propNum;
    [Header("每秒获得的金币")]
    public double getSpeed = 2;
    [Header("当前使用的皮肤，从1开始")]
    public int curTank = 1;

    #region 每日任务，名字里带着目标
    public int FirstAD_Merge;
    public int getXinNum;
    public int getDiamondNum;
    public int getNiudanNum;
    public int mergeTimes_20;
    public int maxDis_5000;
    public int getGoldeggNum_100;
    public int getADTimes_5;
    public int useDiaTimes_5;
    /// <summary>
    /// Index i matches the i-th task in MergeDlg.RefreshDailyMaskNum, so the list needs at least
    /// five entries.
    /// </summary>
    [Header("每日任务是否领取过，1表示领取过")]
    public List<int> isGetMask = new List<int> { 0, 0, 0, 0, 0 };
    #endregion

    #region 成就累计
    public int _GetADTimes;
    public int _MaxDis;
    public int _BestDis;
    #endregion
}
