/*
 * Exposes the checkpoint-mode run screen through a static instance, holding its level timer and
 * the Text that shows it.
 */
using UnityEngine;
using UnityEngine.UI;

/*
 * CheckpointRunDlg是关卡模式下滑动的界面
 * */
public class CheckpointRunDlg : MonoBehaviour
{
    public static CheckpointRunDlg _instance;

    [Header("关卡用时")]
    public float timer;
    public int num0;
    public int _fNum;
    [Header("用时显示")]
    public Text gameTime;

    private void Awake()
    {
        _instance = this;
    }
}
