/*
 * Runs the endless-mode ball. Update pushes it forward while it is active and the RunIngDlg2
 * dialog is open, and score is the truncated z it has reached.
 */
using UnityEngine;

/*
 * PlayerControl控制无尽模式的球，跑的距离就是分数
 * */
public class PlayerControl : MonoBehaviour
{
    public static PlayerControl _instance;

    [Header("本次跑的距离")]
    public int score;
    [Header("无尽模式的球")]
    public GameObject Ball;

    private void Awake()
    {
        _instance = this;
    }

    /// <summary>
    /// 复活，true表示重新开始
    /// </summary>
    public void Revive(bool isNew)
    {
        // Revive(false) keeps the score and position, so the run continues from where it stopped.
        if (isNew)
        {
            score = 0;
            Ball.transform.localPosition = Vector3.zero;
        }
        Ball.SetActive(true);
    }

    void Update()
    {
        if (Ball.activeSelf && UIControl._instance.GetDlgId() == DlgId.RunIngDlg2)
        {
            Ball.transform.localPosition += new Vector3(0, 0, 10 * Time.deltaTime);
            score = (int)Ball.transform.localPosition.z;
        }
    }
}
