/*
 * Destroys its object once deleteTime seconds of scaled frame time have passed. With the default
 * of 5, that is the first frame at or past 5 s.
 */
using UnityEngine;

public class BulletController : MonoBehaviour
{
    public float deleteTime = 5.0f; //销毁时间
    private float count;

    void Awake()
    {
        if (GameObject.FindGameObjectWithTag("Player") != null && PlayerContorller._instance.isBossDeath)
        {
          
        }
    }
    void Start()
    {

    }

    void Update()
    {
        count += Time.deltaTime;
        if (count >= deleteTime)
        {
            Destroy(gameObject);
        }
    }
}
