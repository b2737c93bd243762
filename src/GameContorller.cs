/*
 * Runs one level of a side-scrolling shooter scene. It spawns the chosen player plane, walks the
 * level's timed spawn table to release enemy waves and bosses, keeps score and gold, and drives
 * the death, pass, bomb-purchase and exit dialogs. FixedUpdate advances a game clock; when the
 * clock reaches the next '|' separated entry's start time, it either instantiates a boss or starts
 * the WaveEnemy coroutine, which reuses pooled enemies through EnemyObjectManage. Update checks
 * the tagged Player, Boss and Enemy objects every frame to detect a finished level, player death
 * and revival, then flies the player to x = 12 and loads the Clear scene. Keyboard input arrives
 * through OnGUI, and PlayerPrefs key "name" holds the selected dialog button's name, so the
 * confirm key goes to that button's handler, or to a bomb when "name" is empty. A dialog counts as
 * open when its localScale is (1,1,1), and Time.timeScale 0 means the game is paused behind a
 * dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 游戏管理脚本
/// </summary>
public class GameContorller : MonoBehaviour
{
    /// <summary>
    /// Pool of dropped item objects; DropObjectManage reuses an inactive entry whose name matches
    /// the item ID before instantiating a new one, and the transition to the Clear scene empties
    /// the list.
    /// </summary>
    public List<GameObject> drop = new List<GameObject>(); 
    /// <summary>
    /// Pool of regular enemies reused by EnemyObjectManage, matched by prefab name plus "(Clone)"
    /// and inactive state; BossDeath empties it once the level is finished.
    /// </summary>
    public List<GameObject> enemyObject = new List<GameObject>();
    /// <summary>
    /// Boss对象
    /// </summary>
    private GameObject boss;
    /// <summary>
    /// 输出文本
    /// </summary>
    public Text txt;
    /// <summary>
    /// 敌机对象
    /// </summary>
    private GameObject enemy;
    /// <summary>
    /// 背景对象组
    /// </summary>
    public GameObject[] BgArray; 
    /// <summary>
    /// 开始的等待时间
    /// </summary>
    public float startWait; 
    /// <summary>
    /// 每波敌机的数量
    /// </summary>
    public int wavesCount=2;
    /// <summary>
    /// 生成敌机的时间
    /// </summary>
    public float taktTime = 1f; 
    /// <summary>
    /// boss的等级
    /// </summary>
    public string enemyID;
    /// <summary>
    /// boss的ID
    /// </summary>
    public string bossID;
    /// <summary>
    /// 积分
    /// </summary>
    public int grade;
    /// <summary>
    /// 积分对象文本
    /// </summary>
    public Text gradeText;
    /// <summary>
    /// X的扫描范围
    /// </summary>
    public float PosX;
    /// <summary>
    /// y的扫描范围
    /// </summary>
    public float PosY;
    /// <summary>
    /// 是否创建敌机
    /// </summary>
    public bool isCreateEnemy = false;
    /// <summary>
    /// 是否创建boss
    /// </summary>
    public bool isCreateBoss = false;
    /// <summary>
    /// 创建Boss生成点
    /// </summary>
    public Transform createBossPos;
    /// <summary>
    /// 背景为一是应否该移动
    /// </summary>
    public bool isClmap=true;
    /// <summary>
    /// 背景油动是否移动
    /// </summary>
    public bool isMove=true;
    /// <summary>
    /// 当前关卡ID
    /// </summary>
    public string levelInfoID;
    /// <summary>
    /// 关卡配置信息
    /// </summary>
    private string guanKaPeiZhi;
    /// <summary>
    /// 解析关卡配置数据组
    /// </summary>
    private string[] levelInfo;
    /// <summary>
    /// 解析关卡配置数据组1
    /// </summary>
    private string[] data1;
    /// <summary>
    /// 解析敌机刷新数据组2
    /// </summary>
    private string[] data2;
    /// <summary>
    /// 解析敌机刷新数据组3
    /// </summary>
    private string[] data3;
    /// <summary>
    ///  解析敌机刷新数据组4
    /// </summary>
    private string[] data4;
    /// <summary>
    ///  解析敌机刷新数据组5
    /// </summary>
    private string[] data5;
    /// <summary>
    /// 解析敌机刷新数据组6
    /// </summary>
    private string[] data6;
    /// <summary>
    ///  解析敌机刷新数据组7
    /// </summary>
    private string[] data7;
    /// <summary>
    ///解析敌机刷新数据组8 
    /// </summary>
    private string[] data8;
    /// <summary>
    ///解析敌机刷新数据组9 
    /// </summary>
    private string[] data9;
    /// <summary>
    ///解析敌机刷新数据组10 
    /// </summary>
    private string[] data10;
    /// <summary>
    /// 解析敌机刷新数据组11 
    /// </summary>
    private string[] data11;
    /// <summary>
    /// 解析敌机刷新数据组12 
    /// </summary>
    private string[] data12;
    /// <summary>
    ///解析敌机刷新数据组13 
    /// </summary>
    private string[] data13;
    /// <summary>
    /// 解析敌机刷新数据组14 
    /// </summary>
    private string[] data14;
    /// <summary>
    /// 解析敌机刷新数据组15 
    /// </summary>
    private string[] data15;
    /// <summary>
    ///解析敌机刷新数据组16 
    /// </summary>
    private string[] data16;
    /// <summary>
    /// 玩家拥有的金币
    /// </summary>
    private string goldNum;
    /// <summary>
    /// 游戏总时间
    /// </summary>
    public float count;
    /// <summary>
    /// 计时器
    /// </summary>
    public int timer;
    /// <summary>
    /// 炸弹个数文本对象
    /// </summary>
    public Text bombInfo;
    /// <summary>
    /// 按下炸弹后的密闭界面
    /// </summary>
    private RectTransform buyBomb;
    /// <summary>
    /// 购买炸弹按钮
    /// </summary>
    private Button buyButton;
    /// <summary>
    /// 购买炸弹界面取消按钮
    /// </summary>
    private Button bombCanaelButton;
    /// <summary>
    /// 玩家炸弹个数
    /// </summary>
    private string bombCount;
    /// <summary>
    /// 是否购买免费炸弹
    /// </summary>
    private bool isFree;
    /// <summary>
    /// 免费炸弹计时器
    /// </summary>
    private float f;
    /// <summary>
    /// 射击开始位置
    /// </summary>
    private Transform shotSpawn;
    /// <summary>
    /// 选择器当前对象
    /// </summary>
    private string nameInfo;
    /// <summary>
    /// 死亡界面好坏按钮
    /// </summary>
    public Button[] dieDialogArray;
    /// <summary>
    /// 过关界面xuanzhe按钮组
    /// </summary>
    public Button[] passDialogArray;
    /// <summary>
    /// 购买炸弹界面选择按钮
    /// </summary>
    public Button[] buyBombCancelArray;
    /// <summary>
    /// 退出界面选择按钮
    /// </summary>
    public Button[] exitBgArray;
    /// <summary>
    /// 死亡界面对象
    /// </summary>
    public RectTransform dieDialog;
    /// <summary>
    /// 过关界面对象
    /// </summary>
    public RectTransform passDialog;
    /// <summary>
    /// 购买炸弹界面对象
    /// </summary>
    public RectTransform buyBombDialog;
    /// <summary>
    /// 退出界面对象
    /// </summary>
    public RectTransform exitDialog;
    /// <summary>
    /// 是否复活
    /// </summary>
    private bool isResurgence;
    /// <summary>
    /// 最终得分
    /// </summary>
    public static int passScore;
    /// <summary>
    /// 过关后获得的总金币数
    /// </summary>
    public static int passGold;
    /// <summary>
    /// 复活计时器
    /// </summary>
    private float resurgenceTimer;
    /// <summary>
    /// Boss对象是否为空
    /// </summary>
    private bool isDeath;
    /// <summary>
    /// Boss血量
    /// </summary>
    private float bossHp;
    /// <summary>
    /// 玩家血量
    /// </summary>
    private float playerHp;
    /// <summary>
    /// 玩家死亡计时器
    /// </summary>
    private float playerDeathTimer;
    /// <summary>
    ///存储所有死亡对象 
    /// </summary>
    public List<GameObject> death = new List<GameObject>();
    /// <summary>
    /// 关卡序号
    /// </summary>
    private int xuhao;
    /// <summary>
    /// 复活后是否消失
    /// </summary>
    public bool isDisappear;
    /// <summary>
    /// 玩家对象是否为空
    /// </summary>
    public bool isPlayerDeath;
    /// <summary>
    ///解锁关卡 文字信息 
    /// </summary>
    private string countInfo;
    /// <summary>
    /// 切灰色飞机文字信息
    /// </summary>
    private string fightPlane;
    /// <summary>
    /// 时间单元
    /// </summary>
    private float timeTimer;
    /// <summary>
    /// 等待时间计时器
    /// </summary>
    private float waitTimer;
    /// <summary>
    /// 循环时间
    /// </summary>
    private float timerTime;
    /// <summary>
    /// 是否杀死Boss
    /// </summary>
    public bool isOver;
    /// <summary>
    /// 炸弹选择器是否移动
    /// </summary>
    public GameObject bombHint;
    /// <summary>
    /// 是否播放死亡界面音效
    /// </summary>
    private bool isPlayerAudio;
    /// <summary>
    /// 礼包界面对象
    /// </summary>
    public GameObject giftBagGetBg;
    /// <summary>
    /// 领取礼包界面对象
    /// </summary>
    public GameObject giftBagBuyBg;
    /// <summary>
    /// 领取按钮对象
    /// </summary>
    public Button getButton;
    /// <summary>
    /// 释放炸弹后 闪屏保存对象
    /// </summary>
    public Button[] giftBagArray;
    /// <summary>
    /// 是否弹出礼包界面
    /// </summary>
    private bool isPopup;
    /// <summary>
    /// 是否退回
    /// </summary>
    private bool isNext;
    /// <summary>
    /// 关卡信息层级
    /// </summary>
    private int index;
    /// <summary>
    /// 是否ESC
    /// </summary>
    private bool isEsc;
    /// <summary>
    /// 是否开始
    /// </summary>
    private bool isStart;
    /// <summary>
    /// 是否退出
    /// </summary>
    public static bool isReturn;
    /// <summary>
    /// 是否释放炸弹
    /// </summary>
    private bool isBomb;
    /// <summary>
    /// 购买物品时 提示框界面
    /// </summary>
    public GameObject SecondaryConfirmationBg;
    /// <summary>
    /// 购买物品时所需金币
    /// </summary>
    public Text moneyInfo;
    /// <summary>
    /// 提示界面按钮 选择器
    /// </summary>
    public Button[] SecondaryConfirmationArray;
    /// <summary>
    /// 物品购买失败跳回的界面
    /// </summary>
    private bool isReturnHp;
    /// <summary>
    /// 积分界面
    /// </summary>
    public GameObject gradeInfoBg;
    public GameObject gradeBg;
    public GameObject levelBg;
    public GameObject buttonBg;
    /// <summary>
    /// 积分文本
    /// </summary>
    public Text scoreText;
    /// <summary>
    /// 最终结算 积分文本
    /// </summary>
    public Text passScoreText;
    /// <summary>
    /// 积分信息
    /// </summary>
    private int scoreInfo;                   
    /// <summary>
    /// 最终结算积分文字信息
    /// </summary>
    private int psssScoreInfo;
    /// <summary>
    /// 飞机信息
    /// </summary>
    private int alevel;
    /// <summary>
    /// 飞机信息
    /// </summary>
    private int slevel;

    private int maxlevel;
    private int starCount;
    public GameObject[] starPos;
    public GameObject playerImagePos;
    public GameObject[] playerImage;
    /// <summary>
    /// Set in Start to 0, 1 or 2 according to which of the three plane ID ranges fightPlane falls
    /// in; it stays 0 when the ID matches none.
    /// </summary>
    private int playerIndex;

    public GameObject crown;
    public UnityEngine.UI.Text bestScore;
    public GameObject[] xingBao;
    /// <summary>
    /// Type field of the current spawn entry's enemy record: 1 spawns a boss through WaveBoss, 2
    /// starts a WaveEnemy coroutine, and any other value spawns nothing but still advances to the
    /// next entry.
    /// </summary>
    private int zhonglei;
    /// <summary>
    /// moxingID modulo 1000, used as the prefab name under Enemy1 or Enemy2; for example moxingID
    /// 3004 gives 4.
    /// </summary>
    private int num;
    /// <summary>
    /// Movement logic value copied into EnemyMove.luoji when a pooled enemy is reused.
    /// </summary>
    private int luoji;
    private bool isPlayerMusic;
    public UnityEngine.UI.Text bossName;
    public GameObject talkBg;
    /// <summary>
    /// Arrow key flags: OnGUI sets one to false on key down (only while unpaused and isMove is
    /// true) and back to true on key up, so false means the key is held.
    /// </summary>
    public bool isUp=true;
    public bool isLeft = true;
    public bool isDown=true;
    public bool isRight=true;
    /// <summary>
    /// Set false when an enemy wave entry starts; Update reads false together with isEsc as the
    /// level ending on a wave instead of a boss.
    /// </summary>
    public  bool isBoss = true;
    /// <summary>
    /// Index of the selected pass-dialog button, cycled among 0, 1 and 2 by OnSelectLeftButton and
    /// OnSelectRightButton.
    /// </summary>
    private int buttonCount = 10;                                                                                                                                               
    /// <summary>
    /// Static reference to the running controller, assigned in Start.
    /// </summary>
    public static GameContorller _instance = null;
    /// <summary>
    /// Guards the one-time cleanup in BossDeath, which Update keeps calling every frame after the
    /// pass wait; PassLevel also sets it false.
    /// </summary>
    private bool isSave = true;
    /// <summary>
    /// Lets the pass jingle start only once, even though the level-end branches in Update run on
    /// every frame.
    /// </summary>
    private bool isPlayMusic=true;
    public bool isDelete;
    private float OverTimer;
    private bool isPos = true;
    private bool isStar1 = true;
    private bool isStar2 = true;
    private bool isStar3 = true;
    private bool isGrade = true;
    /// <summary>
    /// 界面载入调用
    /// </summary>
    void Awake()
    {
        // "name" is the selected dialog button and "level" the level ID that ReadLevelInfo parses;
        // "fightplane" must hold an integer string because Start passes it to int.Parse.
        nameInfo = PlayerPrefs.GetString("name");
        fightPlane = PlayerPrefs.GetString("fightplane");
        // GameObject.Find resolves these hierarchy paths; if the BuyBomb panel or its buttons are
        // renamed or moved, Find returns null and the GetComponent call throws.
        buyBomb = GameObject.Find("Canvas/BuyBomb").GetComponent<RectTransform>();
        buyButton=GameObject.Find("Canvas/BuyBomb/BuyButton").GetComponent<Button>();
        bombCanaelButton = GameObject.Find("Canvas/BuyBomb/BuyBombCancelButton").GetComponent<Button>();
        levelInfoID = PlayerPrefs.GetString("level");

    }
    /// <summary>
    /// 调用该脚本时 调用该方法
    /// </summary>
    void Start()
    {
        // Static flag that BuyBomb checks before it grants bombs.
        ButtonSelect.isFight = true;

        // Picks the player prefab by plane ID range; for example 100205 falls in 100201–100210, so
        // it loads "Player/100201" at x = -13 and sets playerIndex to 1. An ID outside all three
        // ranges spawns no player, and a non-numeric value throws here.
        if (int.Parse(fightPlane) >= 100101 && int.Parse(fightPlane) <= 100110)
        {
            Instantiate(Resources.Load("Player/100101"), new Vector3(-13,0,0), Quaternion.identity);
            playerIndex = 0;
        }
        else if (int.Parse(fightPlane) >= 100201 && int.Parse(fightPlane) <= 100210)
        {
            Instantiate(Resources.Load("Player/100201"), new Vector3(-13, 0, 0), Quaternion.identity);
            playerIndex = 1;
        }
        else if (int.Parse(fightPlane) >= 100301 && int.Parse(fightPlane) <= 100310)
        {
            Instantiate(Resources.Load("Player/100301"), new Vector3(-13, 0, 0), Quaternion.identity);
            playerIndex = 2;
        }
        
        // Shows the starting grade (only when unpaused) and then splits this level's spawn table,
        // which FixedUpdate starts reading on its first step.
        GradeUpdate();
        ReadLevelInfo();
        //经游戏结束后置为空
        PlayerPrefs.SetString("name", string.Empty);
        PlayerPrefs.Save();
        // Highest unlocked level sequence, compared with xuhao in BossDeath; it must parse as an
        // integer there.
        countInfo = PlayerPrefs.GetString("passcount");
        // From here on other scripts can reach this controller through _instance.
        _instance = this;
        // Gold saved before this level; the leave-level handlers add gradeText to it and write the
        // sum back.
        goldNum=PlayerPrefs.GetString("gold");
        // Slides the HUD gold icon, score and player icon, held by InterludeContorller, to the
        // marker positions in PositionInfo over 0.5 seconds.
        iTween.MoveTo(InterludeContorller._instance.goldIcon, PositionInfo._instance.goldPos.transform.position, 0.5f);
        iTween.MoveTo(InterludeContorller._instance.score, PositionInfo._instance.scorePos.transform.position, 0.5f);
        iTween.MoveTo(InterludeContorller._instance.playerIcon, PositionInfo._instance.playerPos.transform.position, 0.5f);
    }
    /// <summary>
    /// update中每一帧都进行调用的方法
    /// </summary>
    void Update()
    {
        // Reread every frame because dialog handlers and other scripts rewrite these PlayerPrefs
        // keys at any time.
        bombCount = PlayerPrefs.GetString("bomb");
        levelInfoID = PlayerPrefs.GetString("level");
        nameInfo = PlayerPrefs.GetString("name");
        // isFree is set by BuyBomb. The timer advances only while a Player-tagged object exists,
        // and once it passes 0.3 s it fires a big explosion, writes "2" as the saved and shown
        // bomb count, and clears itself so this runs once per purchase.
        if (isFree)
        {
            if (GameObject.FindGameObjectWithTag("Player")!=null)
            {
                f += Time.deltaTime;
                if (f>0.3f)
                {
                    PlayerContorller._instance.BigExplode();
                    PlayerContorller._instance.Release(0);
                    PlayerPrefs.SetString("bomb", "2");
                    PlayerPrefs.Save();
                    bombInfo.text = "2";
                    isFree = false;
                    f = 0;
                }
            }
        }
        //0.5s后原地复活
        #region 复活流程
        if (isResurgence)
        {
            resurgenceTimer += Time.deltaTime;
            // The window from 0.1 s to 0.1 s plus the current frame's delta normally catches one
            // frame; for example, at 60 fps a running total that lands between 0.1 and about
            // 0.1167 clears isDisappear.
            if (resurgenceTimer>=0.1f&&resurgenceTimer<=0.1f+Time.deltaTime)
            {
                isDisappear = false;
            }
            // Half a second after BuyHp set isResurgence, the player is respawned at x = -7, and
            // the flag and timer are reset so the respawn happens once.
            if (resurgenceTimer >= 0.5f )
            {
                PlayerResurrection();
                resurgenceTimer = 0;
                isResurgence = false;
            }
        }
        #endregion
        // Caches the boss HP on each frame the boss exists; isDeath latches true, so after the
        // boss object is destroyed bossHp keeps its last read value for the check below.
        if (GameObject.FindGameObjectWithTag("Boss") != null)
        {
            bossHp = GameObject.FindGameObjectWithTag("Boss").GetComponent<BossGameContorller>().hp;
            isDeath = true;
        }
        //判断当前关卡为Boss关卡并且随关底敌机全部消灭后为boss做出应绩反应
        if (!isBoss && isEsc)
        {
             // This branch handles a level that ends on an enemy wave. Once no Enemy or Boss
             // object remains, it stops the main music, blocks bombs through isBomb, plays the
             // pass jingle once, and after 2 s of scaled time calls BossDeath on every frame.
             if (GameObject.FindGameObjectWithTag("Enemy") == null && GameObject.FindGameObjectWithTag("Boss") == null )
            {
                isDelete = true;
                PositionInfo._instance.main.clip = null;
                PositionInfo._instance.main.Stop();
                isBomb = true;
                if (isPlayMusic)
                {
                    PositionInfo._instance.passLevel.clip = (AudioClip)Resources.Load("Audio/tongguan");
                    PositionInfo._instance.passLevel.Play();
                    isPlayMusic = false;
                }
                waitTimer += Time.deltaTime;
                isOver = true;
                if (waitTimer >= 2f)
                {
                    BossDeath();
                }
            }
        }
        // This branch handles a level that ends on a boss. It relies on the last HP read while the
        // boss existed, so a boss that has been destroyed still counts as defeated here.
        if (isDeath && bossHp <= 0)
        {
            isBomb = true;
            if (GameObject.FindGameObjectWithTag("Enemy") == null )
            {
                isDelete = true;  
            }
            // The condition is true when either tag is absent, so the pass sequence can start
            // while one of the two kinds of object still exists.
            if (GameObject.FindGameObjectWithTag("Boss") == null || GameObject.FindGameObjectWithTag("Enemy") == null)
            {
                isDelete = true;
                PositionInfo._instance.main.clip = null;
                PositionInfo._instance.main.Stop();
                if (isPlayMusic)
                {
                    PositionInfo._instance.passLevel.clip = (AudioClip)Resources.Load("Audio/tongguan");
                    PositionInfo._instance.passLevel.Play();
                    isPlayMusic = false;
                }
                
                //boss死亡流程
                if (isEsc)
                {
                    isOver = true;
                    waitTimer += Time.deltaTime;
                    // The Time.timeScale check stops BossDeath from moving the player while a
                    // dialog has paused the game, even though waitTimer has already reached 2 s.
                    if (waitTimer >= 2f && Time.timeScale==1)
                    {
                        BossDeath();
                    }
                }
            }
        }
        // BossDeath sets isClmap false. When its movement brings the player to x ≥ 12, the gold
        // and score shown on screen are stored in the static passGold and passScore for the Clear
        // scene, and that scene is loaded.
        if (!isClmap)
        {
            if (GameObject.FindGameObjectWithTag("Player").transform.position.x >= 12)
            {
                for (int i = 0; i < drop.Count; i++)
                {
                    drop.Remove(drop[i].gameObject);
                }
                drop.Clear();
                // gradeText and scoreText must hold integer strings here, or int.Parse throws
                // before the scene loads.
                passGold = int.Parse(gradeText.text);
                passScore = int.Parse(scoreText.text);
                Application.LoadLevel("Clear");
                System.GC.Collect();
                isClmap = true;
                isDeath = false;
                isBoss = true;
            }
        }
        // Caches player HP while the player exists and latches isPlayerDeath, so the next check
        // can tell a destroyed player from one never spawned.
        if (GameObject.FindGameObjectWithTag("Player") != null)
        {
            playerHp=GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerContorller>().hp;
            isPlayerDeath = true;
        }
        // Player death: the object is gone, it existed earlier, and its last HP was at or below
        // zero. After 1 s of scaled time the game pauses, the death dialog opens with both buttons
        // enabled, and the fail and popup sounds play. isReturnHp lets CancelGoods fall back to
        // leaving the level.
        if (isPlayerDeath&&GameObject.FindGameObjectWithTag("Player")==null && playerHp<=0)
        {
            playerDeathTimer += Time.deltaTime;
            if (playerDeathTimer>=1)
            {
                isReturnHp = true;
                Time.timeScale = 0;
                dieDialog.localScale = new Vector3(1,1,1);
                dieDialogArray[0].interactable = true;
                dieDialogArray[1].interactable = true;
                // Storing the revive button's name in "name" routes the next confirm key press in
                // OnConfirmButtonClick to ResurrectionButton.
                PlayerPrefs.SetString("name", dieDialogArray[0].name);
                PlayerPrefs.Save();
                dieDialogArray[0].Select();
                isPlayerDeath = false;
                playerDeathTimer = 0;               
                PositionInfo._instance.enemyAudio.clip = (AudioClip)Resources.Load("Audio/shibai");
                PositionInfo._instance.enemyAudio.Play();
                PositionInfo._instance.tanKuangAudio.clip = (AudioClip)Resources.Load("Audio/tanchuang");
                PositionInfo._instance.tanKuangAudio.Play();
            }

        }
        // While the game runs, "name" is cleared every frame, so the confirm key goes back to
        // releasing a bomb as soon as a dialog resumes play.
        if (Time.timeScale==1)
        {
            PlayerPrefs.SetString("name", string.Empty);
        }
        //释放炸弹时 把选择框移走
        if (bombHint.transform.localScale==new Vector3(1,1,1))
        {
            // BuyBomb and BuyHp scale the hint up over one second; once it is fully at (1,1,1), it
            // starts shrinking back to zero.
            iTween.ScaleTo(bombHint, new Vector3(0, 0, 0), 1);
        }
        if (isPlayerAudio&&dieDialog.localScale==new Vector3(1,1,1))
        {
            GetComponent<AudioSource>().Play();
        }
    }
    /// <summary>
    /// 每隔一个时间单元执行该方法
    /// </summary>
    void FixedUpdate()
    {
        // count is the level clock in seconds; it only advances at timeScale 1, so spawn times
        // freeze while a dialog is open.
        if (Time.timeScale == 1)
        {
            count += Time.fixedDeltaTime;
        }
        nameInfo = PlayerPrefs.GetString("name");
        //停止关卡协程
        if (timer < 0)
        {
            // A negative timer ends the current wave and clears isStart, so the next table entry
            // can be read.
            isCreateEnemy = false;
            isNext = true;
            isStart = false;
            timer = 0;
        }
        //创建关卡
        if (index <= levelInfo.Length - 1 && isStart != true)
        {
            // Each entry is comma separated: start time in ms, enemy ID, spawn count, spawn
            // interval in ms, then the X and Y spawn position.
            data1 = levelInfo[index].Split(',');
            // The start time is in milliseconds; for example a first field of 12000 fires once
            // count reaches 12 s.
            if (count >= float.Parse(data1[0]) / 1000)
            {
                bossID = data1[1];
                wavesCount = int.Parse(data1[2]);
                timerTime = int.Parse(data1[3]);
                // The interval is converted from milliseconds to seconds; for example 800 gives a
                // taktTime of 0.8.
                taktTime = (timerTime) / 1000f;
                PosX = float.Parse(data1[4]);
                PosY = float.Parse(data1[5]);
                // timer holds the spawns still to come in this wave; WaveEnemy decrements it once
                // per spawn.
                timer = wavesCount;
                // The enemy record for this entry's ID decides through zhonglei whether it spawns
                // a boss or a wave.
                EnemyInfo enemyInfo = GameConfigure.enemyData.getEnemyInfoForID(int.Parse(bossID));
                 zhonglei = enemyInfo.zhonglei;
                if (zhonglei == 1)
                {
                    EnemyInfo enemyInfo1 = GameConfigure.enemyData.getEnemyInfoForID(int.Parse(bossID));

                     int moxingid = enemyInfo1.moxingID;
                     // For example moxingID 3002 gives num 2, so WaveBoss loads "Enemy2/2".
                     num = moxingid % 1000;

                    // Sets the portrait and name shown in the boss talk box; a moxingID outside
                    // 3001–3008 leaves the previous portrait and name in place.
                    switch (enemyInfo1.moxingID)
                    {
                        case 3001:
                            PositionInfo._instance.bossHead.sprite =(Sprite) Resources.Load("BossTalk/弱鸡", typeof(Sprite));
                            bossName.text = "弱鸡";
                            break;
                        case 3002:
                            PositionInfo._instance.bossHead.sprite = (Sprite)Resources.Load("BossTalk/100合1磁碟", typeof(Sprite));
                            bossName.text = "100合1磁碟";
                            break;
                        case 3003:
                            PositionInfo._instance.bossHead.sprite = (Sprite)Resources.Load("BossTalk/大头比利", typeof(Sprite));
                            bossName.text = "大头比利";
                            break;
                        case 3004:
                            PositionInfo._instance.bossHead.sprite = (Sprite)Resources.Load("BossTalk/什么什么熊", typeof(Sprite));
                            bossName.text = "什么什么熊";
                            break;
                        case 3005:
                            PositionInfo._instance.bossHead.sprite = (Sprite)Resources.Load("BossTalk/泡泡糖", typeof(Sprite));
                            bossName.text = "泡泡糖";
                            break;
                        case 3006:
                            PositionInfo._instance.bossHead.sprite = (Sprite)Resources.Load("BossTalk/利剑MK-Ⅲ", typeof(Sprite));
                            bossName.text = "利剑MK-Ⅲ";
                            break;
                        case 3007:
                            PositionInfo._instance.bossHead.sprite = (Sprite)Resources.Load("BossTalk/猎空MR-Ⅰ", typeof(Sprite));
                            bossName.text = "猎空MR-Ⅰ";
                            break;
                        case 3008:
                            PositionInfo._instance.bossHead.sprite = (Sprite)Resources.Load("BossTalk/巨齿MS-Ⅱ", typeof(Sprite));
                             bossName.text = "巨齿MS-Ⅱ";
                            break;
                    }
                   // WaveBoss instantiates the boss right away and resets the spawn flags in the
                   // same step.
                   isCreateBoss = true;
                   WaveBoss();
                }
                else if(zhonglei==2)
                {
                    EnemyInfo enemyInfo2 = GameConfigure.enemyData.getEnemyInfoForID(int.Parse(bossID));
                    int moxingid =enemyInfo2.moxingID;
                    num = moxingid % 1000;
                    luoji = enemyInfo2.luoji;
                    isCreateEnemy = true;
                    isBoss = false;
                    // StartCoroutine runs WaveEnemy up to its first yield before it returns, so
                    // the first enemy of the wave spawns in this same physics step.
                    StartCoroutine(WaveEnemy(num, luoji));                                                                                               
                }
                //进入下一关卡
                isStart = true;
                // isStart, set just above, stops further entries from being read until a wave
                // completion path clears it; index then points at the next entry.
                index += 1;
            }
        }
        //如果关卡已经走完
        else if (index > levelInfo.Length - 1)
        {
            // Every entry has been consumed; Update's level-end branches wait for this flag.
            isEsc = true;
        }

    }
    /// <summary>
    /// 读取关卡信息
    /// </summary>
    void ReadLevelInfo()
    {
        // levelInfoID must parse as an integer, and the level record must exist for that ID.
        LevelInfo info = GameConfigure.levelData.getLevelInfoForID(int.Parse(levelInfoID));
        slevel=info.slevel;
        alevel = info.alevel;
        maxlevel = info.maxlevel;
        guanKaPeiZhi = info.guanKaPeiZhi;
        // The config string is split on '|' into one entry per spawn event; for example "A|B|C"
        // yields three entries, read in order by FixedUpdate.
        levelInfo = guanKaPeiZhi.Split('|');
        xuhao = info.xuhao;

    }
    /// <summary>
    /// 更新屏幕积分
    /// </summary>
    void GradeUpdate()
    {
        // Skips the text update while paused; a grade added during a pause shows on the next call
        // made while the game is running.
        if (Time.timeScale==1)
        {
            gradeText.text = "" + grade;
        }        
    }
    /// <summary>
    /// 当前等级敌机在屏幕中生成 协程
    /// </summary>
    /// <param name="num">当前关卡要生成对象的编号</param>
    /// <returns></returns>
    IEnumerator WaveEnemy(int num,int luoji)
    {
        // With wavesCount 3 and taktTime 0.5, enemies spawn at 0, 0.5 and 1.0 s, and the flags
        // reset after the last 0.5 s wait at 1.5 s. WaitForSeconds uses scaled time, so a pause
        // halts the wave.
        while (isCreateEnemy == true)
        {
            for (int i = 1; i <= wavesCount; i++)
            {
                EnemyObjectManage(new Vector3(PosX, PosY, 0), num, luoji);
                timer--;
                yield return new WaitForSeconds(taktTime);
            }
            // When timer has reached zero the while loop ends and FixedUpdate may read the next
            // entry; otherwise the outer loop spawns another batch of wavesCount.
            if (timer <= 0)
            {
                isCreateEnemy = false;
                isNext = true;
                isStart = false;
            }

        }        
    }
    /// <summary>
    /// 当前等级boss生成
    /// </summary>
    void WaveBoss()
    {
        // Loads the boss prefab "Enemy2/" plus num at the entry's position, with this controller's
        // rotation.
        Instantiate(Resources.Load("Enemy2/"+num), new Vector3(PosX, PosY, 0), gameObject.transform.rotation);
        isCreateBoss = false;
        isCreateEnemy = false;
        isNext = true;
        isStart = false;
    }
    /// <summary>
    /// 玩家积分增加
    /// </summary>
    /// <param name="newGrade">增加的分数</param>
    public void AddGrade(int newGrade)
    {
        // grade is shown in gradeText, and the leave-level handlers later add that text to the
        // saved gold.
        grade += newGrade;
        GradeUpdate();
    }
    /// <summary>
    /// 死亡界面取消按钮
    /// </summary>
    public void OnCancelButton()
    {
        if (isPress)
        {
            // Resumes time and adds this level's gold to the saved total; for example gradeText
            // "350" plus saved "1200" stores "1550". isReturn is static, so its value survives the
            // load of the Excess scene.
            Time.timeScale = 1;
            //把本次关卡的金币叠加存储
            int goldCount = int.Parse(gradeText.text) + int.Parse(goldNum);
            PlayerPrefs.SetString("gold", goldCount.ToString());
            PlayerPrefs.SetString("name", string.Empty);
            PlayerPrefs.Save();
            PlayerContorller.isBombFree = true;
            PlayerContorller.isGetBomb = true;
            System.GC.Collect();
            isReturn = true;
            Application.LoadLevel("Excess");
        }
           
    }
    /// <summary>
    /// 物品购买失败时的 按钮回调方法
    /// </summary>
    public void ResurrectionButton()
    {
        if (isPress)
        {
            // "1000" makes BuyGoods request item "8"; OnBuyButton sets "600", which requests item
            // "4".
            moneyInfo.text = "1000";
            BuyGoods();
        }
    }
    /// <summary>
    /// 过关界面 继续游戏按钮
    /// </summary>
    public void OnCountineButtonClick()
    {
        if (isPress)
        {
            //1.玩家是否通关 可以通关的关卡在8的倍数

            PassLevel();
            // PassLevel runs first, so this reread returns the advanced level ID.
            levelInfoID = PlayerPrefs.GetString("level");
            Time.timeScale = 1;
            ///获取最终金币数目
            int goldCount = int.Parse(gradeText.text) + int.Parse(goldNum);
            PlayerPrefs.SetString("gold", goldCount.ToString());
            PlayerPrefs.SetString("name", string.Empty);
            PlayerPrefs.Save();
            // PassLevel writes "12" only after level 5008, so that case gets the same static flags
            // as leaving the level; every other level goes on with isReturn false.
            if (int.Parse(levelInfoID)==12)
            {
                isReturn = true;
                PlayerContorller.isBombFree = true;
                PlayerContorller.isGetBomb = true;
                Application.LoadLevel("Excess");
            }
            else
            {
                isReturn = false;
                Application.LoadLevel("Excess");
            }

            
        }
    }
    /// <summary>
    /// 过关界面 结算界面按钮
    /// </summary>
    public void OnRestButton()
    {
        ///获取最终金币数目
        int goldCount = int.Parse(gradeText.text) + int.Parse(goldNum);
        // Unlike the other leave-level handlers this one has no isPress check, so a mouse click or
        // held key calls it directly.
        PlayerPrefs.SetString("gold", goldCount.ToString());
        PlayerPrefs.SetString("name", string.Empty);
        PlayerPrefs.Save();
        isReturn = false;
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
        Application.LoadLevel("Excess");
       
    }
    public void OnBuyButton()
    {
        if (isPress)
        {
            moneyInfo.text = "600";
            BuyGoods();
        }

    }
    /// <summary>
    /// 购买炸弹界面取消按钮
    /// </summary>
    public void OnBubomCancelButton()
    {
        if (isPress)
        {
            // Closes the buy-bomb panel found in Awake, disables its buttons and clears "name" so
            // the confirm key releases bombs again.
            Time.timeScale = 1;
            buyBomb.localScale = new Vector3(0, 0, 0);
            buyButton.interactable = false;
            bombCanaelButton.interactable = false;
            PlayerPrefs.SetString("name", string.Empty);
            PlayerPrefs.Save();
        }

    }
    /// <summary>
    /// Unity内部机制快捷键监听
    /// </summary>
    void OnGUI()
    {
        // Arrow key flags, dialog navigation, confirm and exit are all handled from raw KeyDown
        // and KeyUp events here.
        Event e = Event.current;
        if (e.isKey && e.type == EventType.KeyDown)
        {
            // The switch compares the raw integer key code, so each case value must match Unity's
            // KeyCode number for the intended key.
            int keyCodeNumber = (int)e.keyCode;
            switch (keyCodeNumber)
            {              
                //向上
                case 273:
                    // Arrow flags change only while unpaused and while isMove is true; BossDeath
                    // clears isMove, so steering stops during the exit fly-out.
                    if (Time.timeScale==1 && isMove)
                    {
                        isUp = false;
                    }
                    break;
                //向下
                case 274:
                    if (Time.timeScale==1 &&isMove)
                    {
                        isDown = false;
                    }
                    break;
                //向左
                case 276:
                    if (Time.timeScale==1)
                    {
                        if (isMove)
                        {
                            isLeft = false;
                        }
                       
                        if (passDialog.transform.localScale==new Vector3(1,1,1))
                        {
                            OnSelectLeftButton();
                        }
                    }
                    else if (Time.timeScale == 0)
                    {
                        // While paused, left and right move the selection in whichever dialog is
                        // open.
                        OnSelectLeftButton();
                    }
                    break;
                //向右
                case 275:
                    if (Time.timeScale==1)
                    {
                        if (isMove)
                        {
                            isRight = false;
                        }
                       
                        if (passDialog.transform.localScale == new Vector3(1, 1, 1))
                        {
                            OnSelectRightButton();
                        }
                    }
                    else if (Time.timeScale == 0)
                    {
                        OnSelectRightButton();
                    }
                    break; 
                //确定暂停
                case 330:
                    if (isPress)
                    {
                        OnConfirmButtonClick();
                    }                  
                    break;
                //退出
                case 331:
                    // Exit keys open the exit dialog while the game runs; while paused, they do so
                    // only when the death, purchase-confirmation and buy-bomb dialogs are all
                    // closed.
                    if (Time.timeScale==1)
                    {
                        ExitButton();
                   }
                    else if (Time.timeScale == 0 && dieDialog.transform.localScale == new Vector3(0, 0, 0)
                        && SecondaryConfirmationBg.transform.localScale == new Vector3(0, 0, 0) && buyBombDialog.transform.localScale == new Vector3(0, 0, 0))
                    {
                        ExitButton();
                    }
                    break;
                //退出
                case 8:
                    if (Time.timeScale == 1)
                    {
                        ExitButton();
                    }
                    else if (Time.timeScale == 0 && dieDialog.transform.localScale == new Vector3(0, 0, 0)
                        && SecondaryConfirmationBg.transform.localScale == new Vector3(0, 0, 0) && buyBombDialog.transform.localScale == new Vector3(0, 0, 0))
                    {
                        ExitButton();
                    }
                    break;
                //确定
                case 10:
                    if (isPress)
                    {
                        OnConfirmButtonClick();
                    }                 
                    break;
                //退出
                case 27:
                    if (Time.timeScale == 1)
                    {
                        ExitButton();
                    }
                    else if (Time.timeScale == 0 && dieDialog.transform.localScale == new Vector3(0, 0, 0)
                         && SecondaryConfirmationBg.transform.localScale == new Vector3(0, 0, 0) && buyBombDialog.transform.localScale == new Vector3(0, 0, 0))
                    {
                        ExitButton();
                    }                 
                    break;
                //确定
                case 13:
                    if (isPress)
                    {
                        OnConfirmButtonClick();
                    }
                      
                    break;
            }
        }
        // Key-up restores the arrow flags and re-arms isPress for the three confirm codes.
        if (e.isKey && e.type == EventType.KeyUp)
        {
            int keyCodeNumber = (int)e.keyCode;
            switch (keyCodeNumber)
            {
                //向上
                case 273:
                    isUp = true;
                    break;
                //向下
                case 274:
                    isDown = true;
                    break;
                //向左
                case 276:
                    isLeft = true;
                    break;
                //向右
                case 275:
                    isRight = true;
                    break;
                case 10:
                    isPress = true;
                    break;
                case 13:
                    isPress = true;
                    break;
                case 330:
                    isPress = true;
                    break;
              

            }

        }
    }
    /// <summary>
    /// Set false after OnConfirmButtonClick dispatches a dialog action, and set back to true by
    /// OnGUI on key-up of codes 10, 13 and 330, so one press of a held key fires one action; most
    /// button handlers also check it.
    /// </summary>
    public bool isPress = true;

    /// <summary>
    /// 确认按键监听
    /// </summary>
    public void OnConfirmButtonClick()
    {
        // The stored button name picks the handler; buttons write their own names into "name" when
        // selected.
        nameInfo = PlayerPrefs.GetString("name");
        switch (nameInfo)
        {
            // An empty name means no dialog is active, so confirm releases a bomb, but only while
            // unpaused and while isBomb (set when the level ends) is false.
            case "":
                //游戏中按键
                if (!isBomb)
                {
                    if (Time.timeScale == 1)
                    {
                        PlayerContorller._instance.OnBombExplode();
                    }
                }         
                // Returns before the button sound, so bombs play no click.
                return;
            case "ResurrectionButton"://复活 按键
                ResurrectionButton();
                // Clearing isPress blocks a second dispatch until the key is released.
                isPress = false;
                break;
            case "ResurrectionCancelButton"://取消 按键
                OnCancelButton();
                isPress = false;
                break;
            case "PassButton": //下一关 按键
                OnCountineButtonClick();
                isPress = false;
                break;
            case "PassExitButton": //结算界面 按键
                OnCancelButton();
                isPress = false;
                break;
            case "RestButton": //本关未通过头盔结算 按键
                OnRestButton();
                isPress = false;
                break;
            case "BuyBombCancelButton": //购买炸弹界面 取消 按键
                OnBubomCancelButton();
                isPress = false;
                break;
            case "BuyButton": //购买炸弹 按键
                OnBuyButton();
                isPress = false;
                break;
            case "ExitConfirmButton": //确定退出按键
                ExitConfirmButton();
                isPress = false;
                break;
            case "ExitCancelButton": //取消退出按键
                ExitCancelButton();
                isPress = false;
                break;
            case "BuyGoodsButton":
                BuyGoods();
                isPress = false;
                break;
            case "CancelGoodsButton":
                CancelGoods();
                isPress = false;
                break;
            default:
                break;
        }
        // Every handled or unknown name except the empty one plays the button click.
        PositionInfo._instance.audio.clip = (AudioClip)Resources.Load("Audio/anniu");
        PositionInfo._instance.audio.Play();

    }

    /// <summary>
    /// 选择器左移
    /// </summary>
    void OnSelectLeftButton()
    {
        // Dialogs are checked in a fixed order of death, pass, buy-bomb, exit and purchase
        // confirmation, so only the first open one gets the new selection.
        if (dieDialog.transform.localScale==new Vector3(1,1,1))
        {
            dieDialogArray[0].Select();
        }
        else if (passDialog.transform.localScale == new Vector3(1, 1, 1))
        {
            // Moving left cycles 0 to 2, 1 to 0 and 2 to 1; the other index values change nothing.
            if (buttonCount == 0)
            {
                buttonCount = 2;
                passDialogArray[buttonCount].Select();
            }
            else if (buttonCount == 1)
            {
                buttonCount = 0;
                passDialogArray[buttonCount].Select();
            }
            else if (buttonCount == 2)
            {
                buttonCount = 1;
                passDialogArray[buttonCount].Select();
            }
        }
        else if (buyBombDialog.transform.localScale == new Vector3(1, 1, 1))
        {
            buyBombCancelArray[0].Select();
        }
        else if (exitDialog.transform.localScale==new Vector3(1,1,1))
        {
            exitBgArray[0].Select();
        }
        else if (SecondaryConfirmationBg.transform.localScale==new Vector3(1,1,1))
        {
            SecondaryConfirmationArray[0].Select();
        }
        // The select sound plays even when no dialog is open.
        PositionInfo._instance.audio.clip = (AudioClip)Resources.Load("Audio/xuankuang");
        PositionInfo._instance.audio.Play();
    }
    /// <summary>
    /// 选择框右移
    /// </summary>
    void OnSelectRightButton()
    {
        if (dieDialog.transform.localScale == new Vector3(1, 1, 1))
        {
            dieDialogArray[1].Select();
        }
        else if (passDialog.transform.localScale == new Vector3(1, 1, 1))
        {

            // Moving right cycles 0 to 1, 1 to 2 and 2 to 0.
            if (buttonCount == 0)
            {
                buttonCount = 1;
                passDialogArray[buttonCount].Select();
            }
            else if (buttonCount == 1)
            {
                buttonCount = 2;
                passDialogArray[buttonCount].Select();
            }
            else if (buttonCount == 2)
            {
                buttonCount = 0;
                passDialogArray[buttonCount].Select();
            }
        }
        else if (buyBombDialog.transform.localScale == new Vector3(1, 1, 1))
        {
            buyBombCancelArray[1].Select();
        }
        else if (exitDialog.transform.localScale == new Vector3(1, 1, 1))
        {
            exitBgArray[1].Select();
        }
        else if (SecondaryConfirmationBg.transform.localScale == new Vector3(1, 1, 1))
        {
            SecondaryConfirmationArray[1].Select();
        }
        PositionInfo._instance.audio.clip = (AudioClip)Resources.Load("Audio/xuankuang");
        PositionInfo._instance.audio.Play();
    }
    /// <summary>
    /// 退出按钮的回调方法
    /// </summary>
    public void ExitButton()
    {
        // An open gift-bag panel is closed and play resumes; otherwise, if the panel is hidden,
        // the game pauses and the exit dialog opens with its first button selected.
        if (giftBagGetBg.transform.localScale==new Vector3(1,1,1))
        {
            Time.timeScale = 1;
            giftBagGetBg.transform.localScale = new Vector3(0, 0, 0);
        }
        else if (giftBagGetBg.transform.localScale==new Vector3(0,0,0))
        {
            // Pausing first means Update's death check and FixedUpdate's clock both stop while the
            // exit dialog is up.
            Time.timeScale = 0;
            exitDialog.transform.localScale = new Vector3(1, 1, 1);
            for (int i = 0; i <= exitBgArray.Length - 1; i++)
            {
                exitBgArray[i].interactable = true;
            }
            exitBgArray[0].Select();
        }
        PositionInfo._instance.tanKuangAudio.clip = (AudioClip)Resources.Load("Audio/tanchuang");
        PositionInfo._instance.tanKuangAudio.Play();
    }
    /// <summary>
    /// 退出 确定按钮的回调方法
    /// </summary>
    public void ExitConfirmButton()
    {
        // Leaves the level without adding this level's gold to the saved total, then sets the same
        // static flags as OnCancelButton.
        Time.timeScale = 1;
        isReturn = true;
        Resources.UnloadUnusedAssets();
        PlayerContorller.isBombFree = true;
        PlayerContorller.isGetBomb = true;
        System.GC.Collect();
        Application.LoadLevel("Excess");           
        
    }
    /// <summary>
    /// 退出 取消按钮的回调方法
    /// </summary>
    public void ExitCancelButton()
    {
        // Disabling the exit buttons keeps them from being selected after the dialog is scaled
        // back to zero.
        Time.timeScale = 1;
        for (int i = 0; i <= exitBgArray.Length - 1; i++)
        {
            exitBgArray[i].interactable = false;
        }
        exitDialog.transform.localScale = new Vector3(0, 0, 0);
    }
    /// <summary>
    /// Boss死亡后的规则
    /// </summary>
    public void BossDeath()
    {
        // Update calls this every frame after the pass wait, so the cleanup below is guarded by
        // isSave and the player movement steps a little on each call.
        if (GameObject.FindGameObjectWithTag("Player")!=null)
        {
            // Stops background scrolling and player firing, empties the bullet, explosion and
            // enemy pools, and ends the WaveEnemy coroutine through StopAllCoroutines.
            if (isSave)
            {
                for (int i = 0; i < BgArray.Length; i++)
                {
                    BgArray[i].GetComponent<BgMove>().enabled = false;
                }
                for (int i = 0; i <= BulletsFire._instance.bullet.Count - 1; i++)
                {
                    BulletsFire._instance.bullet.Remove(BulletsFire._instance.bullet[i]);
                }
                BulletsFire._instance.bullet.Clear();
                GameObject.FindGameObjectWithTag("Player").GetComponent<BulletsFire>().enabled = false;
                for (int a = 0; a < death.Count; a++)
                {
                    death.Remove(death[a].gameObject);
                }
                death.Clear();
                for (int i = 0; i < enemyObject.Count; i++)
                {
                    enemyObject.Remove(enemyObject[i]);
                }
                enemyObject.Clear();
                StopAllCoroutines();
                isSave = false;
            }

            //新关卡解锁 并保存关卡数量
            if (int.Parse(countInfo) < xuhao && xuhao != 40)
            {
                // Unlocks the next sequence; for example a saved passcount of 5 with xuhao 6
                // stores "6". A smaller or equal xuhao, or 40, leaves it unchanged.
                PlayerPrefs.SetString("passcount", xuhao.ToString());
                PlayerPrefs.Save();
            }
            // isMove false stops arrow input in OnGUI, and isClmap false arms Update's check for x
            // ≥ 12.
            isMove = false;
            isClmap = false;
            GameObject planesObj = GameObject.FindGameObjectWithTag("Player");
            PlayerContorller._instance.AnimPlay("isRight");
            // Steps the player toward x = 12 at 8 units per second; at 60 fps that is about 0.133
            // per call, so starting from x = 0 it takes about 90 frames.
            planesObj.transform.position = new Vector2(Mathf.MoveTowards(planesObj.transform.position.x, 12, 8f * Time.deltaTime), planesObj.transform.position.y);
        }
    }
    /// <summary>
    /// 玩家复活方法
    /// </summary>
    void PlayerResurrection()
    {
        // Uses the same plane ID ranges as Start but respawns at x = -7 and leaves playerIndex
        // unchanged.
        if (int.Parse(fightPlane) >= 100101 && int.Parse(fightPlane) <= 100110)
        {
            Instantiate(Resources.Load("Player/100101"), new Vector3(-7, 0, 0), Quaternion.identity);
        }
        else if (int.Parse(fightPlane) >= 100201 && int.Parse(fightPlane) <= 100210)
        {
            Instantiate(Resources.Load("Player/100201"), new Vector3(-7, 0, 0), Quaternion.identity);
        }
        else if (int.Parse(fightPlane) >= 100301 && int.Parse(fightPlane) <= 100310)
        {
            Instantiate(Resources.Load("Player/100301"), new Vector3(-7, 0, 0), Quaternion.identity);
        }
        // Stops any sound still playing on the shared effect source.
        PositionInfo._instance.audio.Stop();
    }
    /// <summary>
    /// 物品购买失败时 取消时
    /// </summary>
    public void OnCancelBuyGiftBagButton()
    {
        // Hides the gift-bag purchase panel and resumes play.
        giftBagBuyBg.transform.localScale = new Vector3(0, 0, 0);
        Time.timeScale = 1;
    }
    public void BuyGoods()
    {
        // Only the exact text "600" selects item "4"; any other text selects item "8".
        if (moneyInfo.text=="600")
        {
            IGamePay._user.userBuy("4");
        }
        else
        {
            IGamePay._user.userBuy("8");
        }
    }
    public void CancelGoods()
    {
        // Closes the purchase confirmation; if the death dialog had been shown, it also leaves the
        // level through OnCancelButton.
        Time.timeScale = 1;
        iTween.ScaleTo(SecondaryConfirmationBg, new Vector3(0, 0, 0), .2f);
        PlayerPrefs.SetString("name", string.Empty);
        PlayerPrefs.Save();
        // OnCancelButton still checks isPress, which is true at this point when called from
        // OnConfirmButtonClick because isPress is cleared only afterwards.
        if (isReturnHp)
        {
            OnCancelButton();
        }

    }
    /// <summary>
    /// 购买炸弹
    /// </summary>
    public void BuyBomb()
    {
        // Does nothing unless Start has set ButtonSelect.isFight.
        if (ButtonSelect.isFight)
        {
            // Adds three to the shown bomb count; for example "1" becomes "4". The text must be an
            // integer string.
            int s = int.Parse(bombInfo.text) + 3;
            bombInfo.text = s.ToString();
            buyBombDialog.localScale = new Vector3(0, 0, 0);
            buyBombCancelArray[0].GetComponent<Button>().interactable = false;
            buyBombCancelArray[1].GetComponent<Button>().interactable = false;
            Time.timeScale = 1;
            iTween.ScaleTo(SecondaryConfirmationBg, new Vector3(0, 0, 0), .2f);
            buyButton.interactable = false;
            bombCanaelButton.interactable = false;
            // Arms the free-bomb sequence in Update, which fires 0.3 s later once a player exists.
            isFree = true;
            iTween.ScaleTo(bombHint, new Vector3(1, 1, 1), 1);
            isReturnHp = false;
        }
    }
    /// <summary>
    /// 购买 头盔
    /// </summary>
    public void BuyHp()
    {
        // Resumes play, closes the death dialog and the confirmation, and restarts the main music.
        Time.timeScale = 1;
        dieDialog.localScale = new Vector3(0, 0, 0);
        iTween.ScaleTo(SecondaryConfirmationBg, new Vector3(0, 0, 0), .2f);
        dieDialogArray[0].GetComponent<Button>().interactable = false;
        dieDialogArray[1].GetComponent<Button>().interactable = false;
        PositionInfo._instance.main.Play();
        PlayerPrefs.SetString("name", string.Empty);
        PlayerPrefs.Save();
        // Turning the AudioSource off and on stops whatever clip it was playing.
        PositionInfo._instance.audio.enabled = false;
        PositionInfo._instance.audio.enabled = true;
            // Update respawns the player 0.5 s later; isDisappear is cleared about 0.1 s into that
            // wait.
            isResurgence = true;
           
            isDisappear = true;
            iTween.ScaleTo(bombHint, new Vector3(1, 1, 1), 1);
            isReturnHp = false;
    }
    /// <summary>
    /// 通关时 二级开放界面解锁
    /// </summary>
    void PassLevel()
    {
        // Advances the saved level: x001 to x007 move to the next number (for example 1003 becomes
        // 1004), and x008 moves to the first level of the next thousand (for example 2008 becomes
        // 3001). 5008 becomes "12", and any other ID leaves the save unchanged.
        int count = int.Parse(PlayerPrefs.GetString("level"));
        switch (count)
        {
            case 1001:
            case 1002:
            case 1003:
            case 1004:
            case 1005:
            case 1006:
            case 1007:        
            case 2001:        
            case 2002:      
            case 2003:     
            case 2004:
            case 2005:       
            case 2006:      
            case 2007:          
            case 3001:         
            case 3002:                  
            case 3003:                 
            case 3004:
            case 3005:                  
            case 3006:                  
            case 3007:   
            case 4001:
            case 4002:
            case 4003:
            case 4004:
            case 4005:
            case 4006:
            case 4007:
            case 5001:
            case 5002:
            case 5003:
            case 5004:
            case 5005:
            case 5006:
            case 5007:
                //刷新关卡
                PlayerPrefs.SetString("level", (count + 1).ToString());
                // OnCountineButtonClick rereads "level" right after this, so the saved value must
                // be written here.
                PlayerPrefs.Save();
                isSave = false;
                break;
            case 1008:
                PlayerPrefs.SetString("level","2001");
                PlayerPrefs.Save();
                isSave = false;
                break;
            case 2008:            
                PlayerPrefs.SetString("level","3001");
                PlayerPrefs.Save();
                isSave = false;
                break;
            case 3008:
                PlayerPrefs.SetString("level", "4001");
                PlayerPrefs.Save();
                isSave = false;
                break;
            case 4008:
                PlayerPrefs.SetString("level", "5001");
                PlayerPrefs.Save();
                isSave = false;
                break;
            case 5008:
                // "12" is the value OnCountineButtonClick checks for.
                PlayerPrefs.SetString("level", "12");
                PlayerPrefs.Save();
                isSave = false;
                break;
        }
    }



    public void UpgradeScore(int score)
    {
        // scoreInfo is kept apart from grade and is written to scoreText, which Update copies into
        // passScore.
        scoreInfo = scoreInfo + score;
        scoreText.text = "" + scoreInfo;
    }
    /// <summary>
    /// Reuses the first inactive pooled enemy whose name is count plus "(Clone)", resetting its
    /// health, flags, movement state and start position before activating it; otherwise it
    /// instantiates "Enemy1/" plus count.
    /// </summary>
    public void EnemyObjectManage(Vector3 pos, int count, int move)
    {
        for (int i = 0; i < enemyObject.Count; i++)
        {
            if (enemyObject[i].name == count + "(Clone)" && !enemyObject[i].activeSelf)
            {
                // Restores full health from startHp, because a pooled enemy keeps the HP it had
                // when it was deactivated.
                enemyObject[i].GetComponent<EnemyContorller>().hp = enemyObject[i].GetComponent<EnemyContorller>().startHp;
                enemyObject[i].GetComponent<EnemyContorller>().isDrop = true;
                enemyObject[i].GetComponent<EnemyContorller>().isBruise = false;
                enemyObject[i].GetComponent<EnemyContorller>().isTouch = false;

                enemyObject[i].GetComponent<SpriteRenderer>().color = Color.white;
                enemyObject[i].transform.position = pos;
                enemyObject[i].gameObject.SetActive(true);
                enemyObject[i].GetComponent<EnemyMove>().enabled = true;
                enemyObject[i].GetComponent<EnemyMove>().luoji = move;
                enemyObject[i].GetComponent<EnemyMove>().isStartPos = true;
                enemyObject[i].GetComponent<EnemyMove>().isClose = true;
                enemyObject[i].GetComponent<EnemyMove>().isFace = true;
                enemyObject[i].GetComponent<EnemyMove>().isFrist = true;
                enemyObject[i].GetComponent<EnemyMove>().isUp = false;
                enemyObject[i].GetComponent<EnemyMove>().isDown = false;
                enemyObject[i].GetComponent<EnemyMove>().isCenter = false;
                enemyObject[i].GetComponent<EnemyMove>().isEnd = false;
                enemyObject[i].GetComponent<EnemyMove>().isArc = false;
                enemyObject[i].GetComponent<EnemyMove>().isSecond = false;
                enemyObject[i].GetComponent<EnemyMove>().isStart = false;
                enemyObject[i].GetComponent<EnemyMove>().isUpMove = false;
                enemyObject[i].GetComponent<EnemyMove>().isDownMove = false;
                enemyObject[i].GetComponent<EnemyMove>().PosX = pos.x;
                enemyObject[i].GetComponent<EnemyMove>().PosY = pos.y;
                // period and lSportCount are reset to 6 and 3 on every reuse.
                enemyObject[i].GetComponent<EnemyMove>().period = 6;
                enemyObject[i].GetComponent<EnemyMove>().lSportCount = 3;
                return;
            }
        }
        // A freshly instantiated enemy is added to the pool with only the position given here.
        GameObject a = Instantiate(Resources.Load("Enemy1/" + count), pos, Quaternion.identity) as GameObject;
        enemyObject.Add(a);
    }
    public void DropObjectManage(Vector3 pos, Quaternion rotation, int wupinID, int goldNumber)
    {
        for (int i = 0; i < drop.Count; i++)
        {
            // The null check skips destroyed entries; reuse needs an inactive object with the same
            // item ID name.
            if (drop[i].gameObject != null && !drop[i].activeSelf && drop[i].name == wupinID + "(Clone)")
            {
                drop[i].transform.position = pos;
                drop[i].transform.rotation = rotation;
                drop[i].gameObject.SetActive(true);
                drop[i].gameObject.GetComponent<EnemyMove>().grades = goldNumber;
                return;
            }
        }
        // Item prefabs load from the same Enemy1 folder as enemies, and the gold value goes into
        // EnemyMove.grades.
        GameObject a = Instantiate(Resources.Load("Enemy1/" + wupinID), pos, rotation) as GameObject;       
        a.GetComponent<EnemyMove>().grades = goldNumber;
        drop.Add(a);
    }
    public void DeathObject(Vector3 pos)
    {
        for (int i = 0; i < death.Count; i++)
        {
            // All explosions come from one prefab, so any inactive entry is reused without
            // checking its name.
            if (!death[i].activeSelf)
            {
                death[i].transform.position = pos;
                death[i].SetActive(true);
                return;
            }
        }
        // The pool grows only when every existing explosion is still active.
        GameObject a = Instantiate(Resources.Load("BossDeath/Explode3"), pos, Quaternion.identity) as GameObject;
        death.Add(a);
    }
}
