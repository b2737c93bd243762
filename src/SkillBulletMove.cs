/*
 * Drives one enemy or boss bullet that sits under a spawned pattern object. Start works out the
 * skill that fired it, reads speed, damage and sprite from that skill's zidan1 BulletInfo, and
 * adds a trigger collider. Update pushes the bullet along its up axis and hides or destroys it on
 * global game flags. It also runs timed laser spawns under some pattern IDs. Touching the player
 * hides the bullet and calls DamageHp.
 */
using UnityEngine;

public class SkillBulletMove : MonoBehaviour
{
    public float speed = 20f;
    public int damage = 10;

    private Rigidbody2D rig;
    private Transform tran;
    public int zidan1;
    public int count;
    public int num;
    private int poor;
    public int key1;

    public int key2;

    public int key3;
    private float timer;
    public float deleteTimer;
    private int moxing;
    private SpriteRenderer spriteRenderer;
    void Awake()
    {
        rig = GetComponent<Rigidbody2D>();
        tran = GetComponent<Transform>();
        spriteRenderer = GetComponent<SpriteRenderer>();
    }
    void Start()
    {
        if (GameObject.FindGameObjectWithTag("Boss") != null)
        {
            if (tag != "EnemyExplodeBullet")
            {
                // Pattern roots are named like "3001(Clone)", so splitting on '(' leaves "3001".
                // That is compared with the boss's dandao1 to dandao5 in order, then with
                // EnemyContorller's daodaoID. The first match wins; with no match, key1 keeps its
                // serialized value.
                string[] DandaoID = transform.parent.name.Split('(');
                if (DandaoID[0] == BossSkill._instance.dandao1.ToString())
                {
                    key1 = BossSkill._instance.jineng1;
                }
                else if (DandaoID[0] == BossSkill._instance.dandao2.ToString())
                {
                    key1 = BossSkill._instance.jineng2;
                }
                else if (DandaoID[0] == BossSkill._instance.dandao3.ToString())
                {
                    key1 = BossSkill._instance.jineng3;
                }
                else if (DandaoID[0] == BossSkill._instance.dandao4.ToString())
                {
                    key1 = BossSkill._instance.jineng4;
                }
                else if (DandaoID[0] == BossSkill._instance.dandao5.ToString())
                {
                    key1 = BossSkill._instance.jineng5;
                }
                else if (DandaoID[0] == EnemyContorller._instance.daodaoID.ToString())
                {
                    key1 = EnemyContorller._instance.jinengID1;
                }
                SkillInfo skillInfo = GameConfigure.skillData.getSkillInfoForID(key1);
                zidan1 = skillInfo.zidan1;
                BulletInfo info = GameConfigure.bulletData.getBulltInfoForID(zidan1);
                // The bullet is renamed to its zidan1, while the parent keeps its pattern name.
                name = zidan1.ToString();
                speed = info.sudu;
                damage = info.shanghai;
                moxing = info.moxingID;
                // A moxingID of 0 keeps the prefab's sprite.
                if(info.moxingID!=0)
                {
                    spriteRenderer.sprite = Resources.Load("EnemyBulletMoXing/" + moxing,typeof(Sprite))as Sprite;
                }

            }
            else
            {
                // Explode bullets skip the parent name and take the skill from the first boss slot
                // whose dandao equals 3001. With no such slot, key3 keeps its serialized value.
                if (BossSkill._instance.dandao1 == 3001)
                {
                    key3 = BossSkill._instance.jineng1;
                }
                else if (BossSkill._instance.dandao2 == 3001)
                {
                    key3 = BossSkill._instance.jineng2;
                }
                else if (BossSkill._instance.dandao3 == 3001)
                {
                    key3 = BossSkill._instance.jineng3;
                }
                else if (BossSkill._instance.dandao4 == 3001)
                {
                    key3 = BossSkill._instance.jineng4;
                }
                else if (BossSkill._instance.dandao5 == 3001)
                {
                    key3 = BossSkill._instance.jineng5;
                }
                SkillInfo skillInfo = GameConfigure.skillData.getSkillInfoForID(key3);
                zidan1 = skillInfo.zidan1;
                BulletInfo info = GameConfigure.bulletData.getBulltInfoForID(zidan1);
                name = zidan1.ToString();
                speed = info.sudu;
                damage = info.shanghai;
                moxing = info.moxingID;
                if (info.moxingID != 0)
                {
                    spriteRenderer.sprite = Resources.Load("EnemyBulletMoXing/" + moxing, typeof(Sprite)) as Sprite;
                }
            }
        }
        else
        {
            // With no Boss-tagged object present, the skill is EnemyContorller._instance's
            // jinengID1.
            int key = EnemyContorller._instance.jinengID1;
            SkillInfo skillInfo = GameConfigure.skillData.getSkillInfoForID(key);
            zidan1 = skillInfo.zidan1;
            BulletInfo info = GameConfigure.bulletData.getBulltInfoForID(zidan1);
            name = zidan1.ToString();
            speed = info.sudu;
            damage = info.shanghai;
            moxing = info.moxingID;
            Debug.Log(moxing);
            // In this branch, only model IDs that are nonzero and below 300117 load a sprite.
            if (info.moxingID != 0&& moxing < 300117)
            {
                spriteRenderer.sprite = Resources.Load("EnemyBulletMoXing/" + moxing, typeof(Sprite)) as Sprite;
            }
        }

        // Start runs once per component, so pooled reactivation does not add a second collider.
        // This is the collider ObjectManage re-enables.
        gameObject.AddComponent<BoxCollider2D>().isTrigger=true;
    }

    void Update()
    {


        // Velocity is rewritten every frame along the current up axis, so rotating the bullet
        // steers it.
        rig.velocity = tran.up * speed;


        // Any Trick-tagged object in the scene deactivates each active bullet on its next frame.
        if (GameObject.FindGameObjectWithTag("Trick") != null)
        {
            gameObject.SetActive(false);
        }




        // A false isClmap destroys the bullet. isDisappear only deactivates it, and isDelete below
        // destroys it too.
        if (!GameContorller._instance.isClmap)
            Destroy(this.gameObject);
        if (GameContorller._instance.isDisappear)
        {
            
            gameObject.SetActive(false);
        }
        if (tag != "EnemyExplodeBullet")
        {
            // These parent-name checks need a parent; explode bullets skip them. Under a 3034
            // pattern, after 1 s the bullet spawns BossLaser at x 0 on its own y, deactivates, and
            // resets its timer for reuse.
            if (transform.parent.name == 3034.ToString() + 
                "(Clone)")
            {
                timer += Time.deltaTime;

                if (timer >= 1.0f)
                {

                    Instantiate(Resources.Load("BossSkill/BossLaser"), new Vector3(0f, transform.position.y, 0f), Quaternion.identity);

                    gameObject.SetActive(false);
                    timer = 0f;
                }
            }
            // Under 3035 or 10000 patterns, the bullet also moves left at speed units per second
            // on top of its velocity. When deleteTimer seconds pass, it leaves a TaperLaser where
            // it is and deactivates.
            if (transform.parent.name == 3035.ToString() + "(Clone)" || transform.parent.name == 10000.ToString() + "(Clone)")
            {
                timer += Time.deltaTime;
                if (timer >= deleteTimer)
                {
                    Instantiate(Resources.Load("BossSkill/TaperLaser"), transform.position, Quaternion.identity);
                    gameObject.SetActive(false);
                    timer = 0f;
                }
                else
                {
                    transform.Translate(Vector3.left * speed * Time.deltaTime);
                }
            }
        }
        // Destroy takes effect at the end of the frame, so the checks above still ran this frame.
        if (GameContorller._instance.isDelete)
        {
            Destroy(gameObject);
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        // The bullet is hidden, loses its collider and is deactivated before the damage read in
        // Start is applied to the player.
        if (other.tag == "Player")
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            gameObject.SetActive(false);
            PlayerContorller._instance.DamageHp(damage);
        }
    }

}
