/*
 * Parses a JSON array of rows into DandohInfo records held in a dictionary keyed by each row's id,
 * and looks them up by that id.
 */
using UnityEngine;
using LitJson;
using System.Collections.Generic;

public class DandohData {

	public Dictionary<int,DandohInfo> dic = new Dictionary<int, DandohInfo>();

	/// <summary>
	/// Dictionary.Add throws on a repeated id, and int.Parse throws on a non-numeric one.
	/// </summary>
	public void restInfo(JsonData data){
		
		for(int i = 0 ;i<data.Count;i++){
			DandohInfo info = new DandohInfo();
			info.restInfo(data[i]);
			dic.Add(int.Parse(data[i]["id"].ToString ()),info);
		}
		
	}
	
	/// <summary>
	/// Returns null for an unknown id, so callers must check the result.
	/// </summary>
	public DandohInfo getDandohInfoForID(int id){
		DandohInfo item;
		
		if(dic.TryGetValue(id,out item)){
			item = dic[id];
			return item;
		}
		return null;
	}
}
public class DandohInfo {
	public int  id;                                  //单个id
	public string zuobiao;                           //弹道还是坐标，引用gameconfigure
	public int fangxiang;                            //0：垂直情况。-1左发射，-2右发射，-3，上行方向，-4，下行方向   1+单个角度发射。
	public string daodanzuobiao;                     //1,2,3，前面的数代表那个激光，后面是坐标									
	
	public void restInfo(JsonData data){
		id = int.Parse(data["id"].ToString());
		zuobiao = data ["zuobiao"].ToString ();
		fangxiang = int.Parse(data["fangxiang"].ToString());
		daodanzuobiao = data ["daodanzuobiao"].ToString ();
		}
}
