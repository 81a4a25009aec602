/*
 * Object pool that keeps one Pool_CompList per unit type, created on first request. A list reuses
 * its most recently returned unit or clones its template. It then marks the unit as working,
 * parents it under the pool object and activates it. restoreUnit only puts a unit back on the idle
 * list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace JalveTia.Pool
{
    /// <summary>
    /// 组件类对象池：每种单元类型一个列表，取出的单元放在池的物体下面。
    /// </summary>
    public class Pool_Comp : MonoBehaviour
    {
        private Dictionary<Type, object> m_lists = new Dictionary<Type, object>();

        public Pool_CompList<T> getList<T>() where T : Pooled_BehaviorUnit
        {
            object list;
            // Keyed by the exact type T, so a subclass gets its own list and template.
            if (!m_lists.TryGetValue(typeof(T), out list))
            {
                list = new Pool_CompList<T>(this);
                m_lists[typeof(T)] = list;
            }
            return (Pool_CompList<T>)list;
        }

        /// <summary>
        /// 取一个闲置的单元，没有就克隆模板
        /// </summary>
        public T takeUnit<T>() where T : Pooled_BehaviorUnit
        {
            return getList<T>().takeUnit();
        }
    }

    /// <summary>
    /// 单元交还给池
    /// </summary>
    public interface Pool_Restore
    {
        void restoreUnit(Pooled_BehaviorUnit unit);
    }

    /// <summary>
    /// 一种单元的池：模板，闲置的单元
    /// </summary>
    public class Pool_CompList<T> : Pool_Restore where T : Pooled_BehaviorUnit
    {
        private Pool_Comp m_comp;
        private GameObject m_template;
        private List<T> m_idleList = new List<T>();

        public Pool_CompList(Pool_Comp comp)
        {
            m_comp = comp;
        }

        public void setTemplate(GameObject template)
        {
            m_template = template;
        }

        public T takeUnit()
        {
            T unit;
            if (m_idleList.Count > 0)
            {
                // Taking from the end makes reuse last-in first-out and keeps RemoveAt cheap.
                unit = m_idleList[m_idleList.Count - 1];
                m_idleList.RemoveAt(m_idleList.Count - 1);
            }
            else
            {
                // Needs setTemplate to have been given a prefab with a T component first.
                GameObject go = (GameObject)Object.Instantiate(m_template);
                unit = go.GetComponent<T>();
                // Only new clones are linked to this list; reused units keep the link from their
                // creation.
                unit.setParentList(this);
            }
            unit.state().InPool = Pool_Type.Work;
            unit.transform.parent = m_comp.transform;
            unit.gameObject.SetActive(true);
            return unit;
        }

        public void restoreUnit(Pooled_BehaviorUnit unit)
        {
            m_idleList.Add((T)unit);
        }
    }
}
