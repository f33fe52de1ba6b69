/*
 * Holds the list of level entries that ConfigList maps from JSON with LitJson.
 */
using System.Collections.Generic;

/*
 * 撞击保龄球关卡配置，从Resources/Config/CollectRoadNameConfig.json读取
 * */
public class CollectRoadNameConfig
{
    public List<CollectRoadNameInfo> _collectRoadNameInfo;
}
