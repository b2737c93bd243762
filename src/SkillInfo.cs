/*
 * Holds one skill row read from a JSON object: jinengID, dandaoID, fifteen numbered zidan values,
 * youxianji, a float cd and the daodan text. restInfo reads each key, turns it to text and parses
 * it. Every listed key must therefore be present, and all but daodan must hold numeric text. A
 * missing key or unparsable value throws partway through, leaving the fields already assigned in
 * place.
 */
using UnityEngine;
using LitJson;

//读取技能信息
public class SkillInfo
{

    //技能信息
    public int jinengID;
    public int dandaoID;
    public int zidan1;
    public int zidan2;
    public int zidan3;
    public int zidan4;
    public int zidan5;
    public int zidan6;
    public int zidan7;
    public int zidan8;
    public int zidan9;
    public int zidan10;
    public int zidan11;
    public int zidan12;
    public int zidan13;
    public int zidan14;
    public int zidan15;
    public int youxianji;
    public float cd;
    public string daodan;

    //解析技能数据
    public void restInfo(JsonData data)
    {
        // The id is parsed from text, so a JSON number and a numeric string such as "1001" give
        // the same result.
        this.jinengID = int.Parse(data["jinengID"].ToString());
        this.dandaoID = int.Parse(data["dandaoID"].ToString());
        this.zidan1 = int.Parse(data["zidan1"].ToString());
        this.zidan2 = int.Parse(data["zidan2"].ToString());
        this.zidan3 = int.Parse(data["zidan3"].ToString());
        this.zidan4 = int.Parse(data["zidan4"].ToString());
        this.zidan5 = int.Parse(data["zidan5"].ToString());
        this.zidan6 = int.Parse(data["zidan6"].ToString());
        this.zidan7 = int.Parse(data["zidan7"].ToString());
        this.zidan8 = int.Parse(data["zidan8"].ToString());
        this.zidan9 = int.Parse(data["zidan9"].ToString());
        this.zidan10 = int.Parse(data["zidan10"].ToString());
        this.zidan11 = int.Parse(data["zidan11"].ToString());
        this.zidan12 = int.Parse(data["zidan12"].ToString());
        this.zidan13 = int.Parse(data["zidan13"].ToString());
        this.zidan14 = int.Parse(data["zidan14"].ToString());
        this.zidan15 = int.Parse(data["zidan15"].ToString());
        this.youxianji = int.Parse(data["youxianji"].ToString());
        // float.Parse follows the current culture's decimal separator, so "1.5" depends on the
        // device locale.
        this.cd = float.Parse(data["cd"].ToString());
        // daodan is kept as raw text without parsing.
        this.daodan = data["daodan"].ToString();
    }
}
