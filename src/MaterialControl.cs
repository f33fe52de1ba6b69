/*
 * Records each ball material's colour in Awake so InitColor can put the colours back after they
 * have been changed.
 */
using System.Collections.Generic;
using UnityEngine;

/*
 * MaterialControl管理球的材质，墨水道具会改变材质的颜色
 * */
public class MaterialControl : MonoBehaviour
{
    public static MaterialControl _instance;

    [Header("球的材质")]
    public List<Material> ballMaterials;
    //材质本来的颜色
    private List<Color> colors = new List<Color>();

    private void Awake()
    {
        _instance = this;
        foreach (Material material in ballMaterials)
        {
            colors.Add(material.color);
        }
    }

    /// <summary>
    /// 恢复材质本来的颜色
    /// </summary>
    public void InitColor()
    {
        for (int i = 0; i < ballMaterials.Count; i++)
        {
            // Pairs by index with colors, so ballMaterials must keep the order and count it had at
            // Awake.
            ballMaterials[i].color = colors[i];
        }
    }
}
