/*
 * Holds the word-mode level entries that ConfigList maps from JSON with LitJson.
 */
using System.Collections.Generic;

/*
 * 滑球记单词关卡配置，从Resources/Config/LettersRoadNameConfig.json读取
 * */
public class LettersRoadNameConfig
{
    public List<LettersRoadNameInfo> _LettersRoadNameInfo;
}
