/*
 * Keeps level rows in a list that is saved as JSON in GameData under its key and looked up by each
 * row's Index through a dictionary. reset refills the list from table rows. OnEnable, when the
 * "first" flag is 1 (also its default when unset), saves the current list; otherwise it replaces
 * the list with the saved copy and rebuilds the dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelConfig : AbstractConfig
{
    private Dictionary<int, LevelInfo> _dict = null;

    [SerializeField]
    public List<LevelInfo> _LevelInfo;

    private string key = "LevelConfig";

    public override void reset(List<List<string>> data)
    {
        if (_LevelInfo == null)
        {
            _LevelInfo = new List<LevelInfo>();
        }
        else
        {
            _LevelInfo.Clear();
        }

        foreach (List<string> row in data)
        {
            _LevelInfo.Add(LevelInfo.Parse(row));
        }
    }

    public override void OnEnable()
    {
        bool isFirst = GameData.Instance.GetInt("first", 1) == 1;
        if (isFirst == false)
        {

            if (_LevelInfo != null)
            {
                _LevelInfo.Clear();
            }

            string json = GameData.Instance.GetString(key, string.Empty);

            _LevelInfo = JsonUtility.FromJson<LevelConfig>(json)._LevelInfo;
            initDict();
        }
        else
        {
            SaveData();
        }

    }

    public LevelInfo GetInfo(int index)
    {
        if (_dict == null)
        {
            initDict();
        }
        // A missing index throws KeyNotFoundException rather than returning null.
        return _dict[index];
    }

    protected override void initDict()
    {
        if (_dict == null)
        {
            _dict = new Dictionary<int, LevelInfo>();
        }
        else
        {
            _dict.Clear();
        }

        foreach (LevelInfo item in _LevelInfo)
        {
            // Rows sharing an Index overwrite each other, so the later row wins.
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
