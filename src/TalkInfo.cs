/*
 * Holds one dialogue entry parsed from a JSON object by restInfo.
 */
using UnityEngine;
using LitJson;

//对话信息
public class TalkInfo{

    public int id;
    public int talkType;
    public int chuxianType;
    public string talk;
    public string name;
    public string pic;
    
    //解析通话数据
    public void restInfo(JsonData data)
    {
        this.id = int.Parse(data["id"].ToString());
        // The JSON keys are the lowercase talktype and chuxiantype, unlike the field names; every
        // key read here must be present, or the parse throws.
        this.talkType = int.Parse(data["talktype"].ToString());
        this.chuxianType = int.Parse(data["chuxiantype"].ToString());
        this.talk = data["talk"].ToString();
        this.name = data["name"].ToString();
        this.pic = data["pic"].ToString();
    }

}
