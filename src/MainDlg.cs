/*
 * Exposes the main screen's special-move count text and teaching hint through a static instance.
 */
using UnityEngine;
using UnityEngine.UI;

/*
 * MainDlg是正常的主界面
 * */
public class MainDlg : MonoBehaviour
{
    public static MainDlg _instance;

    [Header("大招数量")]
    public Text R_propNum;
    [Header("教学提示")]
    public GameObject TeachUI;

    private void Awake()
    {
        _instance = this;
    }
}
