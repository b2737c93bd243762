/*
 * Loads drop tables from JSON into DropInfo records keyed by diaoluoID. Each record lists up to
 * three items, each with a quantity and a chance, which EnemyContorller rolls when an enemy dies.
 */
using UnityEngine;
using LitJson;
using System.Collections.Generic;

public class DropData {

	public Dictionary<int,DropInfo> dic = new Dictionary<int, DropInfo>();
	
	/// <summary>
	/// A repeated diaoluoID makes Dictionary.Add throw, and every listed field must be present and
	/// numeric.
	/// </summary>
	public void restInfo(JsonData data){
		
		for(int i = 0 ;i<data.Count;i++){
			DropInfo info = new DropInfo();
			info.restInfo(data[i]);
			dic.Add(int.Parse(data[i]["diaoluoID"].ToString ()),info);
		}
		
	}

	/// <summary>
	/// Returns null for an unknown id, so EnemyContorller.Start needs every enemy's diaoluoID to be
	/// present here.
	/// </summary>
	public DropInfo getDropInfoForID(int diaoluoID){
		DropInfo item;
		
		if(dic.TryGetValue(diaoluoID,out item)){
			item = dic[diaoluoID];
			return item;
		}
		return null;
	}
	
}
public class DropInfo {
	
	public int diaoluoID;                          //掉落ID
	public int wupinID1;                       //物品
	public int shuliang1;                          //数量
	/// <summary>
	/// EnemyContorller divides this by 100 with integer division and compares it to a roll of 1 to
	/// 100, so 2500 gives a 25% chance and any value below 100 gives no drop. Item 1001 ignores the
	/// chance.
	/// </summary>
	public int gailv1;                            //概率
	public int wupinID2;
	public int shuliang2;
	public int gailv2;
	public int wupinID3;
	public int shuliang3;
	public int gailv3;

	public void restInfo(JsonData data){
		diaoluoID = int.Parse(data["diaoluoID"].ToString());
		wupinID1 = int.Parse (data ["wupinID1"].ToString ());
		shuliang1 = int.Parse (data ["shuliang1"].ToString ());
		gailv1 = int.Parse (data ["gailv1"].ToString ());
		wupinID2 = int.Parse (data ["wupinID2"].ToString ());
		shuliang2 = int.Parse (data ["shuliang2"].ToString ());
		gailv2 = int.Parse (data ["gailv2"].ToString ());
		wupinID3 = int.Parse (data ["wupinID3"].ToString ());
		shuliang3 = int.Parse (data ["shuliang3"].ToString ());
		gailv3 = int.Parse (data ["gailv3"].ToString ());
	}
	
}
