/*
 * Spawns TranscendItem notices from a shared component pool, one per Create call, and holds the
 * texts and slot positions that items read through _instance. num counts occupied slots and is
 * capped at two.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using JalveTia.Comp;
using JalveTia.Pool;

public class TranscendPool : BaseBehavior
{
	public static TranscendPool _instance;

	[Header("预制")]
	public GameObject item;
	
	[Tooltip("组件对象池")]
	Pool_Comp m_compPool;

	public List<string> str;

	Vector3 v0 = new Vector3(0,0,0);

	Vector3 v1 = new Vector3(1,1,1);

	Vector3 v2 = new Vector3(0.8f,0.8f,0.8f);

	float _x = 37f;
	float _y = 180f;

	public List<TranscendItem> objList;
	[Header("个数")]
	public int num;

	[Header("移动进来的终点")]
	public List<Vector3> inEndV3List;

	[Header("移动出去的终点")]
	public List<Vector3> outEndV3List;
	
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
	
	/// <summary>
	/// Example: num 0 → 1 and num 1 → 2 each spawn an item for that slot. A call with num at 2
	/// resets it to 0 and spawns nothing.
	/// </summary>
	public void Create()
	{
		if(num >= 2)
		{
			 num = 0;
			 return;
		}
		else
		{
			num++;
		}
		m_compPool = Singletons.Get<Pool_Comp>("Pool_compsTiShi");//创建组件对象池对象
		
		m_compPool.getList<TranscendItem>().setTemplate(item);//初始化组件对象池，将模板传入
		m_compPool.transform.parent = transform;
		m_compPool.transform.localPosition = v0;
		m_compPool.transform.localScale = v1;
		TranscendItem pooledBehaviorObj = m_compPool.takeUnit<TranscendItem>();//从对象池中获取一个对象
		pooledBehaviorObj.transform.localScale = v1;

		if(num > 2)
		{
			_x = 106f;
		}

		// Every new item starts at (_x, -1200, 0) in the pool's local space.
		pooledBehaviorObj.transform.localPosition = new Vector3(_x,-1200,0);
		
		objList.Add(pooledBehaviorObj);
		// The index passed is the item's position in objList, which only grows here. The item
		// counts down 90 frames before its exit.
		pooledBehaviorObj.Info(90,num,objList.Count-1);
	}

}
