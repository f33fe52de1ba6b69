using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 玩法说明弹窗
/// </summary>
public class RuleTip : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    #region 按钮事件

    /// <summary>
    /// Dispatches on the button's GameObject name. Only "CloseBtn" does anything; any other button
    /// just plays the click sound.
    /// </summary>
    public void onBtnLisenter(Button btn)
    {
        AudioManager._instance.PlayAudioEffect("Btn", false);
        string btName = btn.name;
        switch (btName)
        {
            case "CloseBtn":
                gameObject.SetActive(false);
                break;
        }
    }
    #endregion
}
