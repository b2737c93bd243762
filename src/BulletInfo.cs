/*
 * Fills one bullet record from a JSON object by converting each of six fields to a string and
 * parsing it as a number.
 */
using LitJson;
using UnityEngine;

public class BulletInfo {

    public int zidanID;
    public int moxingID;
    public int shanghai;
    public float sudu;
    public int chuantou;
    public int leixing;

    public void restInfo(JsonData data)
    {
        // Each value must parse as a number, or Parse throws partway through and leaves only the
        // earlier fields set.
        zidanID = int.Parse(data["zidanID"].ToString());
        moxingID = int.Parse(data["moxingID"].ToString());
        shanghai = int.Parse(data["shanghai"].ToString());
        sudu = float.Parse(data["sudu"].ToString());
        chuantou = int.Parse(data["chuantou"].ToString());
        leixing = int.Parse(data["leixing"].ToString());

    }
}
