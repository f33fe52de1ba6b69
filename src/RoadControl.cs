/*
 * Lays out a race track in a row along local z. CreateStart resets the position and places the
 * start piece, CreateCheckpoint appends roadNum pieces, and CreateEnd appends the finish and
 * records it. Every piece goes through Create, which keeps roads and nextZ in step, and DesObjAll
 * destroys them all.
 */
using System.Collections.Generic;
using UnityEngine;

/*
 * RoadControl生成比赛的赛道：起点，关卡路段，终点
 * */
public class RoadControl : MonoBehaviour
{
    public static RoadControl _instance;

    [Header("起点预制")]
    public GameObject startPrefab;
    [Header("路段预制")]
    public GameObject roadPrefab;
    [Header("终点预制")]
    public GameObject endPrefab;
    [Header("终点列表")]
    [System.NonSerialized]
    public List<GameObject> roadEndPosfList = new List<GameObject>();

    //每段路的长度和关卡的路段数
    private const float roadLength = 100;
    private const int roadNum = 12;
    //生成的所有路段
    private List<GameObject> roads = new List<GameObject>();
    private float nextZ;

    private void Awake()
    {
        _instance = this;
    }

    public void CreateStart()
    {
        // Only CreateStart resets nextZ, so it must come first. Example: start at 0, twelve pieces
        // at 100 to 1200, end at 1300.
        nextZ = 0;
        Create(startPrefab);
    }

    public void CreateCheckpoint()
    {
        for (int i = 0; i < roadNum; i++)
        {
            Create(roadPrefab);
        }
    }

    public void CreateEnd()
    {
        roadEndPosfList.Add(Create(endPrefab));
    }

    /// <summary>
    /// 销毁所有路段
    /// </summary>
    public void DesObjAll()
    {
        foreach (GameObject road in roads)
        {
            Destroy(road);
        }
        roads.Clear();
        roadEndPosfList.Clear();
    }

    private GameObject Create(GameObject prefab)
    {
        GameObject road = Instantiate(prefab, transform);
        road.transform.localPosition = new Vector3(0, 0, nextZ);
        road.SetActive(true);
        roads.Add(road);
        nextZ += roadLength;
        return road;
    }
}
