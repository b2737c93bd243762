/*
 * Holds one static instance of each data table, created when the class is first used and shared by
 * all callers; EnemyMove, for instance, reads enemyData and playerData directly. Each rest method
 * hands a parsed JsonData to the matching table's restInfo, so the tables are filled through these
 * methods.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// 游戏数据读取管理类
/// </summary>
public class GameConfigure
{
    public static BulletData bulletData = new BulletData();
    public static PlayerData playerData = new PlayerData();
    public static EnemyData enemyData = new EnemyData();
    public static SkillData skillData = new SkillData();
	public static LevelData levelData = new LevelData();
    public static DropData dropData = new DropData();
    public static TalkData talkData = new TalkData();
    public static DandohData dandohData = new DandohData();
    public static void restBulletData(JsonData data)
    {
        bulletData.restInfo(data);
    }
    
    public static void restPlayerData(JsonData data)
    {
        playerData.restInfo(data);
    }
    public static void restEnemyData(JsonData data)
    {
        enemyData.restInfo(data);
    }
    public static void restSkillData(JsonData data)
    {
        skillData.restInfo(data);
    }
    public static void restLevelData(JsonData data)
    {
        levelData.restInfo(data);
    }
    public static void restDropData(JsonData data)
    {
        dropData.restInfo(data);
    }
    public static void restTalkData(JsonData data)
    {
        talkData.restInfo(data);
    }
    public static void restDandohData(JsonData data)
    {
        dandohData.restInfo(data);
    }

        

}
