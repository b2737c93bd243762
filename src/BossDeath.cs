/*
 * Plays a staged boss death: Start enables the ExplodeEffect on explode[3], and Update enables
 * further effects at 0.3, 0.6 and 0.9 seconds. The clock advances only while Time.timeScale is
 * exactly 1. The explode array needs at least eight entries.
 */
using UnityEngine;

public class BossDeath : MonoBehaviour
{
    public GameObject[] explode;
    private float count;
    void Start()
    {
        explode[3].GetComponent<ExplodeEffect>().enabled = true;

    }
    private void Update()
    {
        if (Time.timeScale == 1)
        {
            count += Time.deltaTime;
            // Each window is one frame wide. For example, with 0.02 s frames a count of 0.31
            // fires, and the next frame's 0.33 is already past 0.32.
            if (count >= 0.3f && count <= 0.3f + Time.deltaTime)
            {
                explode[0].GetComponent<ExplodeEffect>().enabled = true;
                explode[5].GetComponent<ExplodeEffect>().enabled = true;
            }
            else if (count >= 0.6f && count <= 0.6f+Time.deltaTime)
            {
                explode[1].GetComponent<ExplodeEffect>().enabled = true;
                explode[6].GetComponent<ExplodeEffect>().enabled = true;
            }
            else if (count >= 0.9f && count <= 0.9f + Time.deltaTime)
            {
                explode[2].GetComponent<ExplodeEffect>().enabled = true;
                explode[4].GetComponent<ExplodeEffect>().enabled = true;
                explode[7].GetComponent<ExplodeEffect>().enabled = true;
            }
            else if (explode[7].gameObject == null)
            {               
                // The boss object destroys itself only after the bursts, once explode[7] reads as
                // null.
                Destroy(gameObject);
            }
        }
      
    }
}
