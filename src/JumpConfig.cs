/*
 * Holds the jump-mode level entries that ConfigList maps from JSON with LitJson.
 */
using System.Collections.Generic;

/*
 * 高空弹球关卡配置，从Resources/Config/JumpConfig.json读取
 * */
public class JumpConfig
{
    public List<JumpInfo> _JumpInfo;
}
