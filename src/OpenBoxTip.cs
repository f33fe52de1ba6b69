/*
 * Reward popup for opening a box. Its handler reacts only to the GetBtn button, passing addNum to
 * UIControl.CollectCoin and then closing the popup.
 */
using UnityEngine;
using UnityEngine.UI;

/*
 * OpenBoxTip是开宝箱获得奖励的界面
 * */
public class OpenBoxTip : MonoBehaviour
{
    public static OpenBoxTip _instance;

    [Header("领取按钮文字")]
    public Text getButtonShow;
    [Header("奖励文字")]
    public Text RewardT;
    [Header("大招数量")]
    public Text R_propNum;
    [Header("奖励数量")]
    public double addNum;
    [Header("是否显示三倍领取")]
    public bool isThreeShow;

    #region 奖励图标
    public GameObject Skin;
    public GameObject Prop_Feidie;
    public GameObject Prop_Hudun;
    public GameObject Ball;
    public GameObject Coin;
    public GameObject Diamond;
    public GameObject Xin;
    public GameObject R_prop;
    #endregion

    private void Awake()
    {
        _instance = this;
    }

    public void onBtnLisenter(Button button)
    {
        // Buttons are told apart by their GameObject name; any other name falls through and does
        // nothing.
        switch (button.name)
        {
            case "GetBtn":
                {
                    UIControl._instance.CollectCoin(transform, UIControl._instance.diamondEnd, 10, addNum, 1);
                    // The popup hides itself only after CollectCoin has been handed its transform.
                    gameObject.SetActive(false);
                }
                break;
        }
    }
}
