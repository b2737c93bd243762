/*
 * Holds one item's name, product code and integer price, parsed from a comma-separated line.
 */
using UnityEngine;
using LitJson;
using System;

//物品信息
public class ItemsInfo
{
    public string Name = string.Empty; //名称
    public string product_code = string.Empty; //物品ID
    public int price;//物品价格

    //解析数据
    public void setInfo(string str)
    {
        // Example: "Coin,ab1,5" gives Name "Coin", product_code "AB1" and price 5.
        string[] reStr = str.Split(new char[] { ',' });
        Name = reStr[0].ToString();
        product_code = reStr[1].ToUpper();
        price = int.Parse(reStr[2]);
    }
}
