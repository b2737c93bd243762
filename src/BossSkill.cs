/*
 * Runs a boss's attacks. Start reads the boss's five skill slots from the enemy and skill tables
 * into trajectory ids, cooldowns and cannon indices. Each physics step, FixedUpdate advances a
 * timer for every slot whose attack flag is set and passes that time to SkillSelect, which picks
 * one pattern method by trajectory id. A pattern fires either in time windows one physics step
 * wide or once per step under a counter, and its last shot clears the slot's flag so FixedUpdate
 * zeroes the timer for the next volley. Most patterns place projectiles through ObjectManage,
 * which reuses inactive clones from a shared list before creating new ones; a few instantiate
 * directly. Several shot counters are fields shared by more than one pattern.
 */
using System.Collections.Generic;
using UnityEngine;

public class BossSkill : MonoBehaviour
{
    /// <summary>
    /// Holds the prefab most recently loaded by SkillFree29, SkillFree32 or SkillFree33. Each of
    /// them reloads it from Resources before instantiating, so the value left here between calls is
    /// never relied on.
    /// </summary>
    public GameObject go;
    public GameObject goBullet;

    #region 控制技能C#变量
    public float skillCount01;                     //技能发射计数01
    public float skillCount02;                     //技能发射计数02
    public float skillCount03;                     //技能发射计数03
    public float skillCount04;                     //技能发射计数04
    public float skillCount05;                     //技能发射计数05
    public float skillCount06;                     //技能发射计数06
    public bool isSkill1;                          //是否播放动画01
    public bool isSkill2;                          //是否播放动画02
    public bool isSkill3;                          //是否播放动画03
    public bool isSkill4;                          //是否播放动画04
    public bool isSkill5;                          //是否播放动画05
    public float count;
    #endregion

    #region 发射物体位置C#变量
    /// <summary>
    /// Indexed by each slot's pao value from the enemy table. Every pattern except SkillFree36
    /// reads shotSpawn[pao], so each pao in use must be a valid index into this array, or the first
    /// firing step of that slot throws IndexOutOfRangeException.
    /// </summary>
    public Transform[] shotSpawn;                  //发射锚点
    /// <summary>
    /// Looked up once in Awake and never refreshed. If no active object tagged Player exists at
    /// that moment it stays null, and the aiming patterns SkillFree05, 08, 11 and 28 then fire
    /// nothing.
    /// </summary>
    Transform playerPos;                           //主角位置
    #endregion

    /// <summary>
    /// Pool shared by every pattern that goes through ObjectManage. Entries are matched by clone
    /// name, so clones of different trajectory ids sit in the same list. The list only grows:
    /// ObjectManage adds each new instance and never removes one.
    /// </summary>
    public List<GameObject> bullet = new List<GameObject>();//弹道列表

    /// <summary>
    /// A +90° turn about z, built in Awake. Most patterns multiply it after the anchor or boss
    /// rotation so the projectile is turned a quarter turn from that anchor. Fire02 and Fire03
    /// declare a local q that hides this field.
    /// </summary>
    private Quaternion q;                           //四元数
    /// <summary>
    /// SkillFree08 and SkillFree28 declare locals with this name, so they neither read nor write
    /// this field.
    /// </summary>
    private Quaternion q2;

    //技能ID
    public int jineng1;
    /// <summary>
    /// Skill ids copied from the enemy table in Start. A 0 in slots 2 to 5 means the slot's skill
    /// lookup is skipped entirely.
    /// </summary>
    public int jineng2;
    public int jineng3;
    public int jineng4;
    public int jineng5;

    //弹道ID
    public int dandao1;
    /// <summary>
    /// Trajectory ids that SkillSelect switches on, one per slot. A value of 3036 also makes Start
    /// fill id from that skill's daodan string.
    /// </summary>
    public int dandao2;
    public int dandao3;
    public int dandao4;
    public int dandao5;

    //子弹ID
    public int zidan1;
    public int zidan2;
    public int zidan3;
    public int zidan4;
    public int zidan5;

    //优先级
    private int youxianji1;
    private int youxianji2;
    private int youxianji3;
    private int youxianji4;
    private int youxianji5;

    //技能cd
    public float cd1;
    public float cd2;
    public float cd3;
    public float cd4;
    public float cd5;
    public float cd6 = 18;

    /// <summary>
    /// Interval in seconds between volleys for SkillFree09, 19, 21, 32 and 33. With 0.3, shot n of
    /// SkillFree19 fires once the slot timer reaches 0.3·n, and shot n of SkillFree32 and 33 fires
    /// at 0.3·(n−1), because their counters start at 1.
    /// </summary>
    private float freeRote = 0.3f;
    /// <summary>
    /// Must be 1 when a SkillFree32 volley begins, because that pattern places its first window at
    /// freeRote·(laserCount−1). The pattern restores the value itself when its volley ends.
    /// </summary>
    private int laserCount = 1;
    /// <summary>
    /// Same starting rule as laserCount, for SkillFree33.
    /// </summary>
    private int laserTimer = 1;

    /// <summary>
    /// Assigned only at the end of Start. Until this component's Start has run, it holds whatever
    /// instance was assigned last, or null.
    /// </summary>
    public static BossSkill _instance;//技能脚本
    private float freeTime;//计时
    private bool isLaser;
    private float f;//计时
    /// <summary>
    /// Per-step shot counter shared by SkillFree07 (20 shots) and SkillFree23 (12 shots). Each
    /// resets it to 0 when it finishes, so two slots running these patterns at the same time
    /// advance one shared count.
    /// </summary>
    private int spiralCount;//速射计数器
    /// <summary>
    /// Pair counter for SkillFree10. It runs 0 to 10 and is reset to 0 on the call that ends the
    /// volley.
    /// </summary>
    private int duplexCount;//双面速射
    /// <summary>
    /// Shot counter for SkillFree11. It is shared by all three of that method's direction branches
    /// and reset to 0 after seven shots.
    /// </summary>
    private int arcCount;//弧形发射
    /// <summary>
    /// Window counter shared by SkillFree12 (limit 15), SkillFree19 and SkillFree25 (limit 10).
    /// Because the window time is derived from it, one pattern advancing it shifts the next window
    /// of any other pattern running at the same time.
    /// </summary>
    private int linearCount;//环绕发射
    /// <summary>
    /// Shot counter for SkillFree21. It runs 0 to 5 and then 6, which ends the volley and sets it
    /// back to 0.
    /// </summary>
    private int angleCount;//角度发射
    private int arcdDirect;//半弧型方向
    private float timer;//计时器
    #region 导弹预警数据
    public float posY;//导弹Y值
    /// <summary>
    /// Overwritten for each entry while SkillFree36 loops over id. After a volley these fields hold
    /// only the last entry's warning coordinates.
    /// </summary>
    private float fristWarningPosX;
    private float fristWarningPosY;
    private float secondWarningPosX;
    private float secondWarningPosY;
    /// <summary>
    /// Launch coordinates parsed by SkillFree36 in its second phase. Like the warning fields, only
    /// the last entry's values remain afterward.
    /// </summary>
    private float MissleposX;
    private float MissleposY;
    private int index;
    #endregion
    Animator anima;//动画组件

    #region 控制发射C#变量
    /// <summary>
    /// A slot is active while its flag is true. Attack1 to Attack5 set the flags, and each pattern
    /// clears its own slot's flag on its final shot. While a flag is set, FixedUpdate advances the
    /// matching attackTime.
    /// </summary>
    bool isAttack1;
    bool isAttack2;
    bool isAttack3;
    bool isAttack4;
    bool isAttack5;
    private bool isAttack = true;
    /// <summary>
    /// Seconds since the slot's flag was set, counted in physics steps. FixedUpdate adds
    /// fixedDeltaTime before calling SkillSelect, so a pattern's first call sees one step (0.02 s
    /// with Unity's default step), not 0.
    /// </summary>
    private float attackTime1;
    private float attackTime2;
    private float attackTime3;
    private float attackTime4;
    private float attackTime5;
    private bool isCD;
    private bool isFrie;
    #endregion

    /// <summary>
    /// −90° about z, set in Start. Fire01 follows it with a 180° turn, so its net rotation is +90°
    /// on top of the anchor's, the same turn q gives.
    /// </summary>
    Quaternion q1;
    string daodanInfo;
    string zuobiao;
    string daodanzuobiao;
    /// <summary>
    /// Entries of the daodan string of the last slot, taken in order 1 to 5, whose trajectory is
    /// 3036. It stays null when no slot has that trajectory. SkillFree36, its only reader here, is
    /// reached from FixedUpdate only for a slot with that trajectory.
    /// </summary>
    string[] id;//满足条件的弹道id
    /// <summary>
    /// The split "x,y" pair most recently parsed by SkillFree36, with index 0 as x and index 1 as
    /// y.
    /// </summary>
    string[] zuobiaoNum;//弹道偏移和间距的坐标

    #region 怪物配置表信息
    /// <summary>
    /// Cannon indices from the enemy table. Each is passed with its slot to SkillSelect and used as
    /// the index into shotSpawn.
    /// </summary>
    private int pao1;
    private int pao2;
    private int pao3;
    private int pao4;
    private int pao5;
    #endregion

    private int ObjdandaoID;

    #region Awake
    /// <summary>
    /// Runs before Start, so playerPos and q are ready before the first FixedUpdate. Both are set
    /// only here.
    /// </summary>
    void Awake()
    {
        #region 初始化数据
        // FindWithTag returns only active objects. When none is tagged Player, the lookup is
        // skipped and playerPos stays null for the life of this component.
        if (GameObject.FindWithTag("Player") != null)
        {
            playerPos = GameObject.FindWithTag("Player").GetComponent<Transform>();
        }
        q = Quaternion.Euler(new Vector3(0, 0, 90));
        #endregion
    }
    #endregion
    /// <summary>
    /// Fills every slot from the tables. Unity calls Start before this component's first
    /// FixedUpdate, so the slots are configured before any pattern can run.
    /// </summary>
    void Start()
    {
        #region 获取动画组件
        anima = GetComponent<Animator>();
        #endregion

        #region 获取Boss配置表信息
        // bossID is a string. int.Parse throws FormatException on anything but a whole number,
        // which would stop Start before any slot or _instance is set.
        string key = GameContorller._instance.bossID;
        int ID = int.Parse(key);
        EnemyInfo s_enemyInfo = GameConfigure.enemyData.getEnemyInfoForID(ID);
        // Slot n takes jinengIDn and paon together, so a skill and the cannon it fires from are
        // always paired by index.
        jineng1 = s_enemyInfo.jinengID1;
        jineng2 = s_enemyInfo.jinengID2;
        jineng3 = s_enemyInfo.jinengID3;
        jineng4 = s_enemyInfo.jinengID4;
        jineng5 = s_enemyInfo.jinengID5;
        pao1 = s_enemyInfo.pao1;
        pao2 = s_enemyInfo.pao2;
        pao3 = s_enemyInfo.pao3;
        pao4 = s_enemyInfo.pao4;
        pao5 = s_enemyInfo.pao5;
        #endregion

        #region 给弹道赋ID，技能CD
        //给弹道赋值
        // Skill 1 is always looked up, even when its id is 0. Slots 2–5 are skipped when their id
        // is 0, which leaves their trajectory at 0, a value SkillSelect ignores.
        SkillInfo s_skillInfo = GameConfigure.skillData.getSkillInfoForID(jineng1);
        dandao1 = s_skillInfo.dandaoID;
        zidan1 = s_skillInfo.zidan1;
        cd1 = s_skillInfo.cd;
        // For the missile barrage 3036, the skill's daodan text is a comma-separated list of
        // dandoh table ids; for example "11,12" gives id = {"11","12"}. A later slot with the same
        // trajectory overwrites id, so only the last slot's list survives.
        if (dandao1 == 3036)
        {
            daodanInfo = s_skillInfo.daodan;
            id = daodanInfo.Split(new char[] { ',' });

        }
        //给弹道赋值
        if (jineng2 != 0)
        {
            SkillInfo s_skillInfo2 = GameConfigure.skillData.getSkillInfoForID(jineng2);
            dandao2 = s_skillInfo2.dandaoID;
            zidan2 = s_skillInfo2.zidan1;
            cd2 = s_skillInfo2.cd;
            if (dandao2 == 3036)
            {
                daodanInfo = s_skillInfo2.daodan;
                id = daodanInfo.Split(new char[] { ',' });

            }
        }

        //给弹道赋值
        if (jineng3 != 0)
        {
            SkillInfo s_skillInfo3 = GameConfigure.skillData.getSkillInfoForID(jineng3);
            dandao3 = s_skillInfo3.dandaoID;
            zidan3 = s_skillInfo3.zidan1;
            cd3 = s_skillInfo3.cd;
            if (dandao3 == 3036)
            {
                daodanInfo = s_skillInfo3.daodan;
                id = daodanInfo.Split(new char[] { ',' });

            }
        }

        //给弹道赋值
        if (jineng4 != 0)
        {

            SkillInfo s_skillInfo4 = GameConfigure.skillData.getSkillInfoForID(jineng4);
            dandao4 = s_skillInfo4.dandaoID;
            zidan4 = s_skillInfo4.zidan1;
            cd4 = s_skillInfo4.cd;
            if (dandao4 == 3036)
            {
                daodanInfo = s_skillInfo4.daodan;
                id = daodanInfo.Split(new char[] { ',' });

            }
        }
        //给弹道赋值
        if (jineng5 != 0)
        {

            SkillInfo s_skillInfo5 = GameConfigure.skillData.getSkillInfoForID(jineng5);
            dandao5 = s_skillInfo5.dandaoID;
            zidan5 = s_skillInfo5.zidan1;
            cd5 = s_skillInfo5.cd;
            if (dandao5 == 3036)
            {
                daodanInfo = s_skillInfo5.daodan;
                id = daodanInfo.Split(new char[] { ',' });
            }
        }
        #endregion

        // Fire01 relies on this value; it is never changed after Start.
        q1 = Quaternion.Euler(new Vector3(0, 0, -90));

        // Published last, after every slot has been filled.
        _instance = this;
    }


    void Update()
    {
    }

    /// <summary>
    /// Polls slots 1 to 5 in that order every physics step. A slot with its flag set adds one step
    /// to its timer and hands the new time to SkillSelect. A slot whose flag is clear has its timer
    /// held at 0, so the next volley starts from the beginning.
    /// </summary>
    void FixedUpdate()
    {
        #region 技能1
        if (isAttack1)
        {
            // Incremented before the call, so the first call after Attack1 sees exactly
            // fixedDeltaTime. The patterns' first window, 0 to fixedDeltaTime, expects that value,
            // and SkillFree04's equality test needs it.
            attackTime1 += Time.fixedDeltaTime;
            SkillSelect(attackTime1, cd1, dandao1, 1, pao1);
        }
        else
        {
            // The reset comes on the step after a pattern clears isAttack1, so the volley's final
            // call still saw the full elapsed time.
            attackTime1 = 0;
        }
        #endregion

        #region 技能2
        // Slots 2 to 5 repeat slot 1 exactly, each with its own timer, cooldown, trajectory and
        // cannon index.
        if (isAttack2)
        {
            attackTime2 += Time.fixedDeltaTime;
            SkillSelect(attackTime2, cd2, dandao2, 2, pao2);

        }
        else
        {
            attackTime2 = 0;

        }
        #endregion

        #region 技能3
        if (isAttack3)
        {
            attackTime3 += Time.fixedDeltaTime;
            SkillSelect(attackTime3, cd3, dandao3, 3, pao3);

        }
        else
        {
            attackTime3 = 0;
        }
        #endregion

        #region 技能4
        if (isAttack4)
        {
            attackTime4 += Time.fixedDeltaTime;
            SkillSelect(attackTime4, cd4, dandao4, 4, pao4);

        }
        else
        {
            attackTime4 = 0;
        }
        #endregion

        #region 技能5
        if (isAttack5)
        {
            attackTime5 += Time.fixedDeltaTime;
            SkillSelect(attackTime5, cd5, dandao5, 5, pao5);

        }
        else
        {
            attackTime5 = 0;

        }
        #endregion

    }

    #region 技能逻辑
    #region 固定弹道定时器
    //速射：
    //接口参数说明
    //此弹道特点：通过定时器实现子弹更新发射
    //skillcount：定时器
    //cd：弹道技能冷却
    //i ：Attack1，Attack2序号
    //dandao：弹道ID
    //pao ：发射子弹序号
    private void SkillFree01(float skillcount, float cd, int i, int dandao, int pao)
    {
        // Fires once, on the first physics step of the volley (timer between 0 and one step), and
        // clears the flag in the same call, so the volley lasts a single step. Trajectory ids
        // 3001, 3022, 3026 and 3037 all use this pattern.
        if (skillcount <= Time.fixedDeltaTime && skillcount >= 0)
        {
            Debug.Log(111111);
            ObjectManage(dandao, shotSpawn[pao].position, shotSpawn[pao].rotation * q);
            // Clearing the slot's own flag ends the volley: on the next step FixedUpdate resets
            // that slot's timer to 0. Every pattern in this class ends with this same switch on i.
            switch (i)
            {
                case 1:
                    isAttack1 = false;
                    break;
                case 2:
                    isAttack2 = false;
                    break;
                case 3:
                    isAttack3 = false;
                    break;
                case 4:
                    isAttack4 = false;
                    break;
                case 5:
                    isAttack5 = false;
                    break;

            }
            isCD = true;
        }
    }
    //随机偏移速度：
    //接口参数说明
    //此弹道特点：通过定时器实现子弹更新发射
    //skillcount：定时器
    //cd：弹道技能冷却
    //i ：Attack1，Attack2序号
    //dandao：弹道ID
    //pao ：发射子弹序号
    private void SkillFree02(float skillcount, float cd, int i, int dandao, int pao)
    {
        // Five shots from one anchor, 0.3 s apart, at 0, 0.3, 0.6, 0.9 and 1.2 s. Each window is
        // [t, t + fixedDeltaTime], so with a 0.02 s step the second shot fires on the step whose
        // timer lies in 0.30–0.32. Ids 3002, 3013–3017, 3020 and 3024 share this method and differ
        // only in the prefab loaded for the id.
        if (skillcount <= Time.fixedDeltaTime && skillcount >= 0)
        {
            ObjectManage(dandao, shotSpawn[pao].position, shotSpawn[pao].rotation * q);
        }
        if (skillcount <= Time.fixedDeltaTime + 0.3f && skillcount >= 0.3f)
        {
            ObjectManage(dandao, shotSpawn[pao].position, shotSpawn[pao].rotation * q);
        }
        if (skillcount <= Time.fixedDeltaTime + 0.6f && skillcount >= 0.6f)
        {
            ObjectManage(dandao, shotSpawn[pao].position, shotSpawn[pao].rotation * q);
        }
        if (skillcount <= Time.fixedDeltaTime + 0.9f && skillcount >= 0.9f)
        {
            ObjectManage(dandao, shotSpawn[pao].position, shotSpawn[pao].rotation * q);
        }
        // Only the 1.2 s window ends the volley.
        if (skillcount <= Time.fixedDeltaTime + 1.2f && skillcount >= 1.2f)
        {
            ObjectManage(dandao, shotSpawn[pao].position, shotSpawn[pao].rotation * q);
            switch (i)
            {
                case 1:
                    isAttack1 = false;
                    break;
                case 2:
                    isAttack2 = false;
                    break;
                case 3:
                    isAttack3 = false;
                    break;
                case 4:
                    isAttack4 = false;
                    break;
                case 5:
                    isAttack5 = false;
                    break;
            }
            isCD = true;
        }
    }
    //奇偶提速：
    //接口参数说明
    //此弹道特点：通过定时器实现子弹更新发射
    //skillcount：定时器
    //cd：弹道技能冷却
    //i ：Attack1，Attack2序号
    //dandao：弹道ID
    //pao ：发射子弹序号
    private void SkillFree03(float skillcount, float cd, int i, int dandao, int pao)
    {
        // Same single-shot, single-step timing as SkillFree01, without the log call.
        if (skillcount <= Time.fixedDeltaTime && skillcount >= 0)
        {
            ObjectManage(dandao, shotSpawn[pao].position, shotSpawn[pao].rotation * q);
            switch (i)
            {
                case 1:
                    isAttack1 = false;
                    break;
                case 2:
                    isAttack2 = false;
                    break;
                case 3:
                    isAttack3 = false;
                    break;
                case 4:
                    isAttack4 = false;
                    break;
                case 5:
                    isAttack5 = false;
                    break;
            }
            isCD = true;
        }
    }
    //简单连续直线：
    //接口参数说明 
    //此弹道特点：通过定时器实现子弹更新发射
    //skillcount：定时器
    //cd：弹道技能冷却
    //i ：Attack1，Attack2序号
    //dandao：弹道ID
    //pao ：发射子弹序号
    private void SkillFree04(float skillcount, float cd, int i, int dandao, int pao)
    {
        // Both bounds equal fixedDeltaTime, so this fires only when the timer is exactly one step.
        // That holds on the first call, because FixedUpdate sets the timer to 0 + fixedDeltaTime
        // just before calling.
        if (skillcount <= Time.fixedDeltaTime && skillcount >= 0 + Time.fixedDeltaTime)
        {
            ObjectManage(dandao, shotSpawn[pao].transform.position, shotSpawn[pao].rotation * q);
            switch (i)
            {
                case 1:
                    isAttack1 = false;
                    break;
                case 2:
                    isAttack2 = false;
                    break;
                case 3:
                    isAttack3 = false;
                    break;
                case 4:
                    isAttack4 = false;
                    break;
                case 5:
                    isAttack5 = false;
                    break;
            }
            isCD = true;
        }
    }
    //简单连续直线：
    //接口参数说明
    //此弹道特点：通过定时器实现子弹更新发射
    //skillcount：定时器
    //cd：弹道技能冷却
    //i ：Attack1，Attack2序号
    //dandao：弹道ID
    //pao ：发射子弹序号
    private void SkillFree05(float skillcount, float cd, int i, int dandao, int pao)
    {
        // While playerPos is null the whole body is skipped, including the flag clear, so the
        // slot's timer keeps growing without firing.
        if (playerPos != null)
        {
            //获取主角位置
            Vector3 FromP = playerPos.position;
            //获取射线终点的位置
            Vector3 ToP = shotSpawn[pao].transform.position;
            //通过两个确定一条射线
            Vector3 normal = new Vector3(0, 0, Mathf.Atan2(ToP.y - FromP.y, ToP.x - FromP.x) * Mathf.Rad2Deg);
            //将向量转换为四元数 
            Quaternion q3 = Quaternion.Euler(normal);
            // The aim angle is atan2 of the vector from the player to the anchor, in degrees about
            // z. With the player at (0,0) and the anchor at (5,0) it is 0°, so the shot gets the
            // boss rotation plus q's 90°. With the anchor at (0,5) it is 90°, for 180° in total.
            // The angle is recomputed every step, so the shots at 0, 0.3 and 0.6 s follow a moving
            // player.
            if (skillcount <= Time.fixedDeltaTime && skillcount >= 0)
            {
                ObjectManage(dandao, shotSpawn[pao].position, this.transform.rotation * q3 * q);
                isFrie = true;
            }
            if (skillcount <= Time.fixedDeltaTime + 0.3f && skillcount >= 0.3f)
            {
                ObjectManage(dandao, shotSpawn[pao].position, this.transform.rotation * q3 * q);
            }
            if (skillcount <= Time.fixedDeltaTime + 0.6f && skillcount >= 0.6f)
            {
                ObjectManage(dandao, shotSpawn[pao].position, this.transform.rotation * q3 * q);
                switch (i)
                {
                    case 1:
                        isAttack1 = false;
                        break;
                    case 2:
                        isAttack2 = false;
                        break;
                    case 3:
                        isAttack3 = false;
                        break;
                    case 4:
                        isAttack4 = false;
                        break;
                    case 5:
                        isAttack5 = false;
                        break;
                }
                isCD = true;
                isFrie = false;

            }
        }

    }
    //导弹：
    //此弹道特点：通过定时器实现子弹更新发射
    //skillcount：定时器
    //cd：弹道技能冷却
    //i ：Attack1，Attack2序号
    //dandao：弹道ID
    //pao ：发射子弹序号
    private void SkillFree06(float skillcount, float cd, int i, int dandao, int pao)
    {
        // Same five 0.3 s windows as SkillFree02, but as an else-if chain, so at most one shot
        // fires per call.
        if (skillcount <= Time.fixedDeltaTime && skillcount >= 0)
        {
            ObjectManage(dandao, shotSpawn[pao].position, shotSpawn[pao].rotation * q);
            isFrie = true;

        }
        else if (skillcount <= Time.fixedDeltaTime + 0.3f && skillcount >= 0.3f)
        {
            ObjectManage(dandao, shotSpawn[pao].position, shotSpawn[pao].rotation * q);
        }
        else if (skillcount <= Time.fixedDeltaTime + 0.6f && skillcount >= 0.6f)
        {
            ObjectManage(dandao, shotSpawn[pao].position, shotSpawn[pao].rotation * q);
        }
        else if (skillcount <= Time.fixedDeltaTime + 0.9f && skillcount >= 0.9f)
        {
            ObjectManage(dandao, shotSpawn[pao].position, shotSpawn[pao].rotation * q);
        }
        else if (skillcount <= Time.fixedDeltaTime + 1.2f && skillcount >= 1.2f)
        {
            ObjectManage(dandao, shotSpawn[pao].position, shotSpawn[pao].rotation * q);
            switch (i)
            {
                case 1:
                    isAttack1 = false;
                    break;
                case 2:
                    isAttack2 = false;
                    break;
                case 3:
                    isAttack3 = false;
                    break;
                case 4:
                    isAttack4 = false;
                    break;
                case 5:
                    isAttack5 = false;
                    break;

            }
            isCD = true;

        }
    }
    //螺旋射击：
    //此弹道特点：通过定时器实现子弹更新发射
    //skillcount：定时器
    //cd：弹道技能冷却
    //i ：Attack1，Attack2序号
    //dandao：弹道ID
    //pao ：发射子弹序号
    private void SkillFree07(float skillcount, float cd, int i, int dandao, int pao)
    {
        // The timer test always passes, because the timer starts at one step and only grows. This
        // pattern is paced by physics steps, one shot per step. Shot n points 30·n degrees past
        // the boss rotation and q, so 20 shots (n = 0 to 19) sweep 570°, a little over one and a
        // half turns.
        if (skillcount >= 0)
        {
            if (spiralCount < 20)
            {
                ObjectManage(dandao, shotSpawn[pao].position, this.transform.rotation * q * Quaternion.Euler(new Vector3(0, 0, 30 * spiralCount)));
                spiralCount++;
            }
            else if (spiralCount >= 20)
            {
                // Reached on the 21st call, which fires nothing and only resets the shared counter
                // and clears the flag.
                spiralCount = 0;
                switch (i)
                {
                    case 1:
                        isAttack1 = false;
                        break;
                    case 2:
                        isAttack2 = false;
                        break;
                    case 3:
                        isAttack3 = false;
                        break;
                    case 4:
                        isAttack4 = false;
                        break;
                    case 5:
                        isAttack5 = false;
                        break;
                }
                isCD = true;
            }
        }

    }
    //随机连续全角：
    //接口参数说明
    //此弹道特点：通过定时器实现子弹更新发射
    //skillcount：定时器
    //cd：弹道技能冷却
    //i ：Attack1，Attack2序号
    //dandao：弹道ID
    //pao ：发射子弹序号
    private void SkillFree08(float skillcount, float cd, int i, int dandao, int pao)
    {
        if (playerPos != null)
        {
            //获取主角位置
            Vector3 FromP = playerPos.position;
            //获取射线终点的位置
            Vector3 ToP = shotSpawn[pao].position;
            //通过两个确定一条射线
            Vector3 normal = new Vector3(0, 0, Mathf.Atan2(ToP.y - FromP.y, ToP.x - FromP.x) * Mathf.Rad2Deg);
            //将向量转换为四元数 
            Quaternion q2 = Quaternion.Euler(normal);
            // Same aim as SkillFree05, but the local q2 is combined only with q, so the boss's own
            // rotation is left out. Three shots are fired, at 0, 0.3 and 0.6 s.
            if (skillcount <= Time.fixedDeltaTime && skillcount >= 0)
            {
                ObjectManage(dandao, shotSpawn[pao].position, q2 * q);
                isFrie = true;
            }
            if (skillcount <= Time.fixedDeltaTime + 0.3f && skillcount >= 0.3f)
            {

                ObjectManage(dandao, shotSpawn[pao].position, q2 * q);

            }
            if (skillcount <= Time.fixedDeltaTime + 0.6f && skillcount >= 0.6f)
            {
                ObjectManage(dandao, shotSpawn[pao].position, q2 * q);
                switch (i)
                {
                    case 1:
                        isAttack1 = false;
                        break;
                    case 2:
                        isAttack2 = false;
                        break;
                    case 3:
                        isAttack3 = false;
                        break;
                    case 4:
                        isAttack4 = false;
                        break;
                    case 5:
                        isAttack5 = false;
                        break;
                }
                isCD = true;
            }
        }
    }
    //定向双排速射：
    //此弹道特点：通过定时器实现子弹更新发射
    //skillcount：定时器
    //cd：弹道技能冷却
    //i ：Attack1，Attack2序号
    //dandao：弹道ID
    //pao ：发射子弹序号
    private void SkillFree09(float skillcount, float cd, int i, int dandao, int pao)
    {
        // Pairs of shots 0.5 above and below the anchor, facing the boss rotation plus q. They
        // fire at 0, freeRote and 2·freeRote, which is 0, 0.3 and 0.6 s with freeRote at 0.3.
        if (skillcount <= Time.fixedDeltaTime && skillcount >= 0)
        {
            ObjectManage(dandao, shotSpawn[pao].position + new Vector3(0, 0.5f, 0), this.transform.rotation * q);
            ObjectManage(dandao, shotSpawn[pao].position + new Vector3(0, -0.5f, 0), this.transform.rotation * q);
            isFrie = true;

        }
        if (skillcount <= Time.fixedDeltaTime + freeRote && skillcount >= 0 + freeRote)
        {
            ObjectManage(dandao, shotSpawn[pao].position + new Vector3(0, 0.5f, 0), this.transform.rotation * q);
            ObjectManage(dandao, shotSpawn[pao].position + new Vector3(0, -0.5f, 0), this.transform.rotation * q);
        }
        if (skillcount <= Time.fixedDeltaTime + freeRote * 2 && skillcount >= 0 + freeRote * 2)
        {
            ObjectManage(dandao, shotSpawn[pao].position + new Vector3(0, 0.5f, 0), this.transform.rotation * q);
            ObjectManage(dandao, shotSpawn[pao].position + new Vector3(0, -0.5f, 0), this.transform.rotation * q);
            switch (i)
            {
                case 1:
                    isAttack1 = false;
                    break;
                case 2:
                    isAttack2 = false;
                    break;
                case 3:
                    isAttack3 = false;
                    break;
                case 4:
                    isAttack4 = false;
                    break;
                case 5:
                    isAttack5 = false;
                    break;
            }
            isCD = true;
            isFrie = false;

        }
    }
    //交替速射：
    //此弹道特点：通过定时器实现子弹更新发射
    //skillcount：定时器
    //cd：弹道技能冷却
    //i ：Attack1，Attack2序号
    //dandao：弹道ID
    //pao ：发射子弹序号
    private void SkillFree10(float skillcount, float cd, int i, int dandao, int pao)
    {
        // Each step fires a mirrored pair at +30·n and −30·n degrees past the boss rotation and q;
        // n = 0 gives two shots in the same direction. Ten steps fire 20 shots reaching ±270°, and
        // the eleventh step only resets duplexCount and clears the flag.
        if (skillcount >= 0)
        {
            if (duplexCount < 10)
            {
                ObjectManage(dandao, shotSpawn[pao].position, this.transform.rotation * q * Quaternion.Euler(new Vector3(0, 0, 30 * duplexCount)));
                ObjectManage(dandao, shotSpawn[pao].position, this.transform.rotation * q * Quaternion.Euler(new Vector3(0, 0, -30 * duplexCount)));
                duplexCount++;
            }
            else if (duplexCount >= 10)
            {
                duplexCount = 0;
                switch (i)
                {
                    case 1:
                        isAttack1 = false;
                        break;
                    case 2:
                        isAttack2 = false;
                        break;
                    case 3:
                        isAttack3 = false;
                        break;
                    case 4:
                        isAttack4 = false;
                        break;
                    case 5:
                        isAttack5 = false;
                        break;
                }
                isCD = true;
            }
        }
    }
    //弧形追踪：
    //此弹道特点：通过定时器实现子弹更新发射
    //skillcount：定时器
    //cd：弹道技能冷却
    //i ：Attack1，Attack2序号
    //dandao：弹道ID
    //pao ：发射子弹序号
    private void SkillFree11(float skillcount, float cd, int i, int dandao, int pao)
    {
        // Seven shots, one per step, fanned 10° apart. The base direction is chosen again on every
        // step by comparing the player's y with the boss's y.
        if (playerPos != null && skillcount >= 0)
        {
            // Player above: absolute angles 10° to 70° (10·(arcCount+1) for arcCount 0 to 6), with
            // no anchor or boss rotation applied.
            if (playerPos.position.y > this.transform.position.y)
            {
                ObjectManage(dandao, shotSpawn[pao].position, Quaternion.Euler(new Vector3(0, 0, 10 * (arcCount + 1))));
                arcCount++;
                // arcCount is shared by all three branches, so a volley that starts with the
                // player above and ends with the player below still stops after seven shots in
                // total.
                if (arcCount >= 7)
                {
                    switch (i)
                    {
                        case 1:
                            isAttack1 = false;
                            break;
                        case 2:
                            isAttack2 = false;
                            break;
                        case 3:
                            isAttack3 = false;
                            break;
                        case 4:
                            isAttack4 = false;
                            break;
                        case 5:
                            isAttack5 = false;
                            break;
                    }
                    arcCount = 0;
                    isCD = true;
                }
            }
            else if (playerPos.position.y < this.transform.position.y)
            {
                // Player below: q adds 90°, giving absolute angles 100° to 160°.
                ObjectManage(dandao, shotSpawn[pao].position, q * Quaternion.Euler(new Vector3(0, 0, 10 * (arcCount + 1))));
                arcCount++;
                if (arcCount >= 7)
                {
                    switch (i)
                    {
                        case 1:
                            isAttack1 = false;
                            break;
                        case 2:
                            isAttack2 = false;
                            break;
                        case 3:
                            isAttack3 = false;
                            break;
                        case 4:
                            isAttack4 = false;
                            break;
                        case 5:
                            isAttack5 = false;
                            break;
                    }
                    arcCount = 0;
                    isCD = true;
                }
            }
            else
            {
                // Player exactly level with the boss: the extra 40° gives absolute angles 50° to
                // 110°.
                ObjectManage(dandao, shotSpawn[pao].position, Quaternion.Euler(new Vector3(0, 0, 40)) * Quaternion.Euler(new Vector3(0, 0, 10 * (arcCount + 1))));
                arcCount++;
                if (arcCount >= 7)
                {
                    switch (i)
                    {
                        case 1:
                            isAttack1 = false;
                            break;
                        case 2:
                            isAttack2 = false;
                            break;
                        case 3:
                            isAttack3 = false;
                            break;
                        case 4:
                            isAttack4 = false;
                            break;
                        case 5:
                            isAttack5 = false;
                            break;
                    }
                    arcCount = 0;
                    isCD = true;
                }
            }
        }
    }
    //环绕发射：
    //此弹道特点：通过定时器实现子弹更新发射
    //skillcount：定时器
    //cd：弹道技能冷却
    //i ：Attack1，Attack2序号
    //dandao：弹道ID
    //pao ：发射子弹序号
    private void SkillFree12(float skillcount, float cd, int i, int dandao, int pao)
    {

        // Shot n (linearCount 0 to 15) fires when the timer is in [0.1·n, 0.1·n + fixedDeltaTime],
        // giving 16 shots over 1.5 s. Incrementing inside the window moves the target to the next
        // 0.1 s slot, so one window never fires twice. Ids 3012 and 3027 both use this method.
        if (linearCount <= 15)
        {
            if (skillcount <= Time.fixedDeltaTime + 0.1f * linearCount && skillcount >= 0 + linearCount * 0.1f)
            {
                isFrie = true;
                ObjectManage(dandao, shotSpawn[pao].position, shotSpawn[pao].rotation * q);
                linearCount++;
            }
        }
        else
        {
            // Once linearCount passes 15, the next call ends the volley whatever the timer reads.
            linearCount = 0;
            switch (i)
            {
                case 1:
                    isAttack1 = false;
                    break;
                case 2:
                    isAttack2 = false;
                    break;
                case 3:
                    isAttack3 = false;
                    break;
                case 4:
                    isAttack4 = false;
                    break;
                case 5:
                    isAttack5 = false;
                    break;
            }
            isCD = true;

        }
    }
    //火箭：
    //此弹道特点：通过定时器实现子弹更新发射
    //skillcount：定时器
    //cd：弹道技能冷却
    //i ：Attack1，Attack2序号
    //dandao：弹道ID
    //pao ：发射子弹序号
    private void SkillFree18(float skillcount, float cd, int i, int dandao, int pao)
    {

        // Three shots at 0, 0.5 and 1.0 s, instantiated straight from Resources instead of through
        // ObjectManage. These objects never join the bullet pool.
        if (skillcount <= Time.fixedDeltaTime && skillcount >= 0)
        {
            Instantiate((GameObject)Resources.Load("BossSkill/" + dandao), shotSpawn[pao].position, shotSpawn[pao].rotation * q);
            isFrie = true;

        }
        else if (skillcount <= Time.fixedDeltaTime + 0.5f && skillcount >= 0.5f)
        {
            Instantiate((GameObject)Resources.Load("BossSkill/" + dandao), shotSpawn[pao].position, shotSpawn[pao].rotation * q);
        }
        else if (skillcount <= Time.fixedDeltaTime + 1f && skillcount >= 1f)
        {
            Instantiate((GameObject)Resources.Load("BossSkill/" + dandao), shotSpawn[pao].position, shotSpawn[pao].rotation * q);
            switch (i)
            {
                case 1:
                    isAttack1 = false;
                    break;
                case 2:
                    isAttack2 = false;
                    break;
                case 3:
                    isAttack3 = false;
                    break;
                case 4:
                    isAttack4 = false;
                    break;
                case 5:
                    isAttack5 = false;
                    break;
            }
            isCD = true;
        }
    }
    //连续上下速射：
    //此弹道特点：通过定时器实现子弹更新发射
    //skillcount：定时器
    //cd：弹道技能冷却
    //i ：Attack1，Attack2序号
    //dandao：弹道ID
    //pao ：发射子弹序号
    private void SkillFree19(float skillcount, float cd, int i, int dandao, int pao)
    {
        // Volley n (linearCount 0 to 10) fires at freeRote·n seconds: two shots 0.2 above the
        // anchor, turned −30° and +30° past the anchor plus q. Eleven volleys span 3 s with
        // freeRote at 0.3, and the call after the last one ends the slot.
        if (linearCount <= 10)
        {
            if (skillcount <= Time.fixedDeltaTime + freeRote * linearCount && skillcount >= 0 + linearCount * freeRote)
            {
                ObjectManage(dandao, shotSpawn[pao].position + new Vector3(0, 0.2f, 0), shotSpawn[pao].rotation * q * Quaternion.Euler(0, 0, -30));
                ObjectManage(dandao, shotSpawn[pao].position + new Vector3(0, 0.2f, 0), shotSpawn[pao].rotation * q * Quaternion.Euler(0, 0, 30));
                linearCount++;
                isFrie = true;
            }
        }
        else
        {
            linearCount = 0;
            switch (i)
            {
                case 1:
                    isAttack1 = false;
                    break;
                case 2:
                    isAttack2 = false;
                    break;
                case 3:
                    isAttack3 = false;
                    break;
                case 4:
                    isAttack4 = false;
                    break;
                case 5:
                    isAttack5 = false;
                    break;
            }
            isCD = true;
            isFrie = false;

        }
    }
    //角度提速：
    //此弹道特点：通过定时器实现子弹更新发射
    //skillcount：定时器
    //cd：弹道技能冷却
    //i ：Attack1，Attack2序号
    //dandao：弹道ID
    //pao ：发射子弹序号
    private void SkillFree21(float skillcount, float cd, int i, int dandao, int pao)
    {
        // Six shots (angleCount 0 to 5) at freeRote·n seconds, each turned 60° + 10·n from the
        // anchor: 60°, 70°, and so on up to 110°. No q is applied in this pattern.
        if (angleCount <= 5)
        {
            if (skillcount <= Time.fixedDeltaTime + freeRote * angleCount && skillcount >= 0 + angleCount * freeRote)
            {
                ObjectManage(dandao, shotSpawn[pao].position, shotSpawn[pao].rotation * Quaternion.Euler(0, 0, 10 * angleCount) * Quaternion.Euler(0, 0, 60));
                angleCount++;
                isFrie = true;

            }
        }
        else
        {
            switch (i)
            {
                case 1:
                    isAttack1 = false;
                    break;
                case 2:
                    isAttack2 = false;
                    break;
                case 3:
                    isAttack3 = false;
                    break;
                case 4:
                    isAttack4 = false;
                    break;
                case 5:
                    isAttack5 = false;
                    break;
            }
            angleCount = 0;
            isCD = true;
            isFrie = false;
        }

    }
    //瞬发环绕射击：
    //此弹道特点：通过定时器实现子弹更新发射
    //skillcount：定时器
    //cd：弹道技能冷却
    //i ：Attack1，Attack2序号
    //dandao：弹道ID
    //pao ：发射子弹序号
    private void SkillFree23(float skillcount, float cd, int i, int dandao, int pao)
    {
        // Same per-step pacing as SkillFree07, with 60° steps: 12 shots at 0° to 660°, covering
        // six directions twice.
        if (skillcount >= 0)
        {
            if (spiralCount < 12)
            {
                ObjectManage(dandao, shotSpawn[pao].position, this.transform.rotation * q * Quaternion.Euler(new Vector3(0, 0, 60 * spiralCount)));
                spiralCount++;
            }
            else if (spiralCount >= 12)
            {
                spiralCount = 0;
                switch (i)
                {
                    case 1:
                        isAttack1 = false;
                        break;
                    case 2:
                        isAttack2 = false;
                        break;
                    case 3:
                        isAttack3 = false;
                        break;
                    case 4:
                        isAttack4 = false;
                        break;
                    case 5:
                        isAttack5 = false;
                        break;
                }
                isCD = true;
            }
        }

    }
    //上下错开速射：
    //此弹道特点：通过定时器实现子弹更新发射
    //skillcount：定时器
    //cd：弹道技能冷却
    //i ：Attack1，Attack2序号
    //dandao：弹道ID
    //pao ：发射子弹序号
    private void SkillFree25(float skillcount, float cd, int i, int dandao, int pao)
    {
        // Eleven pairs (linearCount 0 to 10) at 0.1·n s. The bounds use the double literal 0.1, so
        // the float timer is widened to double for this comparison.
        if (linearCount <= 10)
        {
            if (skillcount <= Time.fixedDeltaTime + 0.1 * linearCount && skillcount >= 0 + linearCount * 0.1)
            {
                // The pair spreads by 0.1 per volley, from ±0.5 around the anchor at n = 0 to ±1.5
                // at n = 10. The objects are instantiated directly, not pooled.
                Instantiate((GameObject)Resources.Load("BossSkill/" + dandao), shotSpawn[pao].position + new Vector3(0, 0.5f + linearCount * 0.1f, 0), shotSpawn[pao].rotation * q);
                Instantiate((GameObject)Resources.Load("BossSkill/" + dandao), shotSpawn[pao].position + new Vector3(0, -0.5f - linearCount * 0.1f, 0), shotSpawn[pao].rotation * q);
                linearCount++;
                isFrie = true;
            }
        }
        else
        {
            linearCount = 0;
            switch (i)
            {
                case 1:
                    isAttack1 = false;
                    break;
                case 2:
                    isAttack2 = false;
                    break;
                case 3:
                    isAttack3 = false;
                    break;
                case 4:
                    isAttack4 = false;
                    break;
                case 5:
                    isAttack5 = false;
                    break;
            }
            isCD = true;
        }
    }
    //弧线追踪横向炮：
    //此弹道特点：通过定时器实现子弹更新发射
    //skillcount：定时器
    //cd：弹道技能冷却
    //i ：Attack1，Attack2序号
    //dandao：弹道ID
    //pao ：发射子弹序号
    private void SkillFree28(float skillcount, float cd, int i, int dandao, int pao)
    {
        // Aims two rows at the player. The upper shot uses the angle from the player to one unit
        // above the anchor, and the lower shot the angle to one unit below, while the shots
        // themselves start only 0.5 above and below the anchor.
        if (playerPos != null)
        {
            //获取主角位置
            Vector3 FromP = playerPos.position;
            //获取射线终点的位置
            Vector3 ToP = shotSpawn[pao].position + new Vector3(0, 1, 0);
            //通过两个确定一条射线
            Vector3 normal = new Vector3(0, 0, Mathf.Atan2(ToP.y - FromP.y, ToP.x - FromP.x) * Mathf.Rad2Deg);
            //将向量转换为四元数 
            Quaternion q2 = Quaternion.Euler(normal);
            //获取射线终点的位置
            Vector3 ToP2 = shotSpawn[pao].position + new Vector3(0, -1, 0);
            //通过两个确定一条射线
            Vector3 normal2 = new Vector3(0, 0, Mathf.Atan2(ToP2.y - FromP.y, ToP2.x - FromP.x) * Mathf.Rad2Deg);
            //将向量转换为四元数 
            Quaternion q3 = Quaternion.Euler(normal2);

            // Three volleys at 0, 0.3 and 0.6 s, instantiated directly rather than through the
            // pool.
            if (skillcount <= Time.fixedDeltaTime && skillcount >= 0)
            {
                Instantiate((GameObject)Resources.Load("BossSkill/" + dandao), shotSpawn[pao].position + new Vector3(0, 0.5f, 0), this.transform.rotation * q2 * q);
                Instantiate((GameObject)Resources.Load("BossSkill/" + dandao), shotSpawn[pao].position + new Vector3(0, -0.5f, 0), this.transform.rotation * q3 * q);
                isFrie = true;
            }
            if (skillcount <= Time.fixedDeltaTime + 0.3f && skillcount >= 0.3f)
            {
                Instantiate((GameObject)Resources.Load("BossSkill/" + dandao), shotSpawn[pao].position + new Vector3(0, 0.5f, 0), this.transform.rotation * q2 * q);
                Instantiate((GameObject)Resources.Load("BossSkill/" + dandao), shotSpawn[pao].position + new Vector3(0, -0.5f, 0), this.transform.rotation * q3 * q);
            }
            if (skillcount <= Time.fixedDeltaTime + 0.6f && skillcount >= 0.6f)
            {
                Instantiate((GameObject)Resources.Load("BossSkill/" + dandao), shotSpawn[pao].position + new Vector3(0, 0.5f, 0), this.transform.rotation * q2 * q);
                Instantiate((GameObject)Resources.Load("BossSkill/" + dandao), shotSpawn[pao].position + new Vector3(0, -0.5f, 0), this.transform.rotation * q3 * q);
                switch (i)
                {
                    case 1:
                        isAttack1 = false;
                        break;
                    case 2:
                        isAttack2 = false;
                        break;
                    case 3:
                        isAttack3 = false;
                        break;
                    case 4:
                        isAttack4 = false;
                        break;
                    case 5:
                        isAttack5 = false;
                        break;
                }
                isCD = true;

            }
        }
    }
    //4发子弹冰球：
    //此弹道特点：通过定时器实现子弹更新发射
    //skillcount：定时器
    //cd：弹道技能冷却
    //i ：Attack1，Attack2序号
    //dandao：弹道ID
    //pao ：发射子弹序号
    private void SkillFree29(float skillcount, float cd, int i, int dandao, int pao)
    {

        // A single unrotated instance on the first step, loaded fresh each time and not pooled.
        // Trajectory ids 3029, 3030, 3031 and 3038 all use this pattern.
        if (skillcount <= Time.fixedDeltaTime && skillcount >= 0)
        {
            go = (GameObject)Resources.Load("BossSkill/" + dandao);
            Instantiate(go, shotSpawn[pao].position, Quaternion.identity);
            switch (i)
            {
                case 1:
                    isAttack1 = false;
                    break;
                case 2:
                    isAttack2 = false;
                    break;
                case 3:
                    isAttack3 = false;
                    break;
                case 4:
                    isAttack4 = false;
                    break;
                case 5:
                    isAttack5 = false;
                    break;
            }
            isCD = true;
        }
    }
    //连续速射非随机高速：
    //此弹道特点：通过定时器实现子弹更新发射
    //skillcount：定时器
    //cd：弹道技能冷却
    //i ：Attack1，Attack2序号
    //dandao：弹道ID
    //pao ：发射子弹序号

    private void SkillFree32(float skillcount, float cd, int i, int dandao, int pao)
    {
        if (laserCount < 7)
        {
            // Shot n fires in the step window at 0.3·(n−1) s. laserCount starts at 1 and
            // alternates between +0.5 for odd counts and −0.5 for even ones, giving six shots
            // before the reset back to 1.
            if (skillcount <= Time.fixedDeltaTime + freeRote * (laserCount - 1) && skillcount >= 0 + freeRote * (laserCount - 1))
            {
                // The prefab is reloaded on every shot. Both parity branches advance laserCount,
                // so each window fires exactly once before the target moves on.
                go = (GameObject)Resources.Load("BossSkill/" + dandao);
                if (laserCount % 2 != 0)
                {
                    Instantiate(go, shotSpawn[pao].position + new Vector3(0, 0.5f, 0), Quaternion.identity);
                    laserCount++;
                    isFrie = true;
                }
                else if (laserCount % 2 == 0)
                {
                    Instantiate(go, shotSpawn[pao].position + new Vector3(0, -0.5f, 0), Quaternion.identity);
                    laserCount++;
                    isFrie = true;
                }
            }
        }
        else
        {

            // Reached on the call after the sixth shot, when laserCount has become 7.
            switch (i)
            {
                case 1:
                    isAttack1 = false;
                    break;
                case 2:
                    isAttack2 = false;
                    break;
                case 3:
                    isAttack3 = false;
                    break;
                case 4:
                    isAttack4 = false;
                    break;
                case 5:
                    isAttack5 = false;
                    break;
            }
            laserCount = 1;
            isCD = true;
        }

    }

    //单排连续射击：
    //此弹道特点：通过定时器实现子弹更新发射
    //skillcount：定时器
    //cd：弹道技能冷却
    //i ：Attack1，Attack2序号
    //dandao：弹道ID
    //pao ：发射子弹序号

    private void SkillFree33(float skillcount, float cd, int i, int dandao, int pao)
    {
        if (laserTimer <= 3)
        {
            // Same timing rule as SkillFree32: three shots, all at +0.5, with laserTimer running
            // 1..3.
            if (skillcount <= Time.fixedDeltaTime + freeRote * (laserTimer - 1) && skillcount >= 0 + freeRote * (laserTimer - 1))
            {
                go = (GameObject)Resources.Load("BossSkill/" + dandao);
                Instantiate(go, shotSpawn[pao].position + new Vector3(0, 0.5f, 0), Quaternion.identity);
                laserTimer++;
            }
        }
        else
        {

            // Reset to 1, not 0, so the next volley's first window again lands on the timer's
            // first step.
            laserTimer = 1;
            switch (i)
            {
                case 1:
                    isAttack1 = false;
                    break;
                case 2:
                    isAttack2 = false;
                    break;
                case 3:
                    isAttack3 = false;
                    break;
                case 4:
                    isAttack4 = false;
                    break;
                case 5:
                    isAttack5 = false;
                    break;
            }
            isCD = true;
        }

    }
    /// <summary>
    /// Dispatches on the trajectory id alone; the other arguments pass straight through. An id with
    /// no case, including 0 from an empty slot, fires nothing and leaves the slot's flag set, so
    /// its timer keeps running. Ids that share a method differ only in the prefab loaded from
    /// BossSkill/ plus the id.
    /// </summary>
    public void SkillSelect(float skillCount, float cd, int dandao, int i, int pao)
    {
        switch (dandao)
        {
            case 2001:
                Fire01(skillCount, cd, i, dandao, pao);
                break;

            case 2002:
                Fire02(skillCount, cd, i, dandao, pao);
                break;

            case 2003:
                Fire03(skillCount, cd, i, dandao, pao);
                break;

            case 3001:
                SkillFree01(skillCount, cd, i, dandao, pao);
                break;

            case 3002:
                SkillFree02(skillCount, cd, i, dandao, pao);
                break;

            case 3003:
                SkillFree03(skillCount, cd, i, dandao, pao);
                break;

            case 3004:
                SkillFree04(skillCount, cd, i, dandao, pao);
                break;

            case 3005:
                SkillFree05(skillCount, cd, i, dandao, pao);
                break;

            case 3006:
                SkillFree06(skillCount, cd, i, dandao, pao);
                break;

            case 3007:
                SkillFree07(skillCount, cd, i, dandao, pao);
                break;

            case 3008:
                SkillFree08(skillCount, cd, i, dandao, pao);
                break;

            case 3009:
                SkillFree09(skillCount, cd, i, dandao, pao);
                break;

            case 3010:
                SkillFree10(skillCount, cd, i, dandao, pao);
                break;

            case 3011:
                SkillFree11(skillCount, cd, i, dandao, pao);
                break;

            case 3012:
                SkillFree12(skillCount, cd, i, dandao, pao);
                break;

            case 3013:
                SkillFree02(skillCount, cd, i, dandao, pao);
                break;

            case 3014:
                SkillFree02(skillCount, cd, i, dandao, pao);
                break;

            case 3015:
                SkillFree02(skillCount, cd, i, dandao, pao);
                break;

            case 3016:
                SkillFree02(skillCount, cd, i, dandao, pao);
                break;

            case 3017:
                SkillFree02(skillCount, cd, i, dandao, pao);
                break;

            case 3018:
                SkillFree18(skillCount, cd, i, dandao, pao);
                break;

            case 3019:
                SkillFree19(skillCount, cd, i, dandao, pao);
                break;

            case 3020:
                SkillFree02(skillCount, cd, i, dandao, pao);
                break;

            case 3021:
                SkillFree21(skillCount, cd, i, dandao, pao);
                break;

            case 3022:
                SkillFree01(skillCount, cd, i, dandao, pao);
                break;

            case 3023:
                SkillFree23(skillCount, cd, i, dandao, pao);
                break;

            case 3024:
                SkillFree02(skillCount, cd, i, dandao, pao);
                break;

            case 3025:
                SkillFree25(skillCount, cd, i, dandao, pao);
                break;

            case 3026:
                SkillFree01(skillCount, cd, i, dandao, pao);
                break;

            case 3027:
                SkillFree12(skillCount, cd, i, dandao, pao);
                break;

            case 3028:
                SkillFree28(skillCount, cd, i, dandao, pao);
                break;

            case 3029:
                SkillFree29(skillCount, cd, i, dandao, pao);
                break;

            case 3030:
                SkillFree29(skillCount, cd, i, dandao, pao);
                break;

            case 3031:
                SkillFree29(skillCount, cd, i, dandao, pao);
                break;

            case 3032:
                SkillFree32(skillCount, cd, i, dandao, pao);
                break;

            case 3033:
                SkillFree33(skillCount, cd, i, dandao, pao);
                break;

            case 3034:
                SkillFree34(skillCount, cd, i, dandao, pao);
                break;

            case 3035:
                SkillFree35(skillCount, cd, i, dandao, pao);
                break;

            // Needs id, which Start fills from the daodan string of a slot with this trajectory.
            case 3036:
                SkillFree36(skillCount, cd, i, dandao, pao);
                break;

            case 3038:
                SkillFree29(skillCount, cd, i, dandao, pao);
                break;
            case 3037:
                SkillFree01(skillCount, cd, i, dandao, pao);
                break;
            case 3039:
                Fire01(skillCount, cd, i, dandao, pao);
                break;
            case 3040:
                Fire01(skillCount, cd, i, dandao, pao);
                break;
            case 3041:
                SkillFree41(skillCount, cd, i, dandao, pao);
                break;

        }

    }

    private void Fire01(float skillcount, float cd, int i, int dandao, int pao)
    {
        // Three shots at 0, 0.2 and 0.4 s. q1's −90° followed by 180° leaves a net +90° on the
        // anchor's rotation. Ids 2001, 3039 and 3040 use this method.
        if (skillcount <= Time.fixedDeltaTime && skillcount >= 0)
        {
            ObjectManage(dandao, shotSpawn[pao].position, shotSpawn[pao].rotation * q1 * Quaternion.Euler(0, 0, 180));
        }
        else if (skillcount <= Time.fixedDeltaTime + 0.2f && skillcount >= 0.2f)
        {
            ObjectManage(dandao, shotSpawn[pao].position, shotSpawn[pao].rotation * q1 * Quaternion.Euler(0, 0, 180));
        }
        else if (skillcount <= Time.fixedDeltaTime + 0.4f && skillcount >= 0.4f)
        {
            ObjectManage(dandao, shotSpawn[pao].position, shotSpawn[pao].rotation * q1 * Quaternion.Euler(0, 0, 180));
            switch (i)
            {
                case 1:
                    isAttack1 = false;
                    break;
                case 2:
                    isAttack2 = false;
                    break;
                case 3:
                    isAttack3 = false;
                    break;
                case 4:
                    isAttack4 = false;
                    break;
                case 5:
                    isAttack5 = false;
                    break;
            }
            isCD = true;
        }
    }
    private void Fire02(float skillcount, float cd, int i, int dandao, int pao)
    {
        // This local −90° hides the field q. Combined with the 180° turn it gives a fixed absolute
        // 90°, ignoring the anchor's rotation.
        Quaternion q = Quaternion.Euler(new Vector3(0, 0, -90));
        // Five pairs 0.2 s apart, from 0 to 0.8 s, with vertical offsets of ±0.2, ±0.4, ±0.6, ±0.4
        // and ±0.2, so the pair opens and then closes around the anchor.
        if (skillcount <= Time.fixedDeltaTime && skillcount >= 0)
        {
            ObjectManage(dandao, shotSpawn[pao].position + new Vector3(0, 0.2f, 0), q * Quaternion.Euler(0, 0, 180));
            ObjectManage(dandao, shotSpawn[pao].position + new Vector3(0, -0.2f, 0), q * Quaternion.Euler(0, 0, 180));
        }
        else if (skillcount <= Time.fixedDeltaTime + 0.2f && skillcount >= 0.2f)
        {
            ObjectManage(dandao, shotSpawn[pao].position + new Vector3(0, 0.4f, 0), q * Quaternion.Euler(0, 0, 180));
            ObjectManage(dandao, shotSpawn[pao].position + new Vector3(0, -0.4f, 0), q * Quaternion.Euler(0, 0, 180));
        }
        else if (skillcount <= Time.fixedDeltaTime + 0.4f && skillcount >= 0.4f)
        {
            ObjectManage(dandao, shotSpawn[pao].position + new Vector3(0, 0.6f, 0), q * Quaternion.Euler(0, 0, 180));
            ObjectManage(dandao, shotSpawn[pao].position + new Vector3(0, -0.6f, 0), q * Quaternion.Euler(0, 0, 180));
        }
        else if (skillcount <= Time.fixedDeltaTime + 0.6f && skillcount >= 0.6f)
        {
            ObjectManage(dandao, shotSpawn[pao].position + new Vector3(0, 0.4f, 0), q * Quaternion.Euler(0, 0, 180));
            ObjectManage(dandao, shotSpawn[pao].position + new Vector3(0, -0.4f, 0), q * Quaternion.Euler(0, 0, 180));
        }
        else if (skillcount <= Time.fixedDeltaTime + 0.8f && skillcount >= 0.8f)
        {
            ObjectManage(dandao, shotSpawn[pao].position + new Vector3(0, 0.2f, 0), q * Quaternion.Euler(0, 0, 180));
            ObjectManage(dandao, shotSpawn[pao].position + new Vector3(0, -0.2f, 0), q * Quaternion.Euler(0, 0, 180));
            switch (i)
            {
                case 1:
                    isAttack1 = false;
                    break;
                case 2:
                    isAttack2 = false;
                    break;
                case 3:
                    isAttack3 = false;
                    break;
                case 4:
                    isAttack4 = false;
                    break;
                case 5:
                    isAttack5 = false;
                    break;
            }
            isCD = true;
        }
    }
    private void Fire03(float skillcount, float cd, int i, int dandao, int pao)
    {
        // Local −90° again. It is applied after the anchor's rotation, so unlike Fire02 this
        // pattern turns with the anchor.
        Quaternion q = Quaternion.Euler(new Vector3(0, 0, -90));
        // Each volley has three shots: the upper one at −90° − 30° + 180° = 60° past the anchor,
        // the middle one at −90°, and the lower one at −90° + 30° + 180° = 120°. The second volley
        // at 0.2 s moves the side shots from ±0.2 to ±0.6.
        if (skillcount <= Time.fixedDeltaTime && skillcount >= 0)
        {
            ObjectManage(dandao, shotSpawn[pao].position + new Vector3(0, 0.2f, 0), shotSpawn[pao].rotation * q * Quaternion.Euler(0, 0, -30) * Quaternion.Euler(0, 0, 180));
            ObjectManage(dandao, shotSpawn[pao].position, shotSpawn[pao].rotation * q);
            ObjectManage(dandao, shotSpawn[pao].position + new Vector3(0, -0.2f, 0), shotSpawn[pao].rotation * q * Quaternion.Euler(0, 0, 30) * Quaternion.Euler(0, 0, 180));
        }
        else if (skillcount <= Time.fixedDeltaTime + 0.2f && skillcount >= 0.2f)
        {
            ObjectManage(dandao, shotSpawn[pao].position + new Vector3(0, 0.6f, 0), shotSpawn[pao].rotation * q * Quaternion.Euler(0, 0, -30) * Quaternion.Euler(0, 0, 180));
            ObjectManage(dandao, shotSpawn[pao].position, shotSpawn[pao].rotation * q);
            ObjectManage(dandao, shotSpawn[pao].position + new Vector3(0, -0.6f, 0), shotSpawn[pao].rotation * q * Quaternion.Euler(0, 0, 30) * Quaternion.Euler(0, 0, 180));
            switch (i)
            {
                case 1:
                    isAttack1 = false;
                    break;
                case 2:
                    isAttack2 = false;
                    break;
                case 3:
                    isAttack3 = false;
                    break;
                case 4:
                    isAttack4 = false;
                    break;
                case 5:
                    isAttack5 = false;
                    break;
            }
            isCD = true;
            isFrie = false;

        }
    }

    //环绕火球：
    //此弹道特点：通过定时器实现子弹更新发射
    //skillcount：定时器
    //cd：弹道技能冷却
    //i ：Attack1，Attack2序号
    //dandao：弹道ID
    //pao ：发射子弹序号
    private void SkillFree34(float skillcount, float cd, int i, int dandao, int pao)
    {

        // Three shots on the first step at fixed absolute angles of 90°, 120° and 60°, ignoring
        // the anchor's rotation. The flag is cleared in the same call.
        if (skillcount <= Time.fixedDeltaTime && skillcount >= 0)
        {
            ObjectManage(dandao, shotSpawn[pao].transform.position, Quaternion.Euler(new Vector3(0, 0, 90)));
            ObjectManage(dandao, shotSpawn[pao].transform.position, Quaternion.Euler(new Vector3(0, 0, 120)));
            ObjectManage(dandao, shotSpawn[pao].transform.position, Quaternion.Euler(new Vector3(0, 0, 60)));
            switch (i)
            {
                case 1:
                    isAttack1 = false;
                    break;
                case 2:
                    isAttack2 = false;
                    break;
                case 3:
                    isAttack3 = false;
                    break;
                case 4:
                    isAttack4 = false;
                    break;
                case 5:
                    isAttack5 = false;
                    break;
            }
            isCD = true;
        }

    }
    //三面齐射（带角度）：
    //此弹道特点：通过定时器实现子弹更新发射
    //skillcount：定时器
    //cd：弹道技能冷却
    //i ：Attack1，Attack2序号
    //dandao：弹道ID
    //pao ：发射子弹序号
    private void SkillFree35(float skillcount, float cd, int i, int dandao, int pao)
    {

        // Three shots on the first step at absolute 30°, −30° and 0°, and the slot's flag is
        // cleared at once.
        if (skillcount <= Time.fixedDeltaTime && skillcount >= 0)
        {
            ObjectManage(dandao, shotSpawn[pao].transform.position, Quaternion.Euler(new Vector3(0, 0, 30)));
            ObjectManage(dandao, shotSpawn[pao].transform.position, Quaternion.Euler(new Vector3(0, 0, -30)));
            ObjectManage(dandao, shotSpawn[pao].transform.position, Quaternion.identity);
            switch (i)
            {
                case 1:
                    isAttack1 = false;
                    break;
                case 2:
                    isAttack2 = false;
                    break;
                case 3:
                    isAttack3 = false;
                    break;
                case 4:
                    isAttack4 = false;
                    break;
                case 5:
                    isAttack5 = false;
                    break;
            }




        }
    }
    //导弹集群发射：
    //此弹道特点：通过定时器实现子弹更新发射
    //skillcount：定时器
    //cd：弹道技能冷却
    //i ：Attack1，Attack2序号
    //dandao：弹道ID
    //pao ：发射子弹序号
    private void SkillFree36(float skillcount, float cd, int i, int dandao, int pao)
    {
        // Works in two phases. On the first step, every entry of id puts up a warning and a guide
        // line at its coordinates. At 2 s, each entry launches a missile through ObjectManage.
        // Nothing fires between the phases, but the slot stays busy until the second one.
        if (skillcount <= Time.fixedDeltaTime && skillcount >= 0)
        {
            for (int j = 0; j < id.Length; j++)
            {
                // Each entry is read with int.Parse, and the coordinate strings with float.Parse
                // after splitting on commas. A malformed value throws FormatException partway
                // through the loop.
                DandohInfo s_dandohInfo = GameConfigure.dandohData.getDandohInfoForID(int.Parse(id[j]));
                zuobiao = s_dandohInfo.zuobiao;
                zuobiaoNum = zuobiao.Split(new char[] { ',' });
                // zuobiao is read as "x,y"; for "3,4" the warning appears at (3, 4, 0).
                fristWarningPosX = float.Parse(zuobiaoNum[0]);
                fristWarningPosY = float.Parse(zuobiaoNum[1]);
                //预警
                Instantiate((GameObject)Resources.Load("BossSkill/" + "Warning"), new Vector3(fristWarningPosX, fristWarningPosY, 0), Quaternion.identity);

                int daodanFangxiang = s_dandohInfo.fangxiang;
                // Directions 1 and 2 draw the line at the warning point, turned 90°. Directions 3
                // and 4 draw it unrotated at x = 0 on the warning's row. Any other value draws no
                // line.
                switch (daodanFangxiang)
                {
                    case 1:
                        {
                            Instantiate((GameObject)Resources.Load("BossSkill/" + "Line"), new Vector3(fristWarningPosX, fristWarningPosY, 0), Quaternion.Euler(0, 0, 90));
                        }
                        break;
                    case 2:
                        {
                            Instantiate((GameObject)Resources.Load("BossSkill/" + "Line"), new Vector3(fristWarningPosX, fristWarningPosY, 0), Quaternion.Euler(0, 0, 90));
                        }
                        break;
                    case 3:
                        {
                            Instantiate((GameObject)Resources.Load("BossSkill/" + "Line"), new Vector3(0, fristWarningPosY, 0), Quaternion.identity);
                        }
                        break;
                    case 4:
                        {
                            Instantiate((GameObject)Resources.Load("BossSkill/" + "Line"), new Vector3(0, fristWarningPosY, 0), Quaternion.identity);
                        }
                        break;
                }

            }
        }
        else if (skillcount <= 2 + Time.fixedDeltaTime && skillcount >= 2)
        {
            // Launch positions come from the separate daodanzuobiao field, so a missile can start
            // away from its warning point.
            for (int j = 0; j < id.Length; j++)
            {
                DandohInfo s_dandohInfo = GameConfigure.dandohData.getDandohInfoForID(int.Parse(id[j]));
                daodanzuobiao = s_dandohInfo.daodanzuobiao;
                zuobiaoNum = daodanzuobiao.Split(new char[] { ',' });

                MissleposX = float.Parse(zuobiaoNum[0]);
                MissleposY = float.Parse(zuobiaoNum[1]);
                int daodanFangxiang = s_dandohInfo.fangxiang;
                // The direction sets the missile's heading: 1 gives 180°, 2 gives 0°, 3 gives 90°
                // and 4 gives −90°. Any other value launches nothing for that entry.
                switch (daodanFangxiang)
                {
                    case 1:
                        ObjectManage(dandao, new Vector3(MissleposX, MissleposY, 0), Quaternion.Euler(0, 0, 180));

                        break;
                    case 2:
                        ObjectManage(dandao, new Vector3(MissleposX, MissleposY, 0), Quaternion.identity);

                        break;
                    case 3:
                        ObjectManage(dandao, new Vector3(MissleposX, MissleposY, 0), Quaternion.Euler(0, 0, 90));

                        break;
                    case 4:
                        ObjectManage(dandao, new Vector3(MissleposX, MissleposY, 0), Quaternion.Euler(0, 0, -90));
                        break;
                }
                // The flag is cleared only on the last entry, after that entry has launched, so
                // every entry is processed in the same step.
                if (j == id.Length - 1)
                {
                    switch (i)
                    {
                        case 1:
                            isAttack1 = false;
                            break;
                        case 2:
                            isAttack2 = false;
                            break;
                        case 3:
                            isAttack3 = false;
                            break;
                        case 4:
                            isAttack4 = false;
                            break;
                        case 5:
                            isAttack5 = false;
                            break;
                    }
                }
            }
            isCD = true;


        }
    }
    //机器人——01
    //此弹道特点：通过定时器实现子弹更新发射
    //skillcount：定时器
    //cd：弹道技能冷却
    //i ：Attack1，Attack2序号
    //dandao：弹道ID
    //pao ：发射子弹序号
    private void SkillFree41(float skillcount, float cd, int i, int dandao, int pao)
    {
        // Compares with Time.deltaTime, which Unity reports as the fixed step while FixedUpdate
        // runs, so this window matches the other single-shot patterns. The instance keeps the
        // anchor's rotation unchanged, without q, and is not pooled.
        if (skillcount <= Time.deltaTime && skillcount >= 0)
        {
            Instantiate((GameObject)Resources.Load("BossSkill/" + dandao), shotSpawn[pao].position, shotSpawn[pao].rotation);
            switch (i)
            {
                case 1:
                    isAttack1 = false;
                    break;
                case 2:
                    isAttack2 = false;
                    break;
                case 3:
                    isAttack3 = false;
                    break;
                case 4:
                    isAttack4 = false;
                    break;
                case 5:
                    isAttack5 = false;
                    break;
            }
            isCD = true;
        }
    }

    #endregion

    #region 控制发射
    /// <summary>
    /// Setting the flag is all that starts a volley; FixedUpdate picks it up on the next physics
    /// step. Calling this while the slot's volley is running has no effect on its timer, which
    /// keeps counting.
    /// </summary>
    private void Attack1()
    {
        isAttack1 = true;

    }
    private void Attack2()
    {
        isAttack2 = true;



    }
    private void Attack3()
    {
        isAttack3 = true;



    }
    private void Attack4()
    {
        isAttack4 = true;
    }
    private void Attack5()
    {
        isAttack5 = true;
    }
    #endregion


    #endregion

    //弹道管理
    public void ObjectManage(int daodao, Vector3 Pos, Quaternion rotation)
    {
        // Linear scan for the first inactive pooled object whose name is the id followed by
        // "(Clone)". That is the name Unity gives an instance of the prefab loaded from BossSkill/
        // plus the id. Active objects and clones of other ids are passed over.
        for (int i = 0; i < bullet.Count; i++)
        {
            if (!bullet[i].activeSelf && bullet[i].name == daodao + "(Clone)")
            {
                // Children are restored before the parent is reactivated. If the parent has a
                // DandohMove, each child is switched back on and returned to bulletPos[j];
                // otherwise the children keep their active state and position. Every child needs a
                // BoxCollider2D and a SpriteRenderer, because both are re-enabled unconditionally.
                for (int j = 0; j < bullet[i].gameObject.transform.childCount; j++)
                {
                    if (bullet[i].GetComponent<DandohMove>() != null)
                    {
                        bullet[i].gameObject.transform.GetChild(j).gameObject.SetActive(true);
                        bullet[i].gameObject.transform.GetChild(j).gameObject.transform.localPosition = bullet[i].GetComponent<DandohMove>().bulletPos[j];
                    }
                    bullet[i].gameObject.transform.GetChild(j).gameObject.GetComponent<BoxCollider2D>().enabled = true;
                    bullet[i].gameObject.transform.GetChild(j).gameObject.GetComponent<SpriteRenderer>().enabled = true;
                }
                // Position and rotation are set while the object is still inactive, so it appears
                // at the new anchor when reactivated rather than where it was last.
                bullet[i].transform.position = Pos;
                bullet[i].transform.rotation = rotation;
                bullet[i].SetActive(true);
                // Returns after reusing one object, so each call places exactly one projectile.
                return;
            }
        }

        // Pool miss: a new instance is created and added to the list. It becomes reusable only
        // after something deactivates it, because this method never does.
        GameObject gameObj1 = Instantiate(Resources.Load("BossSkill/" + daodao), Pos, rotation) as GameObject;
        bullet.Add(gameObj1);
    }
}
