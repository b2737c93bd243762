/*
 * Spawns bullets for the player or for an enemy, chosen by the tag of the host object. Start reads
 * the configured skill to get the cooldown (fireRote) and the pattern ID (dandaoID). Update
 * advances fireRoteTimer and tracks the player's position. It then fires the player's shot or
 * sends an enemy to a pattern method chosen by dandaoID. Every pattern ends in ObjectManage, which
 * reuses an inactive pooled instance or loads a new one from Resources, and UpgradeDanDao swaps
 * the player's dandaoID for eight seconds.
 */
using System.Collections.Generic;
using UnityEngine;

public class BulletsFire : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it refers to whichever BulletsFire started last, player or enemy.
    /// </summary>
    public static BulletsFire _instance;
    private Sprite sprite;

    private GameObject go;
    private Transform shotSpawn;

    private GameObject dandoh;

    public int jinengKey1;

    public int jinengKey2;
    private bool isNum;
 
    public float fireRote = 0.25f;

    /// <summary>
    /// Seconds since the last shot. It grows only while Time.timeScale is exactly 1 and is zeroed
    /// by whichever pattern completes a volley.
    /// </summary>
    public float fireRoteTimer;

    private GameObject player;

    private Vector3 playerPos;

    public int count = 1;
    private int spiralCount;
    private int arcCount;
    private int linearCount;

    public int num = 1;
    private Vector3 a;
    private Vector3 b;

    public int dandaoID;
    private int playerDandaoID;
    /// <summary>
    /// isUpgrade is true while an upgrade's eight-second timer runs. isUpGrade, further down, is
    /// true while a new upgrade may still change dandaoID; playerDandaoID above holds the base
    /// value to restore.
    /// </summary>
    private bool isUpgrade;
    private float freeRote = 0.2f;
    private float timer;
    private int zidan;
    private int bulletMonXingID;
    private int laserCount = 1;
    private bool isFree = true;
    private Quaternion q1;
    private string path;
    private float upgradeTime = 10f;
    private bool isUpGrade = true;
    private Vector3[] BulletPos;
    private bool isPos = true;
    /// <summary>
    /// Every instance this component has spawned; ObjectManage matches entries by name and active
    /// state.
    /// </summary>
    public List<GameObject> bullet = new List<GameObject>();

    void Awake()
    {
        // The muzzle is the first child, so the object must have at least one child by Awake.
        shotSpawn = transform.GetChild(0).GetComponent<Transform>();
    }

    void Start()
    {
     


        if (tag == "Player")
        {
            jinengKey1 = PlayerContorller._instance.jinengID;
            SkillInfo skill1 = GameConfigure.skillData.getSkillInfoForID(jinengKey1);
            fireRote = skill1.cd;
            dandaoID = skill1.dandaoID;
            playerDandaoID = skill1.dandaoID;
        }
        else if (tag == "Enemy")
        {

            jinengKey2 = GetComponent<EnemyContorller>().jinengID1;
            // With a jinengID1 of 0 no skill is read, so fireRote and dandaoID keep their
            // serialized values.
            if (jinengKey2 != 0)
            {
                SkillInfo skill2 = GameConfigure.skillData.getSkillInfoForID(jinengKey2);
                fireRote = skill2.cd;
                dandaoID = skill2.dandaoID;
                zidan = skill2.zidan1;
                BulletInfo bulletInfo = GameConfigure.bulletData.getBulltInfoForID(zidan);
                bulletMonXingID = bulletInfo.moxingID;
            }
        }
        _instance = this;
        if (GameObject.FindGameObjectWithTag("Player") != null)
        {
            playerPos = GameObject.FindGameObjectWithTag("Player").transform.position;
        }
        // q1 turns shots by -90 degrees for the player and +90 for enemies, and every shot's
        // rotation is built on it.
        if(tag=="Player")
        {
            q1 = Quaternion.Euler(0f, 0f, -90f);
            path = "PlayerBullet";
        }
        else
        {
            q1 = Quaternion.Euler(0f, 0f, 90f);
            path = "EnemyBullet";

        }

    }
    private void Update()
    {
        if (Time.timeScale == 1)
        {
            fireRoteTimer += Time.deltaTime;
        }

        // Without a player object the target falls back to (-15, 0, 0), so the aiming patterns
        // still have a position.
        if (GameObject.FindGameObjectWithTag("Player") != null)
        {
            playerPos = GameObject.FindGameObjectWithTag("Player").transform.position;
            b = shotSpawn.position;
            a = playerPos;
        }
        else if (GameObject.FindGameObjectWithTag("Player") == null)
        {
            playerPos = new Vector3(-15f, 0f, 0f);
            b = shotSpawn.position;
            a = playerPos;
        }

        if (tag == "Enemy")
        {         
            switch (dandaoID)
            {              
                case 2001:
                    Fire06();
                    break;
                case 2002:
                    Fire03();
                    break;
                case 2003:
                    Fire02();
                    break;
                case 3005:
                    Fire05();
                    break;
                case 3008:
                    SkillFree08();
                    break;
                case 3018:
                    SkillFree18();
                    break;
                case 3011:
                    SkillFree11();
                    break;
                case 3037:
                    Fire08();
                    break;

                // These IDs fall through to the same single-shot Fire07.
                case 3002:
                case 3003:
                case 3004:
                case 3015:
                case 3016:
          
                case 3028:
                    Fire07();
                    break;
                // An unlisted dandaoID zeroes the timer every frame, so that enemy never fires.
                default:
                    fireRoteTimer = 0f;
                    break;
            }
        }
      


        // Eight seconds after UpgradeDanDao, dandaoID returns to the skill's base value and a new
        // upgrade is allowed again.
        if (isUpgrade)
        {
            timer += Time.deltaTime;
            if (timer >= 8.0f)
            {
                dandaoID = playerDandaoID;
                isUpgrade = false;
                isUpGrade = true;
                timer = 0f;
            }
        }
        // Fires on the frame where the timer has just reached the cooldown, meaning the overshoot
        // lies between 0 and this frame's deltaTime. For example, with fireRote 0.25 and 0.02 s
        // frames, a timer of 0.26 fires and resets.
        if (fireRoteTimer - fireRote <= Time.deltaTime && fireRoteTimer - fireRote >= 0f && tag == "Player")
        {
            ObjectManage(shotSpawn.position, shotSpawn.rotation* q1);
            fireRoteTimer = 0f;
        }
    }

    private GameObject Fire()
    {
        return Instantiate(Resources.Load("PlayerBullet/" + dandaoID), shotSpawn.position, shotSpawn.rotation * q1) as GameObject;
    }
    /// <summary>
    /// Five volleys of two mirrored shots, 0.2 s apart, at y offsets ±0.2, ±0.4, ±0.6, ±0.4 and
    /// ±0.2. Only the last window resets the timer, which lets the timer climb through the later
    /// windows. With fireRote 1, pairs fire at timer values 1.0, 1.2, 1.4, 1.6 and 1.8.
    /// </summary>
    private void Fire02()
    {
        if (fireRoteTimer - fireRote <= Time.deltaTime && fireRoteTimer - fireRote >= 0f)
        {
            ObjectManage(shotSpawn.position + new Vector3(0, 0.2f, 0), shotSpawn.rotation * q1);
            ObjectManage(shotSpawn.position + new Vector3(0, -0.2f, 0), shotSpawn.rotation * q1);
        }
        else if (fireRoteTimer - fireRote <= Time.deltaTime + 0.2f && fireRoteTimer - fireRote >= 0.2f)
        {
            ObjectManage(shotSpawn.position + new Vector3(0, 0.4f, 0), shotSpawn.rotation * q1);
            ObjectManage(shotSpawn.position + new Vector3(0, -0.4f, 0), shotSpawn.rotation * q1);
        }
        else if (fireRoteTimer - fireRote <= Time.deltaTime + 0.4f && fireRoteTimer - fireRote >= 0.4f)
        {
            ObjectManage(shotSpawn.position + new Vector3(0, 0.6f, 0), shotSpawn.rotation * q1);
            ObjectManage(shotSpawn.position + new Vector3(0, -0.6f, 0), shotSpawn.rotation * q1);
        }
        else if (fireRoteTimer - fireRote <= Time.deltaTime + 0.6f && fireRoteTimer - fireRote >= 0.6f)
        {
            ObjectManage(shotSpawn.position + new Vector3(0, 0.4f, 0), shotSpawn.rotation * q1);
            ObjectManage(shotSpawn.position + new Vector3(0, -0.4f, 0), shotSpawn.rotation * q1);
        }
        else if (fireRoteTimer - fireRote <= Time.deltaTime + 0.8f && fireRoteTimer - fireRote >= 0.8f)
        {
            ObjectManage(shotSpawn.position + new Vector3(0, 0.2f, 0), shotSpawn.rotation * q1);
            ObjectManage(shotSpawn.position + new Vector3(0, -0.2f, 0), shotSpawn.rotation * q1);
            fireRoteTimer = 0.0f;
        }

    }

    /// <summary>
    /// Two volleys 0.2 s apart. The first is a three-way fan whose outer shots tilt ±30 degrees;
    /// the second is three parallel shots spread ±0.6 on y, after which the timer resets.
    /// </summary>
    private void Fire03()
    {
        if (fireRoteTimer - fireRote <= Time.deltaTime && fireRoteTimer - fireRote >= 0f)
        {
            ObjectManage(shotSpawn.position + new Vector3(0, 0.2f, 0), shotSpawn.rotation * q1 * Quaternion.Euler(0f, 0f, 30));
            ObjectManage(shotSpawn.position, shotSpawn.rotation * q1);
            ObjectManage(shotSpawn.position + new Vector3(0, -0.2f, 0), shotSpawn.rotation * q1 * Quaternion.Euler(0f, 0f, -30));
        }
        else if (fireRoteTimer - fireRote <= Time.deltaTime + 0.2f && fireRoteTimer - fireRote >= 0.2f)
        {
            ObjectManage(shotSpawn.position + new Vector3(0f, 0.6f, 0f), shotSpawn.rotation * q1);
            ObjectManage(shotSpawn.position, shotSpawn.rotation * q1);
            ObjectManage(shotSpawn.position + new Vector3(0, -0.6f, 0), shotSpawn.rotation * q1);
            fireRoteTimer = 0;
        }

    }

    private void Fire05()
    {
        if (fireRoteTimer - fireRote <= Time.deltaTime && fireRoteTimer - fireRote >= 0f)
        {
            Debug.Log(11111);
            // Vector3.Angle returns only an unsigned angle, so the sign comes from whether the
            // player is above or below. The rotation is q1 plus that angle, not relative to the
            // muzzle's own rotation.
            Vector3 dir0 = shotSpawn.position - playerPos;
            Vector3 dir1 = shotSpawn.right;
            float angle = Vector3.Angle(dir0, dir1);
            // Example: the muzzle is at (0,0) with right axis (1,0,0) and the player at (-3,3).
            // dir0 is (3,-3) and the angle is 45. The player is above and to the left, so the
            // rotation is q1 * Euler(0,0,-45), a z angle of 90 - 45 = 45.
            if (playerPos.y > shotSpawn.position.y)
            {
                if (playerPos.x < shotSpawn.position.x)
                {
                    ObjectManage(shotSpawn.position, q1 * Quaternion.Euler(0f, 0f, -angle));
                    fireRoteTimer = 0f;
                    return;
                }
            }
            else if (playerPos.y < shotSpawn.position.y)
            {
                if (playerPos.x < shotSpawn.position.x)
                {
                    ObjectManage(shotSpawn.position, q1 * Quaternion.Euler(0f, 0f, angle));
                    fireRoteTimer = 0f;
                    return;
                }
            }
            // A player to the right of the muzzle, or exactly level with it, gets a plain q1 shot.
            ObjectManage(shotSpawn.position, q1);
            fireRoteTimer = 0;

        }
    }

    /// <summary>
    /// One shot along the muzzle per cooldown. Fire07 and Fire08 follow the same logic.
    /// </summary>
    private void Fire06()
    {
        if (fireRoteTimer - fireRote <= Time.deltaTime && fireRoteTimer - fireRote >= 0f)
        {
            ObjectManage(shotSpawn.position, shotSpawn.rotation * q1);
            fireRoteTimer = 0f;
        }
    }


    /// <summary>
    /// Three shots 0.3 s apart, each turned by the unsigned angle to the player, recomputed every
    /// frame. The ifs are independent, and the last one resets the timer.
    /// </summary>
    private void SkillFree08()
    {
        Vector3 dir0 = shotSpawn.position - playerPos;
        Vector3 dir1 = shotSpawn.right;
        float angle = Vector3.Angle(dir0, dir1);
        if (fireRoteTimer - fireRote <= Time.deltaTime && fireRoteTimer - fireRote >= 0f)
        {
            ObjectManage(shotSpawn.position, q1 * Quaternion.Euler(0f, 0f, angle));
        }
        if (fireRoteTimer - fireRote <= Time.deltaTime + 0.3f && fireRoteTimer - fireRote >= 0.3)
        {
            ObjectManage(shotSpawn.position, q1 * Quaternion.Euler(0f, 0f, angle));
        }
        if (fireRoteTimer - fireRote <= Time.deltaTime + 0.6f && fireRoteTimer - fireRote >= 0.6f)
        {
            ObjectManage(shotSpawn.position, q1 * Quaternion.Euler(0f, 0f, angle));
            fireRoteTimer = 0.0f;
        }
    }
    private void Fire07()
    {

        if (fireRoteTimer - fireRote <= Time.deltaTime && fireRoteTimer - fireRote >= 0f)
        {
            ObjectManage(shotSpawn.position, shotSpawn.rotation * q1);
            fireRoteTimer = 0f;
        }

    }

    private void Fire08()
    {
        if (fireRoteTimer - fireRote <= Time.deltaTime && fireRoteTimer - fireRote >= 0f)
        {
            ObjectManage(shotSpawn.position, shotSpawn.rotation * q1);
            fireRoteTimer = 0f;
        }
    }


    /// <summary>
    /// Fires a burst of seven shots on seven consecutive frames once the timer passes the cooldown;
    /// there is no upper window. Each shot turns 10 degrees further, from 10 to 70, or from 50 to
    /// 110 when the player is exactly level. The seventh shot resets arcCount and the timer.
    /// </summary>
    private void SkillFree11()
    {

        if (fireRoteTimer - fireRote >= 0)
        {
            if (playerPos.y > transform.position.y)
            {
                ObjectManage(shotSpawn.position, shotSpawn.rotation * q1 * Quaternion.Euler(0, 0, 10 * (arcCount + 1)));
                arcCount++;

                if (arcCount >= 7)
                {
                    arcCount = 0;
                    fireRoteTimer = 0;
                }
            }
            else if (playerPos.y < transform.position.y)
            {
                ObjectManage(shotSpawn.position, shotSpawn.rotation * q1 * Quaternion.Euler(0, 0, 10 * (arcCount + 1)));
                arcCount++;

                if (arcCount >= 7)
                {
                    arcCount = 0;
                    fireRoteTimer = 0;
                }
            }
            else
            {
                ObjectManage(shotSpawn.position, shotSpawn.rotation * q1 * Quaternion.Euler(0, 0, 40) * Quaternion.Euler(0, 0, 10 * (arcCount + 1)));
                arcCount++;

                if (arcCount >= 7)
                {
                    arcCount = 0;
                    fireRoteTimer = 0;
                }
            }
        }
   
    }
    /// <summary>
    /// Two shots from 0.5 above and 0.5 below the muzzle, each with its own unsigned angle and a
    /// sign chosen by the player's side. Example: muzzle at (0,0) and player level at (-4,0). Both
    /// angles are about 7.1 degrees (atan of 0.5/4), so the upper shot gets -7.1 and the lower one
    /// +7.1.
    /// </summary>
    private void SkillFree18()
    {
        if (fireRoteTimer - fireRote <= Time.deltaTime && fireRoteTimer - fireRote >= 0f)
        {
            Vector3 dir0 = shotSpawn.position + new Vector3(0, 0.5f, 0) - playerPos;
            Vector3 dir1 = shotSpawn.right;
            float angle1 = Vector3.Angle(dir0, dir1);

            Vector3 dir2 = shotSpawn.position + new Vector3(0, -0.5f, 0) - playerPos;
            float angle2 = Vector3.Angle(dir2, dir1);

            if (playerPos.y > shotSpawn.position.y)
            {
                if (playerPos.x < shotSpawn.position.x)
                {
                    ObjectManage(shotSpawn.position + new Vector3(0, 0.5f, 0), q1 * Quaternion.Euler(0f, 0f, -angle1));
                    ObjectManage(shotSpawn.position + new Vector3(0, -0.5f, 0), q1 * Quaternion.Euler(0f, 0f, -angle2));
                    fireRoteTimer = 0;
                    return;
                }
            }
            else if (playerPos.y < shotSpawn.position.y)
            {
                if (playerPos.x < shotSpawn.position.x)
                {
                    ObjectManage(shotSpawn.position + new Vector3(0, 0.5f, 0), q1 * Quaternion.Euler(0f, 0f, angle1));
                    ObjectManage(shotSpawn.position + new Vector3(0, -0.5f, 0), q1 * Quaternion.Euler(0f, 0f, angle2));
                    fireRoteTimer = 0;
                    return;
                }

            }
            else if (playerPos.y == shotSpawn.position.y)
            {
                if (playerPos.x < shotSpawn.position.x)
                {
                    ObjectManage(shotSpawn.position + new Vector3(0, 0.5f, 0), q1 * Quaternion.Euler(0f, 0f, -angle1));
                    ObjectManage(shotSpawn.position + new Vector3(0, -0.5f, 0), q1 * Quaternion.Euler(0f, 0f, angle2));
                    fireRoteTimer = 0;
                    return;
                }
            }
            // A player that is not to the left of the muzzle gets two straight q1 shots.
            ObjectManage(shotSpawn.position + new Vector3(0, 0.5f, 0), q1);
            ObjectManage(shotSpawn.position + new Vector3(0, -0.5f, 0), q1);

            fireRoteTimer = 0;

        }
    }
    /// <summary>
    /// Only the player upgrades. The first allowed call adds 3 to dandaoID when its value mod 1000
    /// is 10 or less, so 1001 becomes 1004. Otherwise it sets 1013, 2013 or 3013 by playerNum.
    /// Later calls, until Update restores the base value, only restart the eight-second timer.
    /// </summary>
    public void UpgradeDanDao()
    {

        if (tag == "Player")
        {
            if (isUpGrade)
            {
                if (dandaoID % 1000 <= 10)
                {
                    dandaoID += 3;
                    timer = 0f;
                    isUpgrade = true;
                }
                else if (dandaoID % 1000 > 10)
                {
                    // A playerNum outside 1 to 3 leaves dandaoID unchanged but still starts the
                    // timer.
                    switch (PlayerContorller._instance.playerNum)
                    {
                        case 1:
                            dandaoID = 1013;
                            break;
                        case 2:
                            dandaoID = 2013;
                            break;
                        case 3:
                            dandaoID = 3013;
                            break;
                    }
                    timer = 0f;
                    isUpgrade = true;
                }
                isUpGrade = false;
            }
            else if (!isUpGrade)
            {
                timer = 0f;
                isUpgrade = true;
            }
        }
    }

    /// <summary>
    /// Reuses the first pooled instance that is inactive and named dandaoID plus the "(Clone)"
    /// suffix Instantiate adds. Instances with other dandaoIDs, such as those made before an
    /// upgrade, stay in the list unmatched. Each call reuses or creates exactly one instance.
    /// </summary>
    public void ObjectManage(Vector3 pos, Quaternion rotation)
    {
        for (int i = 0; i < bullet.Count; i++)
        {

            if (bullet[i] != null && bullet[i].name == dandaoID + "(Clone)" && bullet[i].activeSelf == false)
            {
                // Each child goes back to the local position DandohMove.bulletPos stores for its
                // index. The child and its collider and renderer are re-enabled, which
                // SkillBulletMove's hit handler switches off. The root needs DandohMove, and
                // bulletPos needs an entry for every child.
                for (int j = 0; j < bullet[i].gameObject.transform.childCount; j++)
                {
                    bullet[i].gameObject.transform.GetChild(j).gameObject.transform.localPosition = bullet[i].GetComponent<DandohMove>().bulletPos[j];
               
                    bullet[i].gameObject.transform.GetChild(j).gameObject.SetActive(true);
                    bullet[i].gameObject.transform.GetChild(j).gameObject.GetComponent<BoxCollider2D>().enabled = true;
                    bullet[i].gameObject.transform.GetChild(j).gameObject.GetComponent<SpriteRenderer>().enabled = true;
                }
                // Reuse takes the pose a new instance gets: the muzzle pose for the player, pos and
                // rotation for an enemy.
                bullet[i].transform.position = tag == "Player" ? shotSpawn.position : pos;
                bullet[i].transform.rotation = tag == "Player" ? shotSpawn.rotation * q1 : rotation;
                bullet[i].SetActive(true);
                return;
            }
        }

        // With no match, a new instance is loaded from PlayerBullet/ or EnemyBullet/ plus dandaoID
        // and added to the pool. The player's copy uses the muzzle pose and ignores pos and
        // rotation.
        if (tag == "Player")
        {
            GameObject go;
            go = Instantiate(Resources.Load("PlayerBullet/" + dandaoID), shotSpawn.position, shotSpawn.rotation * q1) as GameObject;
            bullet.Add(go);
   

        }
        else
        {
            GameObject go;
            go = Instantiate(Resources.Load("EnemyBullet/" +dandaoID), pos, rotation) as GameObject;

            bullet.Add(go);

        }

    }



}
