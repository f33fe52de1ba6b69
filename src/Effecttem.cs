using UnityEngine;

/*
 * 特效预制上的组件
 * */
public class Effecttem : MonoBehaviour
{
}
