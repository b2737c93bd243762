/*
 * Moves this object along y from startPos to endPos and back. It picks the other end as its target
 * only when its position equals one end, so it must start on an end to move at all.
 */
using UnityEngine;

public class HandContorller : MonoBehaviour {


    public GameObject startPos;
    public GameObject endPos;
    private bool isStart;
    private bool isEnd;
	// Use this for initialization
	void Start () {
	
	}
	
    void Update ()
    {
        if (this.transform.position == startPos.transform.position)
        {
            isStart = true;
            isEnd = false;
        }
        if (this.transform.position == endPos.transform.position)
        {
            isEnd = true;
            isStart = false;
        }
        if (isStart)
        {
            // The division cancels out, so each frame moves y by 0.03 units whatever the frame
            // time.
            this.transform.position = new Vector3(this.transform.position.x,Mathf.MoveTowards(this.transform.position.y, endPos.transform.position.y, Time.realtimeSinceStartup / Time.realtimeSinceStartup * 0.03f));
        }
        if (isEnd)
        {
            this.transform.position = new Vector3(this.transform.position.x, Mathf.MoveTowards(this.transform.position.y, startPos.transform.position.y, Time.realtimeSinceStartup / Time.realtimeSinceStartup * 0.03f));
        }
    }
}
