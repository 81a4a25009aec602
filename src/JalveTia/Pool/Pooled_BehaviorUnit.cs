/*
 * Hides and returns a pooled component: setParentList keeps the owner only when it is a
 * Pool_Restore, and restore hides the object, sets the shared state to Idle and hands the unit
 * back. Because Idle is checked first, a repeated restore only hides, and the owner gets the unit
 * again only after something sets the state back to Work.
 */
using JalveTia.Comp;

namespace JalveTia.Pool
{
    /// <summary>
    /// 组件类对象池的单元。restore 隐藏自己并交还给所属的池（只交还一次）；
    /// 不是从池中取出的单元 restore 时只隐藏。
    /// </summary>
    public abstract class Pooled_BehaviorUnit : BaseBehavior, Pool_Unit
    {
        private Pool_UnitState m_unitState = new Pool_UnitState();

        /// <summary>
        /// 所属的池（Pool_Comp 的列表）
        /// </summary>
        private Pool_Restore m_parentList;

        public Pool_UnitState state()
        {
            return m_unitState;
        }

        public void setParentList(System.Object parentList)
        {
            m_parentList = parentList as Pool_Restore;
        }

        public virtual void restore()
        {
            gameObject.SetActive(false);
            if (m_unitState.InPool == Pool_Type.Idle)
            {
                return;
            }
            m_unitState.InPool = Pool_Type.Idle;
            if (m_parentList != null)
            {
                m_parentList.restoreUnit(this);
            }
        }
    }
}
