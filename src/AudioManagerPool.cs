/*
 * Plays a named clip from AudioManager's dictionary on a pooled AudioItem. Create looks up the
 * clip first and logs and returns if it is missing. Otherwise it fetches the "AudioPool" pool from
 * Singletons, sets its template and parent, takes an item, resets the item's transform and starts
 * playback.
 */
using JalveTia.Pool;
using JalveTia.Comp;
using UnityEngine;

public class AudioManagerPool : BaseBehavior {

    [Header("预制")]
    public GameObject item;
    public static AudioManagerPool _instance;

    /// <summary>
    /// 【组件类对象池】
    /// 属于接入式对象池，需要物体对象实现Pooled_BehaviorUnit类，
    /// </summary>
    [Tooltip("组件对象池")]
    private Pool_Comp m_compPool;


    private AudioSource mAudio;



    private AudioClip audioClip;




    private Vector3 v0 = new Vector3(0, 0, 0);
    private Vector3 v1 = new Vector3(1, 1, 1);

    private float _y = 41;


    protected override void OnInitFirst()
    {
        _instance = this;
    }


    protected override void OnInitSecond()
    {
        
    }

    protected override void OnUpdate()
    {
        
    }

    public void Create(string _name)
    {
        if (AudioManager.Instance._soundDictionary.ContainsKey(_name))
           {
            audioClip = AudioManager.Instance._soundDictionary[_name];
        }
        else
        {
            Debug.LogError("没有该音效...");
            return;
        }
        //实例化一个池
        m_compPool = Singletons.Get<Pool_Comp>("AudioPool");
        //设置池的预制
        m_compPool.getList<AudioItem>().setTemplate(item);
        //设置池的父物体
        m_compPool.transform.parent = transform;
        //重置一下父物体的坐标为0
        m_compPool.transform.localPosition = v0;
        // Pool and item transforms are reset to zero position and unit scale after each
        // reparenting.
        m_compPool.transform.localScale = v1;
        AudioItem audioItem= m_compPool.takeUnit<AudioItem>();
        audioItem.transform.localScale = v1;
        audioItem.transform.localPosition = v0;
        audioItem.PlayAudio(audioClip);


    }


}
