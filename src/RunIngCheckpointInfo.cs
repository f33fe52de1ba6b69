/*
 * Serializable bundle of scene references and counters for the in-run display. A component that
 * holds it shows these fields as one group in the Unity Inspector. It keeps the panels for letter,
 * teaching, same-ball, endless and jump levels, the texts for ball and jump counts, and the lists
 * behind the letter display.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class RunIngCheckpointInfo {
    [Header("字母关卡显示信息")]
    public GameObject wordInfo;
    [Header("开始教学信息")]
    public GameObject teachInfo;
    [Header("收集相同的信息")]
    public GameObject sameBallInfo;
    [Header("无尽模式显示信息")]
    public GameObject endlessInfo;

    [Header("收集相同球的数量")]
    public Text collectHaveNum;
    [Header("收集相同球的目标")]
    public Text collectAllNum;

    [Header("胜利结束界面")]
    public GameObject successObj;

    [Header("显示在头顶的字母的预制")]
    public GameObject wordItem;
    [Header("字母挂载的父节点")]
    public Transform wordsParent;
    [Header("生成的字母列表")]
    public List<GameObject> wordsList;
    [Header("已经填充的列表的ID")]
    public List<int> fillList;
    [Header("26个字母的图片")]
    public List<Sprite> wordsImg;

    [Header("本关需要跳跃的次数")]
    public int jumpAllNum;
    /// <summary>
    /// Starts at 1 unless the Inspector sets another value.
    /// </summary>
    [Header("本关跳跃的次数")]
    public int jumpNum=1;
    [Header("本关要跳跃的次数显示")]
    public Text jumpAllNumT;
    [Header("本关已经跳跃的次数显示")]
    public Text jumpNumT;
    [Header("跳跃模式需要显示的过关条件")]
    public GameObject JumpInfo;
}
