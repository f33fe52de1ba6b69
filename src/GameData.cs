/*
 * Wraps PlayerPrefs behind a shared instance. Getters return the given default when the key is
 * absent, and every setter calls Save straight after writing.
 */
using UnityEngine;

/*
 * GameData是存档，封装PlayerPrefs，每次写入马上保存
 * */
public class GameData
{
    public static GameData _instance = new GameData();

    public int GetInt(string key, int defaultValue)
    {
        return PlayerPrefs.GetInt(key, defaultValue);
    }

    public void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
        // Saving on every write keeps the value even if the app stops right after this call, at
        // the cost of one save per call.
        PlayerPrefs.Save();
    }

    public float GetFloat(string key, float defaultValue)
    {
        return PlayerPrefs.GetFloat(key, defaultValue);
    }

    public void SetFloat(string key, float value)
    {
        PlayerPrefs.SetFloat(key, value);
        PlayerPrefs.Save();
    }

    public string GetString(string key, string defaultValue)
    {
        return PlayerPrefs.GetString(key, defaultValue);
    }

    public void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
        PlayerPrefs.Save();
    }
}
