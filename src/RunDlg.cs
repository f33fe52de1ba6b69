/*
 * Counts race time while UIControl says a game is running and, at the end, ranks the player
 * against the AI racers by distance travelled.
 */
using UnityEngine;
using UnityEngine.UI;

/*
 * RunDlg是比赛中的界面，比赛结束显示名次和用时
 * */
public class RunDlg : MonoBehaviour
{
    public static RunDlg _instance;

    [Header("比赛用时")]
    public float timer;
    [Header("用时显示")]
    public GameObject useTime;
    [Header("结束动画")]
    public Animation resultUI;
    [Header("名次显示")]
    public Text rankText;
    [Header("最后用时显示")]
    public Text timeText;

    private void Awake()
    {
        _instance = this;
    }

    void Update()
    {
        if (UIControl._instance.isGame)
        {
            timer += Time.deltaTime;
        }
    }

    /// <summary>
    /// 按离终点的远近排名，显示玩家的名次和用时
    /// </summary>
    public void LastInfo()
    {
        float myZ = Player._instance.transform.localPosition.z;
        // Rank starts at 1 and goes up for each AI further along z, so ties favour the player.
        // Example: player at z 500 with AIs at 620 and 480 gives rank 2.
        int rank = 1;
        foreach (AIPlayer aiPlayer in UIControl._instance.AIPlayers)
        {
            if (aiPlayer.transform.localPosition.z > myZ)
            {
                rank++;
            }
        }
        rankText.text = "第" + rank + "名";
        // Example: a timer of 125.7 is cut to 125, giving 2 minutes and 5 seconds, shown as 02:05.
        timeText.text = string.Format("{0:d2}:{1:d2}", (int)timer / 60, (int)timer % 60);
    }

    /// <summary>
    /// 打开比赛结算界面
    /// </summary>
    public void Refresh()
    {
        UIControl._instance.ShowDlg(DlgId.ResultDlg);
    }
}
