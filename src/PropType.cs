/*
 * 小球当前使用的道具
 * */
public enum PropType
{
    NO,//没有道具
}
