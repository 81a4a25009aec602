/*
 * Holds the endless-mode speed tiers with the same cycle as the level table. reset fills
 * _IncreaseSpeedInfo from table rows. OnEnable saves that list as JSON under its own key on a
 * first run, or reloads the saved copy otherwise. GetInfo finds a tier by Index.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Endless-mode speed tiers keyed by Index and saved as JSON under "IncreaseSpeedConfig".
/// </summary>
public class IncreaseSpeedConfig : AbstractConfig
{
    private Dictionary<int, IncreaseSpeedInfo> _dict = null;

    [SerializeField]
    public List<IncreaseSpeedInfo> _IncreaseSpeedInfo;

    private string key = "IncreaseSpeedConfig";

    public override void reset(List<List<string>> data)
    {
        if (_IncreaseSpeedInfo == null)
        {
            _IncreaseSpeedInfo = new List<IncreaseSpeedInfo>();
        }
        else
        {
            _IncreaseSpeedInfo.Clear();
        }

        foreach (List<string> row in data)
        {
            _IncreaseSpeedInfo.Add(IncreaseSpeedInfo.Parse(row));
        }
    }

    public override void OnEnable()
    {
        bool isFirst = GameData.Instance.GetInt("first", 1) == 1;
        if (isFirst == false)
        {

            if (_IncreaseSpeedInfo != null)
            {
                _IncreaseSpeedInfo.Clear();
            }

            string json = GameData.Instance.GetString(key, string.Empty);

            // Replaces the table's rows with the saved list and rebuilds the lookup at once; on
            // the save branch the dictionary is left for GetInfo to build.
            _IncreaseSpeedInfo = JsonUtility.FromJson<IncreaseSpeedConfig>(json)._IncreaseSpeedInfo;
            initDict();
        }
        else
        {
            SaveData();
        }

    }

    public IncreaseSpeedInfo GetInfo(int index)
    {
        if (_dict == null)
        {
            initDict();
        }
        // An Index with no tier throws KeyNotFoundException.
        return _dict[index];
    }

    protected override void initDict()
    {
        if (_dict == null)
        {
            _dict = new Dictionary<int, IncreaseSpeedInfo>();
        }
        else
        {
            _dict.Clear();
        }

        foreach (IncreaseSpeedInfo item in _IncreaseSpeedInfo)
        {
            // A repeated Index overwrites, so the last row with that number wins.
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
