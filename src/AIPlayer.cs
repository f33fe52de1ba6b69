/*
 * Moves an AI racer forward along local z while a race is on. Init puts it back at the local
 * origin with its flags cleared and zhaozi hidden, StartPlayerGame sets it running, and Update
 * then advances it each frame until isAIEnd is set.
 */
using System.Collections.Generic;
using UnityEngine;

/*
 * AIPlayer是比赛中的AI赛车
 * */
public class AIPlayer : MonoBehaviour
{
    [Header("本局用时")]
    public int AIUseTimes;
    [Header("本局使用的球")]
    public int AIreallyBallID;
    [Header("是否销毁")]
    public bool des;
    [Header("是否到达终点")]
    public bool isAIEnd;
    [Header("气泡")]
    public GameObject zhaozi;
    public GameObject AICamera;
    [Header("球列表")]
    public List<GameObject> _players;

    //是否在比赛中
    private bool isRun;

    /// <summary>
    /// 回到起点准备新的一局
    /// </summary>
    public void Init()
    {
        transform.localPosition = Vector3.zero;
        des = false;
        isAIEnd = false;
        isRun = false;
        AIUseTimes = 0;
        zhaozi.SetActive(false);
    }

    /// <summary>
    /// 开始比赛
    /// </summary>
    public void StartPlayerGame()
    {
        isRun = true;
    }

    void Update()
    {
        if (isRun && !isAIEnd)
        {
            // The speed is 28 units per second, scaled by frame time, so at 60 frames a second
            // each frame adds about 0.47; Player.StartPlayerGame gives the player 30.
            transform.localPosition += new Vector3(0, 0, 28 * Time.deltaTime);
        }
    }
}
