/*
 * Holds the ranking-board names, filled from table rows by reset or read back from GameData, and
 * looks them up by Index. OnEnable reads "first": when it is 1, or unset, the current list is
 * saved as JSON; otherwise the saved JSON replaces the list and the lookup is rebuilt. GetInfo
 * builds the lookup on first use if OnEnable has not.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Names for the local ranking board keyed by Index and saved as JSON under "RankingNameConfig".
/// </summary>
public class RankingNameConfig : AbstractConfig
{
    private Dictionary<int, RankingNameInfo> _dict = null;

    [SerializeField]
    public List<RankingNameInfo> _RankingNameInfo;

    private string key = "RankingNameConfig";

    public override void reset(List<List<string>> data)
    {
        if (_RankingNameInfo == null)
        {
            _RankingNameInfo = new List<RankingNameInfo>();
        }
        else
        {
            _RankingNameInfo.Clear();
        }

        foreach (List<string> row in data)
        {
            _RankingNameInfo.Add(RankingNameInfo.Parse(row));
        }
    }

    public override void OnEnable()
    {
        bool isFirst = GameData.Instance.GetInt("first", 1) == 1;
        if (isFirst == false)
        {

            if (_RankingNameInfo != null)
            {
                _RankingNameInfo.Clear();
            }

            string json = GameData.Instance.GetString(key, string.Empty);

            _RankingNameInfo = JsonUtility.FromJson<RankingNameConfig>(json)._RankingNameInfo;
            initDict();
        }
        else
        {
            SaveData();
        }

    }

    public RankingNameInfo GetInfo(int index)
    {
        if (_dict == null)
        {
            initDict();
        }
        // An Index that no entry has throws KeyNotFoundException.
        return _dict[index];
    }

    protected override void initDict()
    {
        if (_dict == null)
        {
            _dict = new Dictionary<int, RankingNameInfo>();
        }
        else
        {
            _dict.Clear();
        }

        foreach (RankingNameInfo item in _RankingNameInfo)
        {
            // Assigning by key lets a later entry with the same Index replace an earlier one
            // instead of throwing.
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
