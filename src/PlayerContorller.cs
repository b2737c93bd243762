/*
 * Controls the player's plane: Awake reads the chosen plane id and saved bomb count from
 * PlayerPrefs and takes its UI references from PositionInfo._instance, and Start turns that id
 * into stats from GameConfigure.playerData and picks a sprite folder. Each frame, Update reads the
 * direction flags on GameContorller._instance, where false means that direction is active. It
 * moves the plane with transform.Translate, plays sprite-swap animation through AnimPlay, and runs
 * timers for hit blinking, death, bomb cooldown, invincibility and the hp bar, while FixedUpdate
 * clamps the rigidbody to the boundary. Other scripts call DamageHp, BloodReturn, Invincible,
 * OnBombExplode and Release, and reach this script through the static _instance, which is set only
 * at the end of Start.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
/// <summary>
/// 玩家控制脚本
/// </summary>
public class PlayerContorller : MonoBehaviour {

    /// <summary>
    /// 玩家的移动速度
    /// </summary>
    public float speed = 5f;
    /// <summary>
    /// 是否可使用赠送的炸弹
    /// </summary>
    public static bool isBombFree = true;
    /// <summary>
    /// 是否获得炸弹
    /// </summary>
    public static bool isGetBomb = true;
    /// <summary>
    /// 当前飞机的当前血量
    /// </summary>
    public float hp = 500f;
    /// <summary>
    /// 当前飞机的初始血量
    /// </summary>
    public float startHp = 500;  
    /// <summary>
    /// 无敌时间
    /// </summary>
    private int wudiTimer = 1;

    //边界
    public Boundary boundary;

    //发射模式id
    public string xiayijiID;

    //移动
    private Vector2 movement;
    /// <summary>
    /// Used only by FixedUpdate to clamp the physics position to the boundary.
    /// </summary>
    private Rigidbody2D rig;

    //玩家一共要等待的时间
    public float count;
    //是否第一帧
    private bool isStart = true;
    //是否开始运动
    private bool isPos = true;
    //是否执行上下左右运动
    private bool isFight = true;
    //攻击
    public bool isAttack = true;
    //无敌时间
    private float wudi;
    //是否无敌
    private bool isWuDi;
    private float wudiCount;
    /// <summary>
    /// 静态引用脚本
    /// </summary>
    public static PlayerContorller _instance = null;
    /// <summary>
    /// 技能的id
    /// </summary>
    public int jinengID;

    /// <summary>
    /// 玩家死亡时,boss的位置信息
    /// </summary>
    private Transform bossInfo;
    /// <summary>
    /// 玩家hp的显示
    /// </summary>
    private Image hpValue;
    /// <summary>
    /// 玩家飞行的飞机类型id
    /// </summary>
    private string planeID;

    /// <summary>
    /// 子弹发射位置
    /// </summary>
    public Transform shotSpawn;
    /// <summary>
    /// 模型id
    /// </summary>
    public string moxingID;
    /// <summary>
    /// 炸弹的数量
    /// </summary>
    public string bombCount;
    //炸弹显示信息
    private Text bombInfo;
    /// <summary>
    /// 是否可以炸弹释放
    /// </summary>
    public bool isExpend = false;
    /// <summary>
    /// Bomb cooldown clock: it counts up while isExpend is true and clears isExpend after 3
    /// seconds.
    /// </summary>
    private float timer;
    //复活按钮
    private Button resurrectionButton;
    //取消按钮
    private Button cancelButton;
    //购买炸弹选项
    private RectTransform buyBomb;
    //购买按钮
    private Button buyButton;
    //玩家贴图
    private SpriteRenderer sprite;
    //取消按钮
    private Button bombCanaelButton;
    //死亡对话框
    private GameObject diedialog;
    //下个位置
    Vector3 nextPos;

    /// <summary>
    /// boss剩余血量
    /// </summary>
    private float bossHp;

    /// <summary>
    /// Becomes true the first time a Boss-tagged object is found and is never cleared, so the last
    /// read bossHp still counts after the boss object is gone.
    /// </summary>
    private bool isDeath = false;

    /// <summary>
    /// Sprite name prefix chosen by AnimPlay for the current state.
    /// </summary>
    private string pictureName;

    public bool isBossDeath;

    /// <summary>
    /// Counts up while isBlink is true; when it reaches wudi the collider is turned back on.
    /// </summary>
    private float blinkTimer;
    /// <summary>
    /// Resources folder for the plane's sprites, assigned in Start only for the three plane id
    /// ranges.
    /// </summary>
    private string path;
    public bool isInjured = false;
    /// <summary>
    /// Reset by DamageHp; after 0.1 seconds the hurt state ends.
    /// </summary>
    private float injuredTimer;
    /// <summary>
    /// Counts the sinking time after death; the object is destroyed at 1.5 seconds.
    /// </summary>
    private float deathTimer;
    /// <summary>
    /// boss完成待机动画等待时间
    /// </summary>
    private float awaitTimer;
    /// <summary>
    /// 是否无敌
    /// </summary>
    private bool isInvincible = false;
    /// <summary>
    /// Counts up to 5 seconds of invincibility started by Invincible.
    /// </summary>
    private float invincibleTimer;
    /// <summary>
    /// 是否死亡
    /// </summary>
    private bool isGameOver = false;
    /// <summary>
    /// Set to 1, 2 or 3 from the plane id range and used as the hundreds digit of jinengID.
    /// </summary>
    public int playerNum;

    //玩家贴图循环时间
    private float animTimer = 0.35f;
    /// <summary>
    /// 出现闪烁
    /// </summary>
    public bool isBlink = true;
    /// <summary>
    /// 图片播放
    /// </summary>
    private int pictureCount = 1;
    /// <summary>
    /// These four flags are one-shot latches: the first frame of movement in a direction clears one
    /// and resets animTimer so the new sprite shows at once. Releasing that direction sets it back
    /// to true.
    /// </summary>
    public bool isUp = true;
    public bool isDown = true;
    public bool isLeft = true;
    public bool isRight = true;
    /// <summary>
    /// These flags are false while their direction is moving, and each direction's animation plays
    /// only when the other three are true, so holding two directions plays neither direction's
    /// sprite.
    /// </summary>
    private bool isUpAnim = true;
    private bool isDownAnim = true;
    private bool isLeftAnim = true;
    private bool isRightAnim = true;

    #region 根据飞机类型id得到子弹类型
    //飞机对应的字典
    private static Dictionary<string, int> s = null;
    #endregion
	/// <summary>
	/// 得到刚体组件
	/// </summary>
	void Awake () {
        rig = GetComponent<Rigidbody2D>();

        
        //得到飞机id
		planeID = PlayerPrefs.GetString("fightplane");
        bombCount = PlayerPrefs.GetString("bomb");
        // PositionInfo._instance must already exist when this Awake runs, or these reads fail.
        hpValue = PositionInfo._instance.hpValue;
        resurrectionButton = PositionInfo._instance.resurrectionButton;
        cancelButton = PositionInfo._instance.cancelButton;
        buyBomb = PositionInfo._instance.buyBomb;
        buyButton = PositionInfo._instance.buyButton;
        bombCanaelButton = PositionInfo._instance.bombCanaelButton;
        diedialog = PositionInfo._instance.diedialog;
        //得到炸弹信息
        bombInfo = PositionInfo._instance.bombInfo;
        
    }


	void Start () {        
        // Start parses planeID with int.Parse, so a missing or non-numeric "fightplane" save value
        // throws here.
        sprite = GetComponent<SpriteRenderer>();
        //将string类型转化为int数值
        int id = int.Parse(planeID);
        //通过id得到一个飞机的类
        PlayerInfo infoData = GameConfigure.playerData.getPlayerInfoForID(id);
        //飞机对应的发射模式id
        xiayijiID = infoData.xiayijiID.ToString();
        //飞机对应的模型id
        moxingID = infoData.moxingID.ToString();

        //得到飞机血量
        hp = infoData.hp;
        //得到飞机速度
        speed = infoData.yidongsudu;
        //得到飞机无敌时间
        wudi = infoData.wudi;
        //将初始血量改变
        startHp = infoData.hp;
        //得到技能
        jinengID = infoData.jinengID;

        if (isGetBomb)
        {
            // The free bomb is shown on top of the saved count while isGetBomb is set: a saved
            // value of "2" is displayed as "3".
            bombInfo.text = (int.Parse(bombCount) + 1).ToString();

        }
        else
        {
            bombInfo.text = (int.Parse(bombCount)).ToString();
        }
        //用于播放不同飞机对应的动画
        if (int.Parse(planeID) >= 100101 && int.Parse(planeID) <= 100110)
        {
            // The id range decides the sprite folder, for example 100205 gives "PlayerPicture2"
            // with playerNum 2.
            path = "PlayerPicture1";
            playerNum = 1;
        }
        else if (int.Parse(planeID) >= 100201 && int.Parse(planeID) <= 100210)
        {
            path = "PlayerPicture2";
            playerNum = 2;
        }
        else if (int.Parse(planeID) >= 100301 && int.Parse(planeID) <= 100310)
        {
            path = "PlayerPicture3";
            playerNum = 3;
        }

        // _instance is published only after all stats are loaded, so other scripts see a fully set
        // up player.
        _instance = this;
		
	}


    //控制人物移动
    void FixedUpdate () {
        
		// Clamps the physics body to the boundary on every physics step.
		rig.position = new  Vector2(
            Mathf.Clamp(rig.position.x, boundary.xMin, boundary.xMax),
            Mathf.Clamp(rig.position.y, boundary.yMin, boundary.yMax)
            );
	}

    /// <summary>
    /// 每一帧执行
    /// </summary>
	void Update () {
        //无敌显示
        if(isBlink)
        {
            blinkTimer += Time.deltaTime;
            GetComponent<Animator>().SetBool("isBlink", true);
            // The collider stays off during the blink, so nothing can hit the plane for wudi
            // seconds after a hit or at spawn.
            GetComponent<BoxCollider2D>().enabled = false;
            if (blinkTimer >= wudi)
            {
                GetComponent<BoxCollider2D>().enabled = true;
                
                // Restores opaque white so the plane is fully visible once the blink animation
                // stops.
                GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                GetComponent<Animator>().SetBool("isBlink", false);
                blinkTimer = 0;
                isBlink = false;
            }
        }
        //获得炸弹数量
        bombCount = PlayerPrefs.GetString("bomb");
        //当炸弹数量已经是存档里的数量
        if (bombInfo.text == bombCount)
        {
            // When the displayed count equals the saved count, the free bomb is gone. Example:
            // saved "2", display "3" keeps it; after the free bomb the display is "2" and
            // isBombFree turns false.
            isBombFree = false;
            //获取存档中的数量值
            bombInfo.text = bombCount;
        }

        //持续移动
        if (GameContorller._instance.isUp == false && isGameOver == false)
        {
            // isFight stays true during the entry flight, so player input is ignored until the
            // plane reaches x = -7.
            if (isFight == false)
            {
                isUpAnim = false;
                transform.Translate(Vector3.up * Time.deltaTime * speed);
                if(isUp)
                {
                    // Setting animTimer to exactly 0.35 makes the next AnimPlay call swap the
                    // sprite at once instead of waiting out the old cycle.
                    animTimer = 0.35f;
                    isUp = false;
                }
                if (isInjured == false && isDownAnim && isLeftAnim && isRightAnim)
                {
                    AnimPlay("isUp");
                }
                //boss动画播放完成前一直执行这个操作
                awaitTimer = 0;
            }
        }
        else if (GameContorller._instance.isUp == true)
        {
            isUp = true;
            isUpAnim = true;
        }
        if (GameContorller._instance.isDown == false && isGameOver == false)
        {
            if (isFight == false)
            {
                isDownAnim = false;
                transform.Translate(Vector3.down * Time.deltaTime * speed);
                if (isDown)
                {
                    animTimer = 0.35f;
                    isDown = false;
                }
                if (isInjured == false && isLeftAnim && isRightAnim&& isUpAnim)
                {
                    AnimPlay("isDown");
                }
                //boss动画播放完成前一直执行这个操作
                awaitTimer = 0;
            }
        }
        else if (GameContorller._instance.isDown == true)
        {
            isDown = true;
            isDownAnim = true;
        }
        if (GameContorller._instance.isLeft == false && isGameOver == false)
        {
            if (isFight == false)
            {
                isLeftAnim = false;
                if (isLeft)
                {
                    animTimer = 0.35f;
                    isLeft = false;
                }
                transform.Translate(Vector3.left * Time.deltaTime * speed);
                if (isInjured == false && isRightAnim && isUpAnim && isDownAnim)
                {
                    AnimPlay("isLeft");
                }
                //boss动画播放完成前一直执行这个操作
                awaitTimer = 0;
            }
        }
        else if (GameContorller._instance.isLeft == true)
        {
            isLeft = true;
            isLeftAnim = true;
        }
        if (GameContorller._instance.isRight == false && isGameOver == false)
        {
            if (isFight == false)
            {
                isRightAnim = false;
                if (isRight)
                {
                    animTimer = 0.35f;
                    isRight = false;
                }
                if (isInjured == false && isLeftAnim && isUpAnim && isDownAnim)
                {
                    AnimPlay("isRight");
                }
                transform.Translate(Vector3.right * Time.deltaTime * speed);
                //boss动画播放完成前一直执行这个操作
                awaitTimer = 0;
            }
        }
        else if (GameContorller._instance.isRight == true)
        {
            isRight = true;
            isRightAnim = true;
        }
        if (isInjured)
        {
            // Hurt sprite plays for 0.1 seconds; injuredTimer is cleared only by DamageHp.
            injuredTimer += Time.deltaTime;
            AnimPlay("isInjured");
            if (injuredTimer >= 0.1f)
            {
                isInjured = false;
                animTimer = 0.35f;
            }
        }
        if (isGameOver)
        {
            AnimPlay("isDeath");
            // After death the plane sinks at 3 units per second until it is destroyed.
            transform.Translate(Vector3.down * 3 * Time.deltaTime);
            deathTimer += Time.deltaTime;
            if (deathTimer >= 1.5f)
            {
                Destroy(gameObject);
            }          
        }
        if (isFight)
        {
            // Entry flight: x moves toward -7 at the plane's speed, and y is left unchanged.
            transform.position = new Vector2(Mathf.MoveTowards(transform.position.x, -7f, Time.deltaTime * speed), transform.position.y);
        }
        else
        {
            // Translate moves the transform directly, so the position is clamped again here within
            // the same frame.
            if (transform.position.x >= boundary.xMax)
            {
                transform.position = new Vector3(boundary.xMax, transform.position.y, 0);
            }
            if (transform.position.x <= boundary.xMin)
            {
                transform.position = new Vector3(boundary.xMin, transform.position.y, 0);
            }
            if (transform.position.y >= boundary.yMax)
            {
                transform.position = new Vector3(transform.position.x, boundary.yMax, 0);
            }
            if (transform.position.y <= boundary.yMin)
            {
                transform.position = new Vector3(transform.position.x, boundary.yMin, 0);
            }
        }
        // An exact comparison works because MoveTowards returns the target itself once within one
        // step. The left bound then widens to -9.2 and control is handed to the player.
        if(transform.position.x == -7)
        {
            boundary.xMin = -9.2f;
            isFight = false;
        }
        if(isFight)
        {
            AnimPlay("isRight");
        }
        //没有移动时播放攻击动画
        if (GameContorller._instance.isUp && GameContorller._instance.isDown && GameContorller._instance.isLeft && GameContorller._instance.isRight
            && isInjured == false && isGameOver == false && isFight == false && GameContorller._instance.isClmap)
        {
            // awaitTimer is zeroed on every moving frame, so 0 marks the first idle frame, and
            // resetting animTimer swaps to the attack sprite at once.
            if (awaitTimer == 0)
            {
                animTimer = 0.35f;
            }
            awaitTimer += Time.deltaTime;
            AnimPlay("isAttack");
        }

        //玩家hp
        count += Time.deltaTime;
        // Bar fill is current over initial hp: 250 of 500 gives 0.5.
        hpValue.fillAmount = hp / startHp;
        // This block runs on every frame while hp stays at or below 0, not only on the first one.
        if (hp <= 0)
        {
            //防止死亡后的延迟效果
            PositionInfo._instance.main.Stop();
            GetComponent<BoxCollider2D>().enabled = false;
            isGameOver = true;
            // Removing BulletsFire stops firing for good, so the checks below must test for null.
            Destroy(GetComponent<BulletsFire>());
            //将未释放的资源卸载
             Resources.UnloadUnusedAssets();
        }
        if (isStart)
        {

            // Firing is enabled once, one second after spawn, and only if the plane is still
            // alive.
            if (count >= 1f  )
            {
                if (hp > 0)
                {
                    GetComponent<BulletsFire>().enabled = true;
                    isStart = false;
                }
            }
        }


        if (this.GetComponent<BulletsFire>() != null)
        {
            if (this.GetComponent<BulletsFire>().enabled)
            {
                // The skill id keeps the last three digits of the fire pattern id and adds the
                // plane group: dandaoID 2005 with playerNum 2 gives 5 + 200 = 205.
                this.jinengID = GetComponent<BulletsFire>().dandaoID % 1000 + 100 * playerNum;
            }
        }

        //炸弹
        if (isExpend)
        {
            timer += Time.deltaTime;
            if (timer >= 3)
            {
                timer = 0;
                isExpend = false;
            }
        }
        // Once GameContorller clears isClmap, the right bound widens to 13.
        if(GameContorller._instance.isClmap == false)
        {
            boundary.xMax = 13;
        }
        //boss死亡
        
        if (GameObject.FindGameObjectWithTag("Boss") != null)
        {
            isDeath = true;
            bossHp = GameObject.FindGameObjectWithTag("Boss").GetComponent<BossGameContorller>().hp;
        }
        // With the boss dead, the collider is turned off so the player cannot be hit after
        // victory.
        if (isDeath && bossHp <= 0)
        {
            GetComponent<BoxCollider2D>().enabled = false;
            isBossDeath = true;
        }
        // Invincibility only drives the blink animation; the collider stays on, and DamageHp
        // ignores hits while it lasts.
        if(isInvincible)
        {
            GetComponent<Animator>().SetBool("isBlink", true);
            invincibleTimer += Time.deltaTime;
            if(invincibleTimer >= 5)
            {
                GetComponent<Animator>().SetBool("isBlink", false);
                GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                isInvincible = false;
                invincibleTimer = 0;
            }
        }

    }

    private void OnTriggerEnter2D(Collider2D other)
    {

    }

    /// <summary>
    /// 炸弹爆炸
    /// </summary>
    public void OnBombExplode()
    {
        
        // Bombs work only while a Player-tagged object exists.
        if (GameObject.FindGameObjectWithTag("Player") != null)
        {
            if (int.Parse(bombInfo.text) > 0)
            {
                //获得存档中炸弹数量值
                int bomb_count = int.Parse(bombCount);
                
                // The free bomb lowers only the displayed count, not the save. It also sets
                // isExpend, so the saved-bomb branch below is skipped in the same call.
                if (isBombFree)
                {
                    Debug.Log(11111);
                    bombInfo.text = (int.Parse(bombInfo.text) - 1).ToString();
                    BigExplode();
                    isGetBomb = false;
                    isBombFree = false;
                    isExpend = true;
                    //炸弹音效
                    PositionInfo._instance.audio.clip = (AudioClip)Resources.Load("Audio/zhadan");
                    PositionInfo._instance.audio.Play();
                }
                // A saved bomb is spent only outside the 3-second cooldown, and the lower count is
                // written back to PlayerPrefs.
                if (bomb_count > 0)
                {
                    if (isExpend == false)
                    {
                        bombInfo.text = (int.Parse(bombInfo.text) - 1).ToString();
                        BigExplode();
                        PlayerPrefs.SetString("bomb", (bomb_count - 1).ToString());
                        PlayerPrefs.Save();
                        isExpend = true;
                        //解除受伤状态
                        isInjured = false;
                        //炸弹音效
                        PositionInfo._instance.audio.clip = (AudioClip)Resources.Load("Audio/zhadan");
                        PositionInfo._instance.audio.Play();
                    }
                }
                else
                {
                    // With no saved bombs the display is forced to "0". Example: saved 0 and
                    // display 1 uses the free bomb, then shows 0.
                    bombInfo.text = "0";
                }
            }
            else if (int.Parse(bombCount) == 0 && int.Parse(bombInfo.text) <= 0)
            {

                if (isExpend == false)
                {
                    //弹出购买窗口,炸弹不足不弹出来
                    buyBomb.localScale = new Vector3(1, 1, 1);
                    buyButton.interactable = true;
                    bombCanaelButton.interactable = true;
                    buyButton.Select();
                    // The selected button's name is saved under "name" in PlayerPrefs.
                    PlayerPrefs.SetString("name", buyButton.name);
                    PlayerPrefs.Save();
                    //暂停游戏
                    Time.timeScale = 0;
                    //弹窗音效
                    PositionInfo._instance.tanKuangAudio.clip = (AudioClip)Resources.Load("Audio/tanchuang");
                    PositionInfo._instance.tanKuangAudio.Play();
                    
                }
            }

        }
    }

    /// <summary>
    /// 玩家血量减少
    /// </summary>
    public void DamageHp(int damage)
    {
        // A hit counts only when the plane is not invincible, not paused and not already in the
        // hurt state.
        if(isInvincible == false && Time.timeScale == 1 && isInjured == false)
        {
            hp -= damage;
            injuredTimer = 0;
            isInjured = true;
            animTimer = 0.35f;
            isWuDi = true;
            // Restarting the blink turns the collider off for wudi seconds, and the Update blink
            // code turns it back on.
            isBlink = true;
            blinkTimer = 0;
            GetComponent<BoxCollider2D>().enabled = false;
        }
        
    }
    /// <summary>
    /// 补充血量
    /// </summary>
    public void BloodReturn()
    {
        // Below 70% of the starting hp, 30% is added; otherwise hp is filled. With startHp 500, hp
        // 300 becomes 450 and hp 360 becomes 500, so hp never goes above startHp.
        if(hp < startHp * 0.7f)
        {
            hp = hp + startHp * 0.3f;
        }
        else if(hp >= startHp * 0.7f)
        {
            hp = startHp;
        }
    }
    /// <summary>
    /// 无敌5秒
    /// </summary>
    public void Invincible()
    {
        // Restarts the 5-second window even if one is already running.
        invincibleTimer = 0;
        isInvincible = true;
    }
    /// <summary>
    /// 大爆炸效果
    /// </summary>
    public void BigExplode()
    {
        // The explosion always spawns at the fixed world point (3.8, 0, 0), whatever the plane's
        // position.
        Instantiate(Resources.Load("BossDeath/BossDeath3"), new Vector3(3.8f, 0, 0), Quaternion.identity);
    }

    public void AnimPlay(string name)
    {
        // Any name not listed keeps the previous prefix.
        switch(name)
        {
            case "isUp":
                pictureName = "shang";
                break;
            case "isDown":
                pictureName = "xia";
                break;
            case "isLeft":
                pictureName = "hou";
                break;
            case "isRight":
                pictureName = "qian";
                break;
            case "isInjured":
                pictureName = "shou";
                break;
            case "isDeath":
                pictureName = "si";
                break;
            case "isAttack":
                pictureName = "gong";
                break;
            }
        // The exact 0.35 match is true only right after a reset, so the sprite swaps once per
        // 0.35-second cycle, alternating between frames such as "PlayerPicture2/qian1" and
        // "qian2".
        if(animTimer == 0.35f && Time.timeScale == 1)
        {
            if(pictureCount == 1)
            {
                sprite.sprite = (Sprite)Resources.Load(path + "/" + pictureName + pictureCount, typeof(Sprite));
                pictureCount = 2;
            }
            else if(pictureCount == 2)
            {
                sprite.sprite = (Sprite)Resources.Load(path + "/" + pictureName + pictureCount, typeof(Sprite));
                pictureCount = 1;
            }
        }
        if(Time.timeScale == 1)
        {
            // The cycle clock runs down only while the game is not paused.
            animTimer -= Time.deltaTime;
        }
        
        if (animTimer <= 0 && Time.timeScale == 1)
        {
            // Resetting to exactly 0.35 triggers the next frame swap.
            animTimer = 0.35f;
        }
    }
    public void Release(int id)
    {
        // An id of 0 starts the 3-second bomb cooldown without exploding, which also blocks saved
        // bombs and the buy dialog until it ends.
        if (id == 0)
        {
            isExpend = true;
        }
    }
}
