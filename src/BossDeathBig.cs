/*
 * Runs a larger staged explosion by activating GameObjects from the explode array: explode[3] at
 * Start, then groups at 0.1 s and every 0.2 s up to 1.3 s. The host destroys itself once 2 seconds
 * have passed. Its clock is not gated on Time.timeScale. The indices used run from 0 to 19, so the
 * array needs at least 20 entries.
 */
using UnityEngine;

public class BossDeathBig : MonoBehaviour
{

    public GameObject[] explode;
    void Start()
    {
        explode[3].SetActive(true);
    }

    private float count;
    // Update is called once per frame
    void Update()
    {
        count += Time.deltaTime;
        // A check fires on the single frame whose count lies between the mark and the mark plus
        // that frame's deltaTime. Nothing here deactivates a group once it is active.
        if (count >= 0.1f && count <= 0.1f+Time.deltaTime)
        {
            explode[0].SetActive(true);
            explode[5].SetActive(true);
        }
        else if (count >= 0.3f && count <= 0.3f + Time.deltaTime)
        {
            explode[1].SetActive(true);
            explode[6].SetActive(true);
        }
        else if (count >= 0.5f && count <= 0.5f + Time.deltaTime)
        {
            explode[2].SetActive(true);
            explode[4].SetActive(true);
            explode[14].SetActive(true);
        }
        else if (count >= 0.7f && count <= 0.7f + Time.deltaTime)
        {
            explode[15].SetActive(true);
            explode[19].SetActive(true);
            explode[11].SetActive(true);
        }
        else if (count >= 0.9f && count <= 0.9f + Time.deltaTime)
        {
            explode[12].SetActive(true);
            explode[18].SetActive(true);
            explode[10].SetActive(true);
        }
        else if (count >= 1.1f && count <= 1.1f + Time.deltaTime)
        {
            explode[9].SetActive(true);
            explode[17].SetActive(true);
            explode[13].SetActive(true);
        }
        else if (count >= 1.3f && count <= 1.3f+Time.deltaTime)
        {
            explode[7].SetActive(true);
            explode[16].SetActive(true);
            explode[8].SetActive(true);
        }
        else if (count >= 2.0f)
        {      
            // No group starts between 1.3 s and 2.0 s, which leaves the last ones 0.7 s to play
            // before the host is removed.
            Destroy(gameObject);
        }
    }
}
