/*
 * Holds every BulletInfo from a JSON array, keyed by each row's zidanID, and looks records up by
 * that ID.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class BulletData {

    public Dictionary<int, BulletInfo> dic = new Dictionary<int, BulletInfo>();

    public void restInfo(JsonData data)
    {
        for (int i = 0; i < data.Count; i++)
        {
            BulletInfo info = new BulletInfo();

            info.restInfo(data[i]);

            // Dictionary.Add throws on a repeated zidanID, so the IDs in the data must be unique.
            dic.Add(int.Parse(data[i]["zidanID"].ToString()), info);
        }
    }

    public BulletInfo getBulltInfoForID(int zidanID)
    {
        BulletInfo info;

        if (dic.TryGetValue(zidanID,out info))
        {
            info = dic[zidanID];

            return info;
        }

        // An unknown ID returns null rather than throwing.
        return null;
    }
}
