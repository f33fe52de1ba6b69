/*
 * 撞击保龄球一关的配置
 * */
public class CollectRoadNameInfo
{
    public int Diamonds;//过关奖励
}
