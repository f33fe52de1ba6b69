/*
 * Drives the player's racer. StartPlayerGame marks the attached PlayerBall as playing and sets
 * MySpeed, and Update then moves this object forward on local z each frame until the ball reports
 * it has finished. The many timer, effect and state fields are only held here; this file does not
 * read them.
 */
using System.Collections.Generic;
using UnityEngine;

/*
 * Player是玩家的赛车，开始游戏后沿着赛道向前
 * */
public class Player : MonoBehaviour
{
    public static Player _instance;

    [Header("玩家的球")]
    public PlayerBall player;
    [Header("皮肤列表")]
    public List<GameObject> _players;
    [Header("本局获得的金币")]
    public int GetCoinNum;
    [Header("本局用时")]
    public int myUseTimes;
    [Header("前进速度")]
    public float MySpeed;

    #region 计时器
    public float tTimer;
    public float _timer;
    public float _timer1;
    public float _timer2;
    public float backTimer;
    public float bigTimer;
    public float stopTimer;
    #endregion

    [Header("复活位置")]
    public List<Transform> relivePos;

    #region 特效
    public GameObject FeidieJiasu_Xian;
    public GameObject zhaozi;
    public GameObject caidaiEffect;
    public GameObject caidaiEffect1;
    public Animation _MoshuiAnima;
    public Animation _JinggaoAnima;
    #endregion

    #region 状态
    public bool isMyEnd;
    public bool isGetMoshui;
    public bool isGetQipao;
    public bool isUse;
    public bool isDangong;
    public bool isSpeedUp;
    public bool isSpeedDown;
    public bool isSpeedDownOver;
    public bool isClickOnce;
    public bool isJiasudaiSpeedUp;
    public Vector3 jumpV3;
    public Vector3 startV3;
    #endregion

    private void Awake()
    {
        _instance = this;
    }

    /// <summary>
    /// 开始比赛
    /// </summary>
    public void StartPlayerGame()
    {
        player.isPlaying = true;
        // 30 units per second; AIPlayer moves at a fixed 28.
        MySpeed = 30;
    }

    void Update()
    {
        if (player.isPlaying && !player.isFnish)
        {
            // Example: at 60 frames a second, 30 * 1/60 adds 0.5 to z each frame; setting isFnish
            // stops the motion without resetting the speed.
            transform.localPosition += new Vector3(0, 0, MySpeed * Time.deltaTime);
        }
    }
}
