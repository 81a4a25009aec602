using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using UnityEngine;

public class AIName : MonoBehaviour
{

    public List<Texture> AINameImageList;



    public AIPlayer aiPlayer;

    private void OnEnable()
    {

        StartCoroutine(Name());
    }

    /// <summary>
    /// Waits briefly, then gives this AI a name image not already used by another live AI. The
    /// chosen ID is recorded so it can be released when the AI dies.
    /// </summary>
    IEnumerator Name()
    {
             yield return new WaitForSeconds(0.1f);
            if (AINameImageList.Count != 0)
            {
                bool IsCreat = true;
                // Once 99 IDs are in use, or every image is taken, a name is picked without the
                // uniqueness check and without being recorded, so the AI holds no ID to release.
                if(UserData.Instance.AINameID.Count >= Math.Min(99, AINameImageList.Count))
                {
                    int RandomID;
                    RandomID = UnityEngine.Random.Range(0, AINameImageList.Count);
                    gameObject.GetComponent<Renderer>().material.mainTexture = AINameImageList[RandomID];
                    aiPlayer.AINameID = -1;
   
                }
                else
                {
                    // This loop only ends when it finds an unused ID; the branch above leaves one.
                    while (IsCreat)
                    {
                        int RandomID;
                        RandomID = UnityEngine.Random.Range(0, AINameImageList.Count);
                        if (!UserData.Instance.AINameID.Contains(RandomID))
                        {
                            aiPlayer.AINameID = RandomID;           //保存ID,AI死后将ID返回到全局中做判断
                            gameObject.GetComponent<Renderer>().material.mainTexture = AINameImageList[RandomID];

                            UserData.Instance.AINameID.Add(RandomID);
                            IsCreat = false;
                        
                        }
                        else  //判断是否为重复ID，重复则跳过
                        {

                        }
       
                    }
                }
    

        }
    }

    void Start()
    {
        
    }

    void Update()
    {
     
    }


}
