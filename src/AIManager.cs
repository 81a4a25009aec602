/*
 * Keeps one global AIManager that saves the starting layout of the AI players and puts it back,
 * and pools spare AIPlayer objects. Awake records, for each transform in _ais, its world position
 * and the local positions of its ball, rank text and tail in four parallel lists. RecoveryV3 and
 * PositionV3 write those values back by the same index. Start separately records the positions of
 * the ais list and re-applies them each time UI raises startCallback. GetAIPlayer and PutAIPlayer
 * share a queue of inactive players and create a new one from the prefab only when the queue is
 * empty.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class AIManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so whichever AIManager wakes last is the one other code reaches.
    /// </summary>
    public static AIManager Instance = null;
    public List<AIPlayer> ais;
    public List<Transform> _ais;
    [SerializeField]
    private GameObject aiPrefab;
    /// <summary>
    /// Holds players handed back through PutAIPlayer until GetAIPlayer takes them out again, first
    /// in, first out.
    /// </summary>
    private Queue<AIPlayer> _tmpAis = new Queue<AIPlayer>();

    public List<Vector3> startV3 = new List<Vector3>();

    public List<Vector3> startV3_1 = new List<Vector3>();

    public List<Vector3> startV3_2 = new List<Vector3>();

    public List<Vector3> startV3_3 = new List<Vector3>();

    private List<Vector3> pos = new List<Vector3>();

    void Awake()
    {

        Instance = this;

        // Entry i of each of the four start lists belongs to _ais[i], and later restores depend on
        // that alignment.
        for (int i = 0; i < _ais.Count; i++)
        {
            startV3.Add(_ais[i].position);
            
            startV3_1.Add(_ais[i].GetComponent<AIPlayer>().ball.transform.localPosition);

            startV3_2.Add(_ais[i].GetComponent<AIPlayer>().rankNumText.transform.localPosition);

            startV3_3.Add(_ais[i].GetComponent<AIPlayer>().tail.transform.localPosition);
        }

    }

    void Start()
    {
        // pos[i] pairs with ais[i], so StartCallback needs ais to keep the same order and count it
        // had at Start.
        foreach (AIPlayer ai in ais)
        {

            pos.Add(ai.transform.position);
        }

        UI.Instance.startCallback += StartCallback;

    }

    void OnDestroy()
    {
        UI.Instance.startCallback -= StartCallback;
    }

    public void StartCallback()
    {
        for (int i = 0; i < ais.Count; i++)
        {
            ais[i].transform.position = new Vector3(pos[i].x,pos[i].y,pos[i].z);
            ais[i].ResetPos();
        }
    }

    public AIPlayer GetAIPlayer()
    {
        // A reused player comes back still inactive, because PutAIPlayer deactivated it; only a
        // freshly instantiated one takes its active state from the prefab.
        AIPlayer ai = _tmpAis.Count > 0 ? _tmpAis.Dequeue() : Instantiate(aiPrefab).GetComponent<AIPlayer>();
        ai.isDel = false;
        return ai;
    }

    public void PutAIPlayer(AIPlayer ai)
    {
        if (_tmpAis == null)
            _tmpAis = new Queue<AIPlayer>();
        ai.isDel = true;
        ai.SetStatus(false);
        _tmpAis.Enqueue(ai);
        ai.gameObject.SetActive(false);
        
    }

    public void RecoveryV3()
    {
        // The first loop runs only once Awake has recorded positions, and it walks startV3.Count
        // entries of _ais.
        if (startV3.Count != 0)
        {
            if (_ais.Count != 0)
            {
                for (int i = 0; i < startV3.Count; i++)
                {
                    _ais[i].GetComponent<AIPlayer>().dieEff.SetActive(false);
                    _ais[i].GetComponent<AIPlayer>().tail.SetActive(false);
                    _ais[i].position = startV3[i];
                }
            }
        }

        for (int i = 0; i < _ais.Count; i++)
        {
            _ais[i].gameObject.SetActive(true);
        }




    }

    /// <summary>
    /// Restores all four saved values for every entry of _ais, so each start list must hold at
    /// least _ais.Count items.
    /// </summary>
    public void PositionV3()
    {
        for (int i = 0; i < _ais.Count; i++)
        {
            _ais[i].GetComponent<AIPlayer>().tail.SetActive(false);
            _ais[i].gameObject.SetActive(true);
            _ais[i].position = startV3[i];
            _ais[i].GetComponent<AIPlayer>().ball.transform.localPosition = startV3_1[i];
            _ais[i].GetComponent<AIPlayer>().rankNumText.transform.localPosition = startV3_2[i];
            _ais[i].GetComponent<AIPlayer>().tail.transform.localPosition = startV3_3[i];

        }
    }
}
