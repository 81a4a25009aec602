/*
 * Keeps role rows in a list persisted as JSON in GameData under its key, with lookups by each
 * row's Index through a dictionary built on demand or after loading. reset refills the list from
 * table rows. OnEnable saves the list on first run ("first" is 1 or unset) and otherwise replaces
 * it with the saved copy.
 */
using System.Collections.Generic;
using UnityEngine;

public class RoleConfig : AbstractConfig
{
    private Dictionary<int, RoleInfo> _dict = null;

    [SerializeField]
    public List<RoleInfo> _RoleConfigInfo;

    private string key = "RoleConfig";

    public override void reset(List<List<string>> data)
    {
        if (_RoleConfigInfo == null)
        {
            _RoleConfigInfo = new List<RoleInfo>();
        }
        else
        {
            _RoleConfigInfo.Clear();
        }

        foreach (List<string> row in data)
        {
            _RoleConfigInfo.Add(RoleInfo.Parse(row));
        }
    }

    public override void OnEnable()
    {
        bool isFirst = GameData.Instance.GetInt("first", 1) == 1;
        if (isFirst == false)
        {

            if (_RoleConfigInfo != null)
            {
                _RoleConfigInfo.Clear();
            }

            string json = GameData.Instance.GetString(key, string.Empty);

            _RoleConfigInfo = JsonUtility.FromJson<RoleConfig>(json)._RoleConfigInfo;
            initDict();
        }
        else
        {
            SaveData();
        }

    }

    public RoleInfo GetInfo(int index)
    {
        if (_dict == null)
        {
            initDict();
        }
        // An Index with no row throws KeyNotFoundException.
        return _dict[index];
    }

    protected override void initDict()
    {
        if (_dict == null)
        {
            _dict = new Dictionary<int, RoleInfo>();
        }
        else
        {
            _dict.Clear();
        }

        foreach (RoleInfo item in _RoleConfigInfo)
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

    public void SetInfo(int id)
    {
        // Matches id to the list position, not the Index field, and stores Have as the string "1";
        // an id outside the list changes nothing but still saves.
        for (int i = 0; i < _RoleConfigInfo.Count; i++)
        {
            if (id == i)
            {
                _RoleConfigInfo[i].Have = "1";
            }
        }
        SaveData();
    }
}
