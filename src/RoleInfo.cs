/*
 * 每日签到的一天奖励
 * */
public class RoleInfo
{
}
