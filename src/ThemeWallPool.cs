/*
 * Parent for generated theme walls; desAll walks its direct children by index and destroys them
 * with their subtrees.
 */
using UnityEngine;

/*
 * ThemeWallPool是主题墙的对象池，墙都生成在它下面
 * */
public class ThemeWallPool : MonoBehaviour
{
    public static ThemeWallPool _instance;

    private void Awake()
    {
        _instance = this;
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
