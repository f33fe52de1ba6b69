/*
 * Parent for generated ground pieces; desAll walks its direct children by index and destroys them.
 */
using UnityEngine;

/*
 * GroundPool是地面的对象池，地面都生成在它下面
 * */
public class GroundPool : MonoBehaviour
{
    public static GroundPool _instance;

    private void Awake()
    {
        _instance = this;
    }

    /// <summary>
    /// 销毁生成的所有对象
    /// </summary>
    public void desAll()
    {
        // Only direct children are visited; deeper objects go with their parent.
        for (int i = 0; i < transform.childCount; i++)
        {
            Destroy(transform.GetChild(i).gameObject);
        }
    }
}
