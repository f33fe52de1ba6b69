using UnityEngine;

/*
 * 赛道上的物品，比如金蛋
 * */
public class OtherItem : MonoBehaviour
{
    /// <summary>
    /// 从赛道上收回对象池
    /// </summary>
    public void restore()
    {
        gameObject.SetActive(false);
    }
}
