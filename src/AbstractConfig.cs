/*
 * Base for the config tables: resetData forwards parsed rows to reset, and OnEnable is an empty
 * hook each table may override.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 配置表的基类：ConfigList 读入表格的行后交给 resetData，再调用 OnEnable。
/// </summary>
public abstract class AbstractConfig : ScriptableObject, IConfig
{
    public void resetData(List<List<string>> data)
    {
        reset(data);
    }

    public abstract void reset(List<List<string>> data);

    protected abstract void initDict();

    protected abstract void generalList();

    public virtual void OnEnable() { }
}
