/*
 * Serializable float limits holding a minimum and maximum for x and y.
 */
using UnityEngine;

//玩家飞机的移动边界
[System.Serializable]
public class Boundary
{
    public float xMin;
    public float xMax;
    public float yMin;
    public float yMax;
}
