/*
 * Spawns one SpeedItem from a shared component pool under its own transform on each Create call,
 * and OnInitFirst stores the component in the static _instance.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using JalveTia.Comp;
using JalveTia.Pool;

public class SpeedPool : BaseBehavior
{
	public static SpeedPool _instance;

	[Header("预制")]
	public GameObject item;
	
	[Tooltip("组件对象池")]
	Pool_Comp m_compPool;

	public List<string> str;

	Vector3 v0 = new Vector3(0,0,0);

	Vector3 v1 = new Vector3(1,1,1);

	float _y = 41f;
	
	#region ---------------------------------------- Unity回调方法 ----------------------------------------
	
    /// <summary>
	/// 初始化优先调用的部分（组件自身的初始化）
	/// </summary>
    protected override void OnInitFirst()
    {
        _instance = this;
    }
    
    /// <summary>
	/// 初始化后调用的部分（依赖于其它组件初始化产生的结果）
	/// </summary>
    protected override void OnInitSecond()
    {
		
	}
	
    /// <summary>
    /// 当前组件的每帧更新函数
    /// </summary>
    protected override void OnUpdate()
    {
        
    }
    
    #endregion
	
	public void Create()
	{
		// Fetches the pool registered under the key "SpeedPool" and sets the item prefab as the
		// SpeedItem template again on every call.
		m_compPool = Singletons.Get<Pool_Comp>("SpeedPool");//创建组件对象池对象
		m_compPool.getList<SpeedItem>().setTemplate(item);//初始化组件对象池，将模板传入
		// Parents the pool under this object at zero offset and unit scale, so units taken from it
		// sit in this object's local space.
		m_compPool.transform.parent = transform;
		m_compPool.transform.localPosition = v0;
		m_compPool.transform.localScale = v1;
		SpeedItem pooledBehaviorObj = m_compPool.takeUnit<SpeedItem>();//从对象池中获取一个对象
		pooledBehaviorObj.transform.localScale = v1;
		pooledBehaviorObj.transform.localPosition = v0;
	}

}
