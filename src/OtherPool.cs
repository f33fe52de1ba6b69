/*
 * Spawns copies of track item prefabs under this object; unlike EffectControl.CreateOne, it
 * returns nothing.
 */
using System.Collections.Generic;
using UnityEngine;

/*
 * OtherPool生成赛道上的物品
 * */
public class OtherPool : MonoBehaviour
{
    public static OtherPool _instance;

    [Header("物品预制")]
    public List<OtherItem> items;

    private void Awake()
    {
        _instance = this;
    }

    /// <summary>
    /// 在pos的位置生成第i个物品
    /// </summary>
    public void Create(int i, Transform pos)
    {
        // i indexes items, and the clone is placed at pos's world position.
        GameObject item = Instantiate(items[i].gameObject, transform);
        item.transform.position = pos.position;
        item.SetActive(true);
    }
}
