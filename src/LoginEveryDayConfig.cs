/*
 * Keeps daily-login reward rows, saved as JSON in GameData under its key and looked up by Index
 * through a dictionary built on demand or after loading. OnEnable saves the current list on first
 * run ("first" is 1 or unset) and otherwise reloads it from the saved JSON. SetInfo and
 * SetInfoSeven change the Have flags and then persist the whole list at once.
 */
using System.Collections.Generic;
using UnityEngine;

public class LoginEveryDayConfig : AbstractConfig
{
    private Dictionary<int, LoginEveryDayInfo> _dict = null;

    [SerializeField]
    public List<LoginEveryDayInfo> _LoginEveryDayInfo;

    private string key = "LoginEveryDayConfig";

    public override void reset(List<List<string>> data)
    {
        if (_LoginEveryDayInfo == null)
        {
            _LoginEveryDayInfo = new List<LoginEveryDayInfo>();
        }
        else
        {
            _LoginEveryDayInfo.Clear();
        }

        foreach (List<string> row in data)
        {
            _LoginEveryDayInfo.Add(LoginEveryDayInfo.Parse(row));
        }
    }

    public override void OnEnable()
    {
        bool isFirst = GameData.Instance.GetInt("first", 1) == 1;
        if (isFirst == false)
        {

            if (_LoginEveryDayInfo != null)
            {
                _LoginEveryDayInfo.Clear();
            }

            string json = GameData.Instance.GetString(key, string.Empty);

            _LoginEveryDayInfo = JsonUtility.FromJson<LoginEveryDayConfig>(json)._LoginEveryDayInfo;
            initDict();
        }
        else
        {
            SaveData();
        }

    }

    public LoginEveryDayInfo GetInfo(int index)
    {
        if (_dict == null)
        {
            initDict();
        }
        // Throws KeyNotFoundException for an index with no row.
        return _dict[index];
    }

    protected override void initDict()
    {
        if (_dict == null)
        {
            _dict = new Dictionary<int, LoginEveryDayInfo>();
        }
        else
        {
            _dict.Clear();
        }

        foreach (LoginEveryDayInfo item in _LoginEveryDayInfo)
        {
            _dict[item.Index] = item;
        }
    }

    public void SaveData()
    {
        GameData.Instance.SetString(key, JsonUtility.ToJson(this));
        GameData.Instance.Save();
    }

    protected override void generalList() { }

    /// <summary>
    /// 状态初始化
    /// </summary>
    public void SetInfo(int id)
    {
        // id is matched against the list position, not the row's Index; an id outside the list
        // changes nothing, but the data is still saved.
        for (int i = 0; i < _LoginEveryDayInfo.Count; i++)
        {
            if (id == i)
            {
                _LoginEveryDayInfo[i].Have = true;
            }
        }
        SaveData();
    }

    /// <summary>
    /// 领取过的奖励图标主界面隐藏
    /// </summary>
    public void SetInfoSeven()
    {
        // Clears every Have flag and sets a "dayNmae2" key, suffixed with the position, to 1 for
        // each row; for example, the first row sets "dayNmae20".
        for (int i = 0; i < _LoginEveryDayInfo.Count; i++)
        {
            _LoginEveryDayInfo[i].Have = false;
            GameData.Instance.SetInt("dayNmae2" + i, 1);
        }
        SaveData();
    }
}
