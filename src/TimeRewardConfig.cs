/*
 * Keeps timed-reward rows in a list saved as JSON in GameData under its key and found by Index
 * through a dictionary. reset refills the list from table rows. OnEnable, on first run ("first" is
 * 1 or unset), saves the list as it stands; later runs load the saved JSON and rebuild the
 * dictionary, so the saved copy takes over from the current list.
 */
using System.Collections.Generic;
using UnityEngine;

public class TimeRewardConfig : AbstractConfig
{
    private Dictionary<int, TimeRewardInfo> _dict = null;

    [SerializeField]
    public List<TimeRewardInfo> _TimeRewardInfo;

    private string key = "TimeRewardConfig";

    public override void reset(List<List<string>> data)
    {
        if (_TimeRewardInfo == null)
        {
            _TimeRewardInfo = new List<TimeRewardInfo>();
        }
        else
        {
            _TimeRewardInfo.Clear();
        }

        foreach (List<string> row in data)
        {
            _TimeRewardInfo.Add(TimeRewardInfo.Parse(row));
        }
    }

    public override void OnEnable()
    {
        bool isFirst = GameData.Instance.GetInt("first", 1) == 1;
        if (isFirst == false)
        {

            if (_TimeRewardInfo != null)
            {
                _TimeRewardInfo.Clear();
            }

            string json = GameData.Instance.GetString(key, string.Empty);

            _TimeRewardInfo = JsonUtility.FromJson<TimeRewardConfig>(json)._TimeRewardInfo;
            initDict();
        }
        else
        {
            SaveData();
        }

    }

    public TimeRewardInfo GetInfo(int index)
    {
        if (_dict == null)
        {
            initDict();
        }
        // A missing index throws KeyNotFoundException.
        return _dict[index];
    }

    protected override void initDict()
    {
        if (_dict == null)
        {
            _dict = new Dictionary<int, TimeRewardInfo>();
        }
        else
        {
            _dict.Clear();
        }

        foreach (TimeRewardInfo item in _TimeRewardInfo)
        {
            // A duplicate Index keeps the later row.
            _dict[item.Index] = item;
        }
    }

    public void SaveData()
    {
        GameData.Instance.SetString(key, JsonUtility.ToJson(this));
        GameData.Instance.Save();
    }

    protected override void generalList() { }
}
