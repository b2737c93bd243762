/*
 * Builds a lookup of player records keyed by zhujiaoID from a JSON array, returning null for
 * unknown IDs.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson; 

public class PlayerData
{
	public Dictionary<int, PlayerInfo> dic = new Dictionary<int, PlayerInfo> ();

	public void restInfo (JsonData data)
	{
		for (int i = 0; i < data.Count; i++) {
			PlayerInfo playerInfo=new PlayerInfo();
			playerInfo.restInfo(data[i]);
			// A repeated zhujiaoID makes Dictionary.Add throw, which ends the load.
			dic.Add(int.Parse(data[i]["zhujiaoID"].ToString()),playerInfo);
		}
	}

	public PlayerInfo getPlayerInfoForID (int zhujiaoID)
	{
		PlayerInfo playerInfo;
		if (dic.TryGetValue (zhujiaoID, out playerInfo)) {
			playerInfo = dic [zhujiaoID];
			return playerInfo;
		}	
		return null;
	}
}
