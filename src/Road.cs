/*
 * Lays the track as pooled segments 100 units apart along z and recycles them as the ball moves
 * on. On enable, InitInfo lays nine lead-in segments from z 125 and then up to five play segments
 * from z 1025; test mode lays only the five play segments, from z 125. Item and ItemRoad5 point
 * the shared m_compPool at a chosen prefab's pool, and the caller then takes one unit from it, so
 * a selector call must come right before each take. desObj recycles the oldest play segment and
 * Create appends the next one. In level mode, roadNum is compared with indexEnd so that the end
 * segment is laid and nothing follows it.
 */
using JalveTia.Comp;
using JalveTia.Pool;
using System.Collections.Generic;
using UnityEngine;

public class Road : BaseBehavior
{
    public static Road Instance;

    [Header("是否用测试路段")]
    public bool Test;

    [SerializeField,Tooltip("模板对象")]
    private GameObject roadPrefab;

    [Header("起始路段前面300米的预制")]
    public List<GameObject> StartroadPrefabList;

    [Header("道路预制列表")]
    public List<GameObject> roadPrefabList;

    public List<GameObject> road5List;
    /// <summary>
    /// Play segments in z order, oldest first: desObj recycles index 0, and Create places each new
    /// segment 100 units past the last entry.
    /// </summary>
    public List<GameObject> roadList;

    public int num =0;

    [Tooltip("组件对象池")]
    private Pool_Comp m_compPool;

    [Header("跳跃特效")]
    public GameObject Tiao;

    [Header("跳跃特效列表")]
    public List<GameObject> JumpEffectList;

    [Header("历史最高纪录在道路上显示")]
    public MaxScore maxScore;

    [Header("教学路段")]
    public List<GameObject> TeachingRoad;

    [Header("结束路段")]
    public GameObject endRoad;

    /// <summary>
    /// The 1-based index of the level-mode segment being laid; Item compares it with indexEnd.
    /// </summary>
    int roadNum;

    [Header("第几段开始生成结束路段")]
    int indexEnd = -1;

    //所有的关卡配置
    public CheckpointConfig checkpointData;

    [Header("关卡的起始路段")]
    public CheckpointStartRoad checkpointStartRoad;

    [Header("关卡的道路")]
    public CheckpointRoadList checkpointRoadList;

    public UserData _userData;

    protected override void OnInitFirst()
    {
        Instance = this;
        // In test or Endless mode this primes a pool. In level mode, roadNum 0 and indexEnd -1
        // match neither branch, so no pool is set.
        Item();
    }

    protected override void OnInitSecond()
    {
    }

    protected override void OnUpdate()
    {
    }

    private void OnEnable()
    {
        InitInfo();    
    }

    public void InitInfo()
    {
        // A new list is made on every enable; only desAll returns the previous segments to their
        // pools.
        roadList = new List<GameObject>();
        if (Test && roadPrefab!=null)
        {
            StartCreate();
        }
        else
        {
            StartCreateFive();
            StartCreate();
        }
        ShowMaxScore();
    }

    public void StartCreateFive()
    {
        road5List = new List<GameObject>();
        for (int i = 1; i <= 9; i++)
        {
            ItemRoad5(i);
            // i = 1 gives z 125 and i = 9 gives 925, so StartCreate's first segment at 1025
            // follows right after.
            float z = (125) + (i - 1) * 100;

            var road = m_compPool.takeUnit<RoadPerfad>();
            road5List.Add(road.gameObject);
            road.transform.localPosition = new Vector3(0, -0.4f, z);

            road.CreateAis();
        }
    }

    public void StartCreate()
    {
        roadNum = 0;
        // Index at which the end segment is laid. For a level Number of 2925, (2925 - 925) / 100 =
        // 20. Integer division drops any remainder, and a Number below 1025 gives 0 or less, so
        // the end segment is never laid. A level with an index below 5 lays fewer segments here.
        indexEnd = (checkpointData.GetInfo(_userData.nowCheckpointNum).Number - 925) / 100;
        for(int i=1; i<=5; i++)
        {

            // Incremented before Item so that Item sees this segment's index, and at roadNum ==
            // indexEnd it picks the end segment. For example, with indexEnd 3 the loop lays two
            // level segments, then the end segment, then breaks.
            roadNum++;
            // A level shorter than these five segments stops after its end segment.
            if (_userData.gameType != "Endless" && indexEnd > 0 && roadNum > indexEnd) break;
            float z = 0;
            if(Test && roadPrefab!=null)
            {
                z = (125) + (i - 1) * 100;
            }
            else
            {
                z =(1025) + (i - 1) * 100;
            }
            
            Item();

            var road = m_compPool.takeUnit<RoadPerfad>();
            roadList.Add(road.gameObject);
            road.transform.localPosition = new Vector3(0, -0.4f, z);

            road.CreateAis();
        }
    }

    public void Create()
    {
        //无尽模式
        if(UserData.Instance.gameType == "Endless")
        {
            // In Endless mode every call appends one random segment.
            Item();

            var road = m_compPool.takeUnit<RoadPerfad>();
            // An empty roadList has no last entry, and this read fails.
            float z = roadList[roadList.Count - 1].transform.localPosition.z + 100;

            roadList.Add(road.gameObject);
            road.transform.localPosition = new Vector3(0, -0.4f, z);

            road.CreateAis();

        }
        else
        {
            //关卡模式
            if (roadNum < indexEnd)
            {
                Item();

                var road = m_compPool.takeUnit<RoadPerfad>();
                float z = roadList[roadList.Count - 1].transform.localPosition.z + 100;

                roadList.Add(road.gameObject);
                road.transform.localPosition = new Vector3(0, -0.4f, z);

                road.CreateAis();

                roadNum++;
            }
            // Checked after the block above, so one call can lay two segments. With indexEnd 8 and
            // roadNum 7, an ordinary segment is laid, roadNum becomes 8, and the end segment
            // follows. Once roadNum is past indexEnd, neither block runs.
            if (roadNum == indexEnd)
            {
                Item();

                var road = m_compPool.takeUnit<RoadPerfad>();
                float z = roadList[roadList.Count - 1].transform.localPosition.z + 100;

                roadList.Add(road.gameObject);
                road.transform.localPosition = new Vector3(0, -0.4f, z);

                road.CreateAis();

                roadNum++;
            }

        }


    }
	
    public void desObj()
    {
        // num counts calls since desAll. The first call only counts, and each later call swaps the
        // oldest segment for a new one.
        num++;
        if (roadList.Count != 0)
        {
            if (num >1)
            {
                // The oldest segment is restored before Create appends, so in Endless mode
                // roadList keeps its length.
                roadList[0].GetComponent<RoadPerfad>().restore();
                roadList.Remove(roadList[0]);
                Create();
            }
        }
    }

    /// <summary>
    /// Returns every segment, jump effect and lead-in segment to its pool and removes the AIs. Only
    /// the jump effect list is cleared here.
    /// </summary>
    public void desAll()
    {
        // So the next run again ignores its first desObj call.
        num = 0;
        for (int i = 0; i < roadList.Count; i++)
        {
            roadList[i].GetComponent<RoadPerfad>().DelAis();
            roadList[i].GetComponent<RoadPerfad>().restore();
        }
        for (int i = 0; i < JumpEffectList.Count; i++)
        {
            JumpEffectList[i].GetComponent<JumpEffect>().restore();
        }
        JumpEffectList.Clear();

        // The segment lists keep their entries; InitInfo and StartCreateFive replace them on the
        // next enable.
        for (int i = 0; i < road5List.Count; i++)
        {
            road5List[i].GetComponent<RoadPerfad>().DelAis();
            road5List[i].GetComponent<RoadPerfad>().restore();
        }
    }

    //初始化前5条 
    public void ItemRoad5(int i)
    {
        // Pools are named per prefab with a StartPool_ prefix, separate from the Pool_ pools that
        // Item uses.
        if (_userData.gameType == "Endless")
        {
            // A local index that hides the num field. The int Random.Range excludes its upper
            // bound, giving 0 to Count - 1; an empty list has no valid index.
            int num = Random.Range(0, StartroadPrefabList.Count);
            GameObject go = StartroadPrefabList[num];

            string poolName = "StartPool_"+go.name;
            m_compPool = Singletons.Get<Pool_Comp>(poolName);
            m_compPool.getList<RoadPerfad>().setTemplate(go);

            m_compPool.transform.parent = this.transform;
        }
        else
        {
            // Levels outside 0 to 7 keep this shared list.
            List<GameObject> randomList = StartroadPrefabList;

            switch (UserData.Instance.nowCheckpointNum)
            {
                case 0:
                    randomList = checkpointStartRoad.checkpoint0_StartRoad;
                    break;
                case 1:
                    randomList = checkpointStartRoad.checkpoint1_StartRoad;
                    break;
                case 2:
                    randomList = checkpointStartRoad.checkpoint2_StartRoad;
                    break;
                case 3:
                    randomList = checkpointStartRoad.checkpoint3_StartRoad;
                    break;
                case 4:
                    randomList = checkpointStartRoad.checkpoint4_StartRoad;
                    break;
                case 5:
                    randomList = checkpointStartRoad.checkpoint4_StartRoad;
                    break;
                case 6:
                    randomList = checkpointStartRoad.checkpoint6_StartRoad;
                    break;
                case 7:
                    randomList = checkpointStartRoad.checkpoint7_StartRoad;
                    break;
            }
            int num = Random.Range(0, randomList.Count);
            GameObject go = randomList[num];

            string poolName = "StartPool_" + go.name;
            m_compPool = Singletons.Get<Pool_Comp>(poolName);
            m_compPool.getList<RoadPerfad>().setTemplate(go);

            m_compPool.transform.parent = this.transform;
        }

    }

    //初始化道路
    public void Item()
    {
        // Test mode uses the single Pool_comps pool, whatever the game type.
        if (Test && roadPrefab != null)
        {
            m_compPool = Singletons.Get<Pool_Comp>("Pool_comps");
            m_compPool.getList<RoadPerfad>().setTemplate(roadPrefab);
        }
        else
        {
            // In Endless mode a random prefab is drawn from roadPrefabList, with one pool per
            // prefab name.
            if (_userData.gameType == "Endless")
            {
                int num = Random.Range(0, roadPrefabList.Count);
                GameObject go = roadPrefabList[num];

                string poolName = "Pool_" + go.name;
                m_compPool = Singletons.Get<Pool_Comp>(poolName);
                m_compPool.getList<RoadPerfad>().setTemplate(go);

                m_compPool.transform.parent = this.transform;

            }else
            {
                // roadNum must be set first. Below indexEnd a random level segment is picked, and
                // at indexEnd the end segment; above it, m_compPool keeps its last pool.
                if (roadNum < indexEnd)
                {
                    //这里是关卡模式
                    List<GameObject> randomList = roadPrefabList;

                    switch (UserData.Instance.nowCheckpointNum)
                    {
                        case 0:
                            randomList = checkpointRoadList.checkpoint0_Road;
                            break;
                        case 1:
                            randomList = checkpointRoadList.checkpoint1_Road;
                            break;
                        case 2:
                            randomList = checkpointRoadList.checkpoint2_Road;
                            break;
                        case 3:
                            randomList = checkpointRoadList.checkpoint3_Road;
                            break;
                        case 4:
                            randomList = checkpointRoadList.checkpoint4_Road;
                            break;
                        case 5:
                            randomList = checkpointRoadList.checkpoint5_Road;
                            break;
                        case 6:
                            randomList = checkpointRoadList.checkpoint6_Road;
                            break;
                        case 7:
                            randomList = checkpointRoadList.checkpoint7_Road;
                            break;
                    }
                    int num = Random.Range(0, randomList.Count);
                    GameObject go = randomList[num];

                    string poolName = "Pool_" + go.name;
                    m_compPool = Singletons.Get<Pool_Comp>(poolName);
                    m_compPool.getList<RoadPerfad>().setTemplate(go);

                    m_compPool.transform.parent = this.transform;
                }

                if (roadNum == indexEnd)
                {
                    GameObject go = endRoad;

                    string poolName = "Pool_endRoad";
                    m_compPool = Singletons.Get<Pool_Comp>(poolName);
                    m_compPool.getList<RoadPerfad>().setTemplate(go);

                    m_compPool.transform.parent = this.transform;


                }
            }
        }

    }

    //跳跃特效
    public void JumpEffect()
    {
        // Places a pooled jump effect under the ball at y = 0. Effects are added to JumpEffectList
        // and are only taken off it by desAll, which restores them and clears the list.
        float playerX = PlayerControl.Instance.Ball.transform.position.x;
        float playerZ = PlayerControl.Instance.Ball.transform.position.z;
        // After this, m_compPool names the jump effect pool until Item or ItemRoad5 sets a road
        // pool again.
        m_compPool = Singletons.Get<Pool_Comp>("JumpEffect");
        m_compPool.getList<JumpEffect>().setTemplate(Tiao);

        var go = m_compPool.takeUnit<JumpEffect>();
        JumpEffectList.Add(go.gameObject);

        go.transform.position = new Vector3(playerX,0,playerZ);
    }

    //展示历史最高纪录的最高分
    public void ShowMaxScore()
    {
        // The best distance is used as a world z: a stored 1500 puts the marker at z 1500 with the
        // text 1500M. At 0, the default, the marker is left as it is.
        int score = GameData.Instance.GetInt("maxScore", 0);
        if(score >0)
        {
            maxScore.MaxScoreObj.SetActive(true);

            maxScore.MaxScoreObj.transform.position = new Vector3(0,0,score);
            maxScore.MaxScoreText.text =  score.ToString() + "M";
        }
    }

}
