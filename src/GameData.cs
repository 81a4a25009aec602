/*
 * Wraps PlayerPrefs as a lazily created singleton for ints, strings, bools and the last
 * daily-refresh date; Save calls PlayerPrefs.Save to write pending values to disk at once.
 */
using UnityEngine;

/// <summary>
/// 存档：玩家的进度都存在 PlayerPrefs 里，重启游戏后仍在。
/// </summary>
public class GameData
{
    private static GameData _instance;

    public static GameData Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameData();
            }
            return _instance;
        }
    }

    /// <summary>
    /// 上次每日刷新的日期（UIMount.TimeInFo 比较用）
    /// </summary>
    private string timeKey = "time";

    public int GetInt(string key, int defaultValue = 0)
    {
        return PlayerPrefs.GetInt(key, defaultValue);
    }

    public void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public string GetString(string key, string defaultValue = "")
    {
        return PlayerPrefs.GetString(key, defaultValue);
    }

    public void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }

    /// <summary>
    /// Bools are kept as ints, 1 for true.
    /// </summary>
    public bool GetBool(string key, bool defaultValue)
    {
        // Any stored value other than 1 reads as false, e.g. a stored 2 gives false.
        return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
    }

    public void SetBool(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }

    public string GetTime
    {
        // Empty until a date has been stored under timeKey.
        get { return PlayerPrefs.GetString(timeKey, string.Empty); }
    }

    public void SaveTime(string time)
    {
        PlayerPrefs.SetString(timeKey, time);
    }

    /// <summary>
    /// The config tables call this right after storing their JSON, so it is written immediately.
    /// </summary>
    public void Save()
    {
        PlayerPrefs.Save();
    }
}
