/*
 * Holds level records parsed from JSON, keyed by id. restInfo turns each array element into a
 * LevelInfo and stores it, and getLevelInfoForID looks one up.
 */
using LitJson;
using System.Collections.Generic;

//关卡数据类
public class LevelData 
{
    public Dictionary<int, LevelInfo> dic = new Dictionary<int, LevelInfo>();
    public void restInfo(JsonData data)
    {
        for(int i = 0; i < data.Count; i++)
        {
            LevelInfo info = new LevelInfo();
            info.restInfo(data[i]);
            // Dictionary.Add throws on a repeated id, so the ids in the JSON must be unique.
            dic.Add(int.Parse(data[i]["id"].ToString()), info);
        }
    }

    public LevelInfo getLevelInfoForID(int id)
    {
        LevelInfo info;
        if (dic.TryGetValue(id,out info))
        {
            info = dic[id];
            return info;
        }
        // An unknown id returns null, so callers that read fields from the result would throw.
        return null;
    }
}

/// <summary>
/// 关卡
/// </summary>
public class LevelInfo 
{
	public int id;
	public int exp;
	public int beiJing;
	public string guanKaPeiZhi;
    public int xuhao;
    public string talkID;
    public int alevel;
    public int slevel;
    public int maxlevel;

    /// <summary>
    /// Numeric fields go through int.Parse, which throws when a value is not an integer. The JSON
    /// keys Alevel, Slevel and Maxlevel are capitalized, unlike the fields.
    /// </summary>
    public void restInfo(JsonData data)
    {
        id = int.Parse(data["id"].ToString());
        exp = int.Parse(data["exp"].ToString());
        beiJing = int.Parse(data["beiJing"].ToString());
        guanKaPeiZhi = data["guanKaPeiZhi"].ToString();
        xuhao = int.Parse(data["xuhao"].ToString());
        talkID = data["talkID"].ToString();
        alevel = int.Parse(data["Alevel"].ToString());
        slevel = int.Parse(data["Slevel"].ToString());
        maxlevel = int.Parse(data["Maxlevel"].ToString());
    }
}
