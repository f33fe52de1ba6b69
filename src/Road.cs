/*
 * Parent for generated track pieces, cleared by desAll walking its direct children by index;
 * UnityPlayer also parents its collision test objects here.
 */
using UnityEngine;

/*
 * Road是玩法的赛道，路段都生成在它下面
 * */
public class Road : MonoBehaviour
{
    public static Road Instance;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// 销毁生成的所有对象
    /// </summary>
    public void desAll()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            Destroy(transform.GetChild(i).gameObject);
        }
    }
}
