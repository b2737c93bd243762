/*
 * Holds enemy stat rows from JSON keyed by direnID; a repeated id makes Add throw, and an unknown
 * id returns null.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class EnemyData {

	public Dictionary<int,EnemyInfo> dic = new Dictionary<int, EnemyInfo>();
	
	public void restInfo(JsonData data){
		
		for(int i = 0 ;i<data.Count;i++){
			EnemyInfo info = new EnemyInfo();
			info.restInfo(data[i]);
			dic.Add(int.Parse(data[i]["direnID"].ToString()),info);
		}
		
	}	
	
	public EnemyInfo getEnemyInfoForID(int direnID){
		EnemyInfo item;
		
		if(dic.TryGetValue(direnID,out item)){
			item = dic[direnID];
			return item;
		}
		return null;
	}
	
}
