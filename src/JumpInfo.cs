/*
 * 高空弹球一关的配置
 * */
public class JumpInfo
{
    public int Diamonds;//过关奖励
}
