/*
 * Builds a table of SkillInfo entries keyed by each JSON element's jinengID and looks skills up by
 * that id.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

//该脚本处理技能信息
public class SkillData
{
    //容器
   public Dictionary<int, SkillInfo> dic = new Dictionary<int, SkillInfo>();

   
    //解析技能信息
    public void restInfo(JsonData data)
    {
        for (int i = 0; i < data.Count; i++)
        {
            SkillInfo info = new SkillInfo();
            info.restInfo(data[i]);
            // Dictionary.Add throws on a repeated key, so every jinengID in the data must be
            // unique, and restInfo must not run twice on the same instance.
            dic.Add(int.Parse(data[i]["jinengID"].ToString()), info);
        }
    }

    //根据技能Id获取相对应的jinengID信息
    public SkillInfo getSkillInfoForID(int jinengID)
    {
        SkillInfo info;
        // An unknown id returns null, so callers must check the result.
        if (dic.TryGetValue(jinengID, out info))
        {
            info = dic[jinengID];
            return info;
        }

        return null;
    }
}
