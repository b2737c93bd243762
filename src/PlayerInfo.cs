/*
 * Holds one player record, filled by restInfo from a JSON object whose fields are parsed from
 * their string form.
 */
using UnityEngine;

public class PlayerInfo
{
	public int zhujiaoID;
	public int xiayijiID;
	public int moxingID;
	public int jinengID;
	public float hp;
	public float yidongsudu;
	public float wudi;
	public int shengji;
	public float shiqufanwei;
	public int shengMing;
	public int gongJi;
	public int suDu;

	public void restInfo(LitJson.JsonData data)
	{
			// Each key read here must be present and hold a number the matching Parse accepts. hp
			// comes from the uppercase key HP, and the other fields come from keys matching their
			// names.
			zhujiaoID=int.Parse(data["zhujiaoID"].ToString());
			xiayijiID=int.Parse(data["xiayijiID"].ToString());
			moxingID=int.Parse(data["moxingID"].ToString());
			jinengID=int.Parse(data["jinengID"].ToString());
			wudi=float.Parse(data["wudi"].ToString());
			hp=float.Parse(data["HP"].ToString());
			yidongsudu=float.Parse(data["yidongsudu"].ToString());
			shengji=int.Parse(data["shengji"].ToString());
			shiqufanwei=float.Parse(data["shiqufanwei"].ToString());
			shengMing=int.Parse(data["shengMing"].ToString());
			gongJi=int.Parse(data["gongJi"].ToString());
			suDu=int.Parse(data["suDu"].ToString());
	}
}
