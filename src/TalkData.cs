/*
 * Builds a table of TalkInfo entries keyed by each JSON element's id and looks entries up by that
 * id.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

//该脚本处理对话信息
public class TalkData
{
    //容器
    public Dictionary<int, TalkInfo> dic = new Dictionary<int, TalkInfo>();


    //解析对话信息
    public void restInfo(JsonData data)
    {
        for (int i = 0; i < data.Count; i++)
        {
            TalkInfo info = new TalkInfo();
            info.restInfo(data[i]);
            // Add throws on a repeated id, so ids in the data must be unique, and the table can be
            // filled only once.
            dic.Add(int.Parse(data[i]["id"].ToString()), info);
        }
    }

    //根据通话半Id获取相对应的Id信息
    public TalkInfo getTalkInfoForID(int id)
    {
        TalkInfo info;
        // An unknown id returns null.
        if (dic.TryGetValue(id, out info))
        {
            info = dic[id];
            return info;
        }

        return null;
    }
}
