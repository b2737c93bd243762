/*
 * Each static method loads one named JSON text asset from Resources and parses it with LitJson
 * into JsonData. It then passes the result to the matching GameConfigure method. The class holds
 * no fields, and every member is static.
 */
using UnityEngine;
using LitJson;

public class LoadJsonInfo
{
    //加载子弹信息
    public static void loadBulletInfo()
    {
        // Resources.Load returns null when no asset has this name, and reading text on the next
        // line would then throw NullReferenceException.
        TextAsset asset = (TextAsset)Resources.Load("zidan", typeof(TextAsset));

        string str = asset.text;
        // JsonMapper.ToObject throws on malformed JSON, before GameConfigure is reached.
        JsonData json = JsonMapper.ToObject(str);

        GameConfigure.restBulletData(json);
    }


    //加载主角信息
    public static void loadPlayerInfo()
    {
        TextAsset asset = (TextAsset)Resources.Load("zhujiao", typeof(TextAsset));

        string str = asset.text;
        JsonData json = JsonMapper.ToObject(str);

        GameConfigure.restPlayerData(json);
    }

    //加载敌人信息
    public static void loadEnemyInfo()
    {
        TextAsset asset = (TextAsset)Resources.Load("diren", typeof(TextAsset));

        string str = asset.text;
        JsonData json = JsonMapper.ToObject(str);

        GameConfigure.restEnemyData(json);
    }
    //加载技能信息
    public static void loadSkillInfo()
    {
        TextAsset asset = (TextAsset)Resources.Load("jineng", typeof(TextAsset));

        string str = asset.text;
        JsonData json = JsonMapper.ToObject(str);

        GameConfigure.restSkillData(json);
    }
    //加载关卡信息
    public static void loadLevelInfo()
    {
        // The same load, parse and hand-off steps repeat for each asset. Only the resource name
        // and the GameConfigure method differ.
        TextAsset asset = (TextAsset)Resources.Load("guanka", typeof(TextAsset));

        string str = asset.text;
        JsonData json = JsonMapper.ToObject(str);

        GameConfigure.restLevelData(json);
    }
    //加载道具掉落信息
    public static void loadDropInfo()
    {
        TextAsset asset = (TextAsset)Resources.Load("diaoluo", typeof(TextAsset));

        string str = asset.text;
        JsonData json = JsonMapper.ToObject(str);

        GameConfigure.restDropData(json);
    }
    //加载关卡对话
    public static void loadTalkInfo()
    {
        TextAsset asset = (TextAsset)Resources.Load("duihua", typeof(TextAsset));

        string str = asset.text;
        JsonData json = JsonMapper.ToObject(str);

        GameConfigure.restTalkData(json);
    }
    //bomb信息
    public static void loadDandohInfo()
    {
        TextAsset asset = (TextAsset)Resources.Load("daodan", typeof(TextAsset));

        string str = asset.text;
        JsonData json = JsonMapper.ToObject(str);

        GameConfigure.restDandohData(json);
    }
}
