/*
 * Holds the sign-in reward entries that ConfigList maps from JSON with LitJson.
 */
using System.Collections.Generic;

/*
 * 每日签到奖励配置，从Resources/Config/RoleConfig.json读取
 * */
public class RoleConfig
{
    public List<RoleInfo> _RoleInfo;
}
