/*
 * Exposes the lottery popup's watch-video and draw buttons through the static _intance.
 */
using UnityEngine;
using UnityEngine.UI;

/*
 * TableTip是抽奖界面
 * */
public class TableTip : MonoBehaviour
{
    public static TableTip _intance;

    [Header("倒计时中显示看视频按钮")]
    public Button WatchBtn;
    [Header("倒计时结束显示抽奖按钮")]
    public Button LuckBtn;

    private void Awake()
    {
        _intance = this;
    }
}
