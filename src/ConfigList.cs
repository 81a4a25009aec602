/*
 * Lazily created singleton whose constructor builds every config table at once. Each table goes
 * through Load: a fresh ScriptableObject instance, then the Resources text asset split into rows
 * of cells, then resetData with those rows, then OnEnable. This order means the OnEnable call here
 * sees the parsed rows.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 所有配置表。第一次使用时从 Resources/Config/&lt;表名&gt; 读入（每行一条，单元格用 Tab 分开），
/// 交给表的 resetData，再像 Unity 加载资源时一样调用 OnEnable。
/// </summary>
public class ConfigList
{
    private static ConfigList _instance;

    public static ConfigList Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ConfigList();
            }
            return _instance;
        }
    }

    public RoleConfig RoleConfig { get; private set; }
    public LevelConfig LevelConfig { get; private set; }
    public LoginEveryDayConfig LoginEveryDayConfig { get; private set; }
    public TimeRewardConfig TimeRewardConfig { get; private set; }
    public CheckpointConfig CheckpointConfig { get; private set; }
    public IncreaseSpeedConfig IncreaseSpeedConfig { get; private set; }
    public RankingNameConfig RankingNameConfig { get; private set; }

    private ConfigList()
    {
        RoleConfig = Load<RoleConfig>("RoleConfig");
        LevelConfig = Load<LevelConfig>("LevelConfig");
        LoginEveryDayConfig = Load<LoginEveryDayConfig>("LoginEveryDayConfig");
        TimeRewardConfig = Load<TimeRewardConfig>("TimeRewardConfig");
        CheckpointConfig = Load<CheckpointConfig>("CheckpointConfig");
        IncreaseSpeedConfig = Load<IncreaseSpeedConfig>("IncreaseSpeedConfig");
        RankingNameConfig = Load<RankingNameConfig>("RankingNameConfig");
    }

    private T Load<T>(string table) where T : AbstractConfig
    {
        T config = ScriptableObject.CreateInstance<T>();
        // Resources.Load returns null for a missing asset, so a missing table fails at asset.text
        // below.
        TextAsset asset = Resources.Load<TextAsset>("Config/" + table);

        // 每行一条，空行跳过
        List<List<string>> rows = new List<List<string>>();
        foreach (string line in asset.text.Split('\n'))
        {
            // Strips the carriage return left by CRLF line endings; e.g. "1\t200\r\n\r\n2\t300"
            // gives rows ["1","200"] and ["2","300"], with the blank line dropped.
            string row = line.TrimEnd('\r');
            if (row == string.Empty)
            {
                continue;
            }
            // Every kept line is treated as a data row, so table files carry no header line; a
            // header would reach the int.Parse calls in the Parse methods.
            rows.Add(new List<string>(row.Split('\t')));
        }

        config.resetData(rows);
        config.OnEnable();
        return config;
    }
}
