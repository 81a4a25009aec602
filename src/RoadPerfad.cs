/*
 * A pooled road segment that turns its obstacles back on whenever it is enabled and spawns AIs at
 * its AIPos markers. CreateAis starts one LoadAI coroutine per marker. Each coroutine waits for
 * AIManager, takes an AI from it, places the AI at the marker, and gives it a speed and check
 * distance with random offsets. Spawned AIs are kept in _ais so that DelAis can return them. In
 * Endless mode the base speed comes from AiSpeed, which picks a band by the transcend count;
 * otherwise it is the inspector speed.
 */
using JalveTia.Pool;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 组件预设体
/// </summary>
public class RoadPerfad : Pooled_BehaviorUnit
{
    [Header("障碍物的父节点")]
    public Transform Obstacles;


    [Header("该道路上ai的速度")]
    [SerializeField]
    float speed = 26;

    /// <summary>
    /// starSpeed and aiSpeed are reset from speed on every enable. aiSpeed holds the last value
    /// LoadAI used.
    /// </summary>
    float starSpeed;//正常状态下的速度
    float aiSpeed;

    [Header("该道路上ai的随机偏移值(min)")]
    [SerializeField]
    float minOffset = 0;

    [Header("该道路上ai的随机偏移值(max)")]
    [SerializeField]
    float maxOffset = 1f;

    [Header("前面 ai 检测障碍物距离")]
    [SerializeField]
    float checkDis = 10;

    [Header("前面 ai 检测障碍物距离偏移(min)")]
    [SerializeField]
    float disMinOffset = 0;

    [Header("前面 ai 检测障碍物距离偏移(max)")]
    [SerializeField]
    float disMaxOffset = 1;

    /// <summary>
    /// AIs spawned by this segment; LoadAI fills the list and DelAis empties it.
    /// </summary>
    private readonly List<AIPlayer> _ais = new List<AIPlayer>();



    protected override void OnInitFirst() { }

    protected override void OnInitSecond() { }

    protected override void OnUpdate() { }

    private void OnEnable()
    {
        aiSpeed = speed;
        starSpeed = speed;
        if (Obstacles != null)
        {
            if (Obstacles.childCount != 0)
            {
                // Every direct child of Obstacles is switched on, so a reused segment starts with
                // all its obstacles active.
                for (int i = 0; i < Obstacles.childCount; i++)
                {
                    Obstacles.GetChild(i).gameObject.SetActive(true);
                }
            }
        }
    }

    public override void restore()
    {
        base.restore();
    }

    /// <summary>
    /// 创建 ai
    /// </summary>
    public void CreateAis()
    {
        // Markers on inactive objects are not found, since inactive children are excluded.
        AIPos[] aiPoses = GetComponentsInChildren<AIPos>();

        foreach (var aiPos in aiPoses)
            StartCoroutine(LoadAI(aiPos));
    }

    /// <summary>
    /// 删除ai
    /// </summary>
    public void DelAis()
    {
        foreach (var ai in _ais)
        {
            // AIs flagged isDel are not handed back, but the whole list is still cleared.
            if (!ai.isDel)
            {
                AIManager.Instance.PutAIPlayer(ai);
            }
        }

        _ais.Clear();
    }

    private IEnumerator LoadAI(AIPos aiPos)
    {

        while (AIManager.Instance == null) yield return null;
        // Waits one more frame after AIManager exists before taking an AI.
        yield return null;

        var ai = AIManager.Instance.GetAIPlayer();
        // The AI root sits at x 0 at the marker's z, and its ball takes the marker's x; both are
        // at y 0.
        ai.transform.position = new Vector3(0, 0, aiPos.transform.position.z);
        ai.ball.transform.position = new Vector3(aiPos.transform.position.x, 0, aiPos.transform.position.z);
        ai.transform.parent = AIManager.Instance.transform;
        ai.Reset();
        ai.gameObject.SetActive(true);

        ai.SetStatus(true);
        if (UserData.Instance.gameType == "Endless")
        {
            aiSpeed = AiSpeed();
        }
        else
        {
            aiSpeed = speed;
        }
        // With a base of 26 and the default offsets 0 and 1, the AI gets a speed between 26 and
        // 27.
        ai.SetSpeed(aiSpeed + Random.Range(minOffset, maxOffset));
        ai.SetCheckDis(checkDis + Random.Range(disMinOffset, disMaxOffset));

        _ais.Add(ai);
    }

    /// <summary>
    /// ai速度对应的是什么关
    /// </summary>
    /// <returns></returns>
    public float AiSpeed()
    {
        int _speed = (int)speed;
        int transcendNum = UserData.Instance.transcendNun;
        List<int> speedLoad = UserData.Instance.AISpeedLoad;
        List<int> transcendSteps = UserData.Instance.mTranscendNun;

        // transcendSteps are read as rising thresholds. A count below step 0 uses speedLoad[0], a
        // count from step k-1 up to step k uses speedLoad[k], and from step 5 on it uses
        // speedLoad[6]. The int Random.Range excludes its top, so speedLoad[0] = 20 gives 20 to
        // 24. A negative count matches no branch and returns the inspector speed cut to an int.
        if (transcendNum >= 0 && transcendNum < transcendSteps[0])
        {
            _speed = Random.Range(speedLoad[0], speedLoad[0] + 5);
        }else if (transcendNum >= transcendSteps[0] && transcendNum < transcendSteps[1])
        {
            _speed = Random.Range(speedLoad[1], speedLoad[1] + 5);
        }else if (transcendNum >= transcendSteps[1] && transcendNum < transcendSteps[2])
        {
            _speed = Random.Range(speedLoad[2], speedLoad[2] + 5);
        }else if(transcendNum >= transcendSteps[2] && transcendNum < transcendSteps[3])
        {
            _speed = Random.Range(speedLoad[3], speedLoad[3] + 5);
        }else if(transcendNum >= transcendSteps[3] && transcendNum < transcendSteps[4])
        {
            _speed = Random.Range(speedLoad[4], speedLoad[4] + 5);
        }else if(transcendNum >= transcendSteps[4] && transcendNum < transcendSteps[5])
        {
            _speed = Random.Range(speedLoad[5], speedLoad[5] + 5);
        }else if(transcendNum >= transcendSteps[5] && transcendNum < transcendSteps[6])
        {
            _speed = Random.Range(speedLoad[6], speedLoad[6] + 5);
        }else if(transcendNum >= transcendSteps[6])
        {
            _speed = Random.Range(speedLoad[6], speedLoad[6] + 5);
        }
      
        return _speed;
    }
}
