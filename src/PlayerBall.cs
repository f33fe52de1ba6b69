/*
 * State holder for the player's ball: speeds, props, linked display objects and flags, with no
 * behaviour of its own. Player reads isPlaying and isFnish to decide whether to move,
 * Player.StartPlayerGame sets isPlaying, and UnityPlayer.Run reaches Feidie through Player to
 * deliver trigger messages.
 */
using UnityEngine;

/*
 * PlayerBall是玩家的球，记录球的状态
 * */
public class PlayerBall : MonoBehaviour
{
    #region 速度
    public float rotateSpeed;
    public float aliveDownSpeed;
    public float deathDownSpeed;
    public float praiseDis;
    public float tiaobanSpeed;
    public float shezhiTiaobanSpeed;
    public float jumpSpeed;
    public float ShezhiJumpSpeed;
    public float slideSpeed;
    public float ShezhiSlideSpeed;
    public float sTimer;
    public float _time;
    #endregion

    #region 道具
    public int EggNum;
    public int dianchiNum;
    public int reliveTimes;
    public PropType _prop;
    [Header("飞碟道具")]
    public PropCollision Feidie;
    #endregion

    #region 显示对象
    public GameObject Niba_qiu;
    public GameObject _qipao;
    public GameObject End;
    public GameObject ballBoom;
    public GameObject tailObj;
    public GameObject jiasuEffect;
    public Transform _rotateControlBall;
    public Transform _slideControlObj;
    public Vector3 obsV;
    #endregion

    #region 状态
    public bool deathDown;
    public bool aliveDown;
    public bool jump;
    public bool down;
    public bool isPlaying;
    public bool isEndPos;
    public bool isEndShow;
    /// <summary>
    /// Player.Update stops moving the racer once this is true.
    /// </summary>
    public bool isFnish;
    public bool isOpenNext;
    public bool isOff;
    public bool isInTiaoban;
    public bool isInEndpos;
    public bool isInPraise;
    public bool isPassInTeach;
    public bool isTiaobanJump;
    public bool isTiaobanDown;
    public bool isLeftTeach;
    public bool isRightTeach;
    public bool isPushTeach;
    public bool isTrrigerTeach;
    public bool isJiasudaiTeach;
    public bool isFnishJiasudai;
    public bool slideLeft;
    public bool slideRight;
    public bool isStop;
    #endregion
}
