/*
 * 滑球记单词一关的配置
 * */
public class LettersRoadNameInfo
{
    public int Diamonds;//过关奖励
}
