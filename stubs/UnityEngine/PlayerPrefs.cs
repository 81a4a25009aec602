// Part of a plain stand-in of the Unity engine (not Unity), for building and running the game on .NET.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    // Kept in a JSON file at FilePath: {"int":{..},"string":{..}}.
    public static class PlayerPrefs
    {
        public static string FilePath = "playerprefs.json";

        class Store
        {
            public Dictionary<string, int> @int { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, string> @string { get; set; } = new Dictionary<string, string>();
        }

        static Store store;
        static string loadedFrom;

        static Store S
        {
            get
            {
                if (store == null || loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
                }
                return store;
            }
        }

        internal static void Unload() { store = null; }

        public static int GetInt(string key, int defaultValue = 0) => S.@int.TryGetValue(key, out int v) ? v : defaultValue;
        public static string GetString(string key, string defaultValue = "") => S.@string.TryGetValue(key, out string v) ? v : defaultValue;
        public static void SetInt(string key, int value) { Remove(key); S.@int[key] = value; }
        public static void SetString(string key, string value) { Remove(key); S.@string[key] = value; }

        static void Remove(string key)
        {
            S.@int.Remove(key);
            S.@string.Remove(key);
        }

        /// <summary>
        /// Save writes the whole store as indented JSON to FilePath and creates its folder first;
        /// Unity keeps PlayerPrefs in the platform's own storage, such as the registry on Windows.
        /// </summary>
        public static void Save()
        {
            string dir = Path.GetDirectoryName(Path.GetFullPath(FilePath));
            Directory.CreateDirectory(dir);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(S, new JsonSerializerOptions { WriteIndented = true }));
        }
    }
}
