/*
 * Holds level lengths as a list of CheckpointInfo filled from table rows. OnEnable then either
 * stores that list in PlayerPrefs as JSON under key, while the "first" flag reads 1, or swaps it
 * for the stored copy. GetInfo looks rows up by Index through a dictionary built from the list.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Level-length table keyed by Index (the level number) and saved as JSON under "CheckpointConfig".
/// </summary>
public class CheckpointConfig : AbstractConfig
{
    private Dictionary<int, CheckpointInfo> _dict = null;

    [SerializeField]
    public List<CheckpointInfo> _CheckpointInfo;

    private string key = "CheckpointConfig";

    public override void reset(List<List<string>> data)
    {
        if (_CheckpointInfo == null)
        {
            _CheckpointInfo = new List<CheckpointInfo>();
        }
        else
        {
            _CheckpointInfo.Clear();
        }

        foreach (List<string> row in data)
        {
            _CheckpointInfo.Add(CheckpointInfo.Parse(row));
        }
    }

    public override void OnEnable()
    {
        // A missing "first" entry counts as 1, so a fresh install takes the save branch.
        bool isFirst = GameData.Instance.GetInt("first", 1) == 1;
        if (isFirst == false)
        {

            if (_CheckpointInfo != null)
            {
                _CheckpointInfo.Clear();
            }

            string json = GameData.Instance.GetString(key, string.Empty);

            _CheckpointInfo = JsonUtility.FromJson<CheckpointConfig>(json)._CheckpointInfo;
            initDict();
        }
        else
        {
            SaveData();
        }

    }

    /// <summary>
    /// Builds the dictionary on first use; an index with no row throws KeyNotFoundException.
    /// </summary>
    public CheckpointInfo GetInfo(int index)
    {
        if (_dict == null)
        {
            initDict();
        }
        return _dict[index];
    }

    protected override void initDict()
    {
        if (_dict == null)
        {
            _dict = new Dictionary<int, CheckpointInfo>();
        }
        else
        {
            _dict.Clear();
        }

        foreach (CheckpointInfo item in _CheckpointInfo)
        {
            // Assignment rather than Add, so a repeated Index keeps the last row instead of
            // throwing.
            _dict[item.Index] = item;
        }
    }

    public void SaveData()
    {
        // JsonUtility writes only serialized fields, so the JSON holds _CheckpointInfo and not
        // _dict or key.
        GameData.Instance.SetString(key, JsonUtility.ToJson(this));
        GameData.Instance.Save();
    }

    protected override void generalList() { }
}
