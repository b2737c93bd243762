/*
 * Seeds default player progress on first launch and loads the game's JSON tables once per run.
 * Awake writes starting values as strings, including gold and bomb as "0", which IGamePay later
 * reads with int.Parse. Start calls ReadJson only while the static isReadJson flag is false, so
 * entering a scene with this component again does not load the data twice.
 */
using UnityEngine;
using LitJson;
using System.Text;

public class ReadJsonFile : MonoBehaviour
{

    public string info;
    
    static bool isReadJson = false;

    void Awake()
    {
        // A key that was never written reads back as empty, which marks a first launch.
        if (PlayerPrefs.GetString("firstlogin") == string.Empty)
        {
            PlayerPrefs.SetString("plane1", "100101");
            PlayerPrefs.SetString("plane2", "0");
            PlayerPrefs.SetString("plane3", "0");
            PlayerPrefs.SetString("fightplane", "100101");
            PlayerPrefs.SetString("gold", "0");
            PlayerPrefs.SetString("bomb", "0");
            PlayerPrefs.SetString("level", "0");
            PlayerPrefs.SetString("name", string.Empty);
            PlayerPrefs.SetString("passcount", "0");
            // firstlogin is set last, after all the defaults, so later launches skip this block.
            PlayerPrefs.SetString("firstlogin", "1");

            PlayerPrefs.Save();
        }
    }

    void Start()
    {
        if (!isReadJson)
        {
            ReadJson();
            isReadJson = true;
        }
    }

    void Update()
    {

    }

    //解析json文档信息
    public void ReadJson()
    { 
        LoadJsonInfo.loadSkillInfo();//加载技能信息
        LoadJsonInfo.loadBulletInfo();//加载子弹信息
        LoadJsonInfo.loadEnemyInfo();//加载敌机信息
        LoadJsonInfo.loadLevelInfo();//加载关卡信息
        LoadJsonInfo.loadDropInfo();//加载道具信息
        LoadJsonInfo.loadTalkInfo();//加载对话信息
        LoadJsonInfo.loadDandohInfo();
        LoadJsonInfo.loadPlayerInfo();//加载玩家飞机信息
    }

}
