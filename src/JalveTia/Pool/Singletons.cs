using System.Collections.Generic;
using UnityEngine;

namespace JalveTia.Pool
{
    /// <summary>
    /// 按名字取唯一的物体上的组件，第一次取时创建。
    /// </summary>
    public static class Singletons
    {
        private static Dictionary<string, Component> m_objs = new Dictionary<string, Component>();

        public static T Get<T>(string name) where T : Component
        {
            Component comp;
            // A destroyed object compares equal to null, so it is made again.
            if (!m_objs.TryGetValue(name, out comp) || comp == null)
            {
                GameObject go = new GameObject(name);
                comp = go.AddComponent<T>();
                m_objs[name] = comp;
            }
            return (T)comp;
        }
    }
}
