/*
 * Shared static game state: a string-keyed table of item info and a coin count.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class GameInfoController
{

    //通过ID获取物品信息
    public static Dictionary<string, ItemsInfo> items = new Dictionary<string, ItemsInfo>();//物品信息容器

    public static int YunBi = 0; //币的数目
}
