/*
 * Loads each config table once in Awake, mapping JSON text from Resources/Config into the config
 * classes with LitJson, and exposes the results through a static instance.
 */
using UnityEngine;
using LitJson;

/*
 * ConfigList读取所有的配置表
 * */
public class ConfigList : MonoBehaviour
{
    public static ConfigList _instance;

    public JumpConfig JumpConfig;
    public CollectRoadNameConfig CollectRoadNameConfig;
    public LettersRoadNameConfig LettersRoadNameConfig;
    public RoleConfig RoleConfig;

    private void Awake()
    {
        _instance = this;
        JumpConfig = Load<JumpConfig>("JumpConfig");
        CollectRoadNameConfig = Load<CollectRoadNameConfig>("CollectRoadNameConfig");
        LettersRoadNameConfig = Load<LettersRoadNameConfig>("LettersRoadNameConfig");
        RoleConfig = Load<RoleConfig>("RoleConfig");
    }

    private T Load<T>(string name)
    {
        // Resources.Load returns null for a missing asset, so a missing file fails here when .text
        // is read.
        return JsonMapper.ToObject<T>(Resources.Load<TextAsset>("Config/" + name).text);
    }
}
