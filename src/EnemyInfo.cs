/*
 * Holds one enemy's configuration as public fields, filled by restInfo from a LitJson object and
 * read elsewhere; EnemyMove, for instance, takes luoji and yidongsudu through
 * GameConfigure.enemyData. Every value is read by key and parsed from its string form, so both
 * JSON numbers and numeric strings load.
 */
using UnityEngine;
using LitJson;

public class EnemyInfo {
    public int direnID;
    public int moxingID;
    public int hp;
	public int zhonglei;
    public float yidongsudu;
    public int luoji;
    public int jinengID1;
    public int jinengID2;
	public int jinengID3;
	public int jinengID4;
	public int jinengID5;
    public int diaoluoID;
    public int score;
    public int pao1;
    public int pao2;
    public int pao3;
    public int pao4;
    public int pao5;

    /// <summary>
    /// Fields are set in order, so a value that fails to parse throws part-way, leaving earlier
    /// fields updated and later ones unchanged; yidongsudu alone is parsed as a float.
    /// </summary>
    public void restInfo(JsonData data) 
	{
        // 敌人ID
        direnID = int.Parse(data["direnID"].ToString());
        // 敌人模型ID
        moxingID = int.Parse(data["moxingID"].ToString());
        // 敌人生命值
        hp = int.Parse(data["HP"].ToString());
		// 敌人种类
		zhonglei = int.Parse(data["zhonglei"].ToString());
        // 敌人移动速度
        yidongsudu = float.Parse(data["yidongsudu"].ToString());
        // 敌人逻辑ID
        luoji = int.Parse(data["luoji"].ToString());
        // 敌人技能ID
        jinengID1 = int.Parse(data["jinengID1"].ToString());
        jinengID2 = int.Parse(data["jinengID2"].ToString());
        jinengID3 = int.Parse(data["jinengID3"].ToString());
        jinengID4 = int.Parse(data["jinengID4"].ToString());
        jinengID5 = int.Parse(data["jinengID5"].ToString());
        // 敌人掉落
        diaoluoID = int.Parse(data["diaoluoID"].ToString());
        score = int.Parse(data["score"].ToString());//击败敌人获得的积分

        pao1=int.Parse(data["pao1"].ToString());
        pao2 = int.Parse(data["pao2"].ToString());
        pao3 = int.Parse(data["pao3"].ToString());
        pao4 = int.Parse(data["pao4"].ToString());
        pao5 = int.Parse(data["pao5"].ToString());
    }
}
