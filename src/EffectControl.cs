/*
 * Spawns copies of effect prefabs as children of this object at a given world position and hands
 * back the copy's Effecttem.
 */
using System.Collections.Generic;
using UnityEngine;

/*
 * EffectControl生成特效
 * */
public class EffectControl : MonoBehaviour
{
    public static EffectControl _instance;

    [Header("特效预制")]
    public List<Effecttem> effects;

    private void Awake()
    {
        _instance = this;
    }

    /// <summary>
    /// 在pos的位置生成第i个特效
    /// </summary>
    public Effecttem CreateOne(Transform pos, int i)
    {
        // The clone keeps this object as its parent; i must be a valid index into effects.
        GameObject effect = Instantiate(effects[i].gameObject, transform);
        effect.transform.position = pos.position;
        effect.SetActive(true);
        return effect.GetComponent<Effecttem>();
    }
}
