/*
 * Steers this object toward a target. In Start it picks a random Enemy-tagged object, or destroys
 * itself when there is none, and any Boss-tagged object replaces that pick. Each Update turns the
 * object to face the target and moves it closer. Once the target is destroyed, Unity's null check
 * on go succeeds and the object stops updating its motion.
 */
using UnityEngine;

public class TrackMove : MonoBehaviour
{

    GameObject[] Enemy;
    GameObject go;
    GameObject boss;
    int index;


    void Start()
    {
        if (GameObject.FindGameObjectsWithTag ("Enemy").Length > 0)
        {
            Enemy = GameObject.FindGameObjectsWithTag("Enemy");
            // Random.Range with integer bounds excludes the upper bound, so index falls between 0
            // and Length-1.
            index = Random.Range(0, Enemy.Length);
            go = Enemy[index];
        } 
        else
        {
            Destroy(gameObject);
        }
        if (GameObject.FindGameObjectWithTag("Boss") != null)
        {
            go = GameObject.FindGameObjectWithTag("Boss");
        }
        
    }
    void Update()
    {
        if (go != null)
        {
            //获取初始点（bullet子弹位置）以及目标点所在的向量(目标位置减初始位置)
            var fromPos = transform.position;
            //敌人的位置
            var toPos = go.transform.position;
            //子弹指向敌人的角度
            Vector3 euler = new Vector3(0, 0, Mathf.Atan2(toPos.y - fromPos.y, toPos.x - fromPos.x) * Mathf.Rad2Deg);

            //弹头的角度偏移量
            Quaternion q1 = Quaternion.Euler(euler);

            // Atan2 measures the angle from the +x axis, and the extra -90 degrees turns local up
            // toward the target. For a target directly to the right, the angle is 0, the rotation
            // is -90, and up points along +x.
            Quaternion q2 = Quaternion.Euler(0.0f, 0.0f, -90);
            transform.rotation = q1 * q2;
            Debug.Log(transform.rotation);

            // Each axis moves independently by up to 3 units per second, so diagonal travel can
            // reach about 4.24 units per second.
            transform.position = new Vector2(Mathf.MoveTowards(transform.position.x, go.transform.position.x, Time.deltaTime * 3f), Mathf.MoveTowards(transform.position.y, go.transform.position.y, Time.deltaTime * 3));
        }
        else
        {
        }
        

       
       
    }
}
