/*
 * Turns the per-mode info panels on or off to match UIControl's current game mode.
 */
using UnityEngine;

/*
 * GameInfo显示当前玩法的信息面板
 * */
public class GameInfo : MonoBehaviour
{
    public static GameInfo _instance;

    [Header("各玩法的信息面板")]
    public RunIngCheckpointInfo info;

    private void Awake()
    {
        _instance = this;
    }

    /// <summary>
    /// 显示当前玩法的信息，隐藏其它的
    /// </summary>
    public void ShowGameTypeInfn()
    {
        GameMode gameMode = UIControl._instance.gameMode;
        // The teaching panel shows only in checkpoint mode while the saved currentPointID is still
        // 0, read through GameData rather than from UserData.
        info.teachInfo.SetActive(gameMode == GameMode.Checkpoint && GameData._instance.GetInt("currentPointID", 0) == 0);
        info.endlessInfo.SetActive(gameMode == GameMode.EndlessGame);
        info.JumpInfo.SetActive(gameMode == GameMode.JumpGame);
        info.sameBallInfo.SetActive(gameMode == GameMode.SameBallGame);
        info.wordInfo.SetActive(gameMode == GameMode.WordGame);
    }
}
