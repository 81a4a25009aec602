using UnityEngine;

namespace JalveTia.Comp
{
    /// <summary>
    /// 组件基类：Awake 时调用 OnInitFirst，Start 时调用 OnInitSecond，每帧调用 OnUpdate。
    /// </summary>
    public abstract class BaseBehavior : MonoBehaviour
    {
        /// <summary>
        /// 当前的初始化阶段
        /// </summary>
        protected InitState m_initState = InitState.NothingInited;

        protected void Awake()
        {
            OnInitFirst();
            m_initState = InitState.FirstInited;
        }

        protected void Start()
        {
            OnInitSecond();
            m_initState = InitState.SecondInited;
        }

        protected void Update()
        {
            OnUpdate();
        }

        /// <summary>
        /// 初始化优先调用的部分（组件自身的初始化）
        /// </summary>
        protected abstract void OnInitFirst();

        /// <summary>
        /// 初始化后调用的部分（依赖于其它组件初始化产生的结果）
        /// </summary>
        protected abstract void OnInitSecond();

        /// <summary>
        /// 当前组件的每帧更新函数
        /// </summary>
        protected abstract void OnUpdate();
    }
}
