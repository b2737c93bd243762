/*
 * Runs one enemy. Start loads its stats, skill and drop table from the config data, using the boss
 * id held by GameContorller. Update swaps idle and attack sprites, applies the Trick kill zone and
 * handles death, while the trigger handlers subtract damage from player bullets, lasers and body
 * contact. On death the enemy plays a random sound, reports its position and score to
 * GameContorller, rolls its drops once and deactivates itself. The static _instance is set in
 * Start, so it points to whichever enemy started last.
 */
using UnityEngine;

public class EnemyContorller : MonoBehaviour {

	public static EnemyContorller _instance;            //自身单利

	public int jinengID1;                               


	private GameObject explode;                 //爆炸预置
	private GameObject hit;   					//击中特效预置

	private GameContorller gameContorller;      //游戏管理类
	public int hp = 50;                         //敌方血量
	public int gradeValue = 10;                 //攻击分数值
	private float count;                       //死亡计时器

	public bool isInjured ;                     //敌人能否受伤
	public  int diaoluoID;                      //掉落ID
	private GameObject drop;                    //掉落
	public int number;                          //敌人编号
	public int moxingID;                        //第三个ID
	public int startHp;
	public bool isTouch;
	public GameObject injuredPos;               //受伤位置
	private int wupinID1;
	private int wupinID2;
	private int wupinID3;
	private int shuliang1;
	private int shuliang2;
	private int shuliang3;
	private int gailv1;
	private int gailv2;
	private int gailv3;
	public bool isDrop = true;                  //掉落物品只掉一次

	public bool isBruise;
	private float bruiseTimer;

	private AudioSource audio;
	private AudioSource attackAudio;
	private GameObject player;

	private string enemyID;                     //敌人ID
	public int daodaoID;
	public int zidanID;
	public float changeIntervalTime;           //待机时间间隔
	public float attackIntervalTime;           //攻击时间间隔
	private SpriteRenderer sprite;
	public bool isChange = true;
	private float changeTimer = 0.35f;
	private float attackTimer = 0.35f;
	private int awaitCount = 1;
	private int attackCount = 1;
	private float cd;
	public bool isAwait;
	public float attackTime;
	private int score;

	// Use this for initialization
	void Awake() {
	

	}
		void Start () {

		drop = Resources.Load ("Enemy1/Drop") as GameObject;
		attackAudio = transform.GetChild (0).GetComponent<AudioSource> ();
		audio = GetComponent<AudioSource> ();
		GameObject script = GameObject.Find("Game Contorller");      //场景中的游戏管理类
		if (script != null){                                        
			gameContorller = script.GetComponent<GameContorller>();                    //找出游戏管理类                   
		}
		// Every enemy reads GameContorller's bossID, so all enemies started while it holds one id
		// get the same stats.
		enemyID = (GameContorller._instance.bossID);
		//创造人物对象并赋值
		int id = int.Parse (enemyID);
		EnemyInfo e = GameConfigure.enemyData.getEnemyInfoForID (id);
		hp = e.hp;
		jinengID1 = e.jinengID1;
		score = e.score;

		// With no skill (0), zidanID, daodaoID and cd keep their defaults, and the attack-frame
		// switch in Update is never triggered.
		if(jinengID1!=0){
			SkillInfo skill = GameConfigure.skillData.getSkillInfoForID(jinengID1);
			zidanID = skill.zidan1;
			daodaoID = skill.dandaoID;
			cd = skill.cd;
		}

		diaoluoID = e.diaoluoID;
		moxingID = e.moxingID;
		//创造掉落
		DropInfo d = GameConfigure.dropData.getDropInfoForID (diaoluoID);
		startHp = e.hp;
		wupinID1 = d.wupinID1;
		wupinID2 = d.wupinID2;
		wupinID3 = d.wupinID3;
		shuliang1 = d.shuliang1;
		shuliang2 = d.shuliang2;
		shuliang3 = d.shuliang3;
		gailv1 = d.gailv1;
		gailv2 = d.gailv2;
		gailv3 = d.gailv3;
		GetComponent<EnemyMove> ().speed = e.yidongsudu;
		sprite = GetComponent<SpriteRenderer> ();
		_instance = this;
	}

	void Update () {         

		// Switches to attack frames once the fire timer plus 0.4 has reached the skill cd.
		if (jinengID1 != 0 && GetComponent<BulletsFire>().fireRoteTimer + 0.4f >= cd) {
			isChange = false;
		}
		// After the second attack frame, isAwait counts changeTimer up while unpaused. At 0.35 it
		// resets both timers to their intervals and both frame counters to 1, which brings back
		// the idle frames.
		if(isAwait){      //判断是否需要强制静止改贴图
			if(Time.timeScale == 1){
				changeTimer += Time.deltaTime;	
			}
			if(changeTimer >= 0.35f){
				isChange = true;
				isAwait = false;
				changeTimer = changeIntervalTime;
				attackTimer = attackIntervalTime;
				attackCount = 1;
				awaitCount = 1;
			}
		}
		if (isChange) {    
			// A sprite changes only on the frame the timer was just reset to its interval, because
			// exact float equality holds only then. Idle alternates the EnemyAwait1 and
			// EnemyAwait2 sprites for moxingID, one change per interval, and all timing waits
			// while Time.timeScale is not 1.
			if (changeTimer == changeIntervalTime && Time.timeScale == 1) {
				if(awaitCount == 1){
					sprite.sprite = Resources.Load ("EnemyAwait1/"+moxingID, typeof(Sprite)) as Sprite;
					awaitCount = 2;					
				}
				else if(awaitCount == 2){
					sprite.sprite = Resources.Load ("EnemyAwait2/"+moxingID, typeof(Sprite)) as Sprite;
					awaitCount = 1;	
								
				}			
			}
			if(Time.timeScale == 1){
				changeTimer -= Time.deltaTime;
			}
			if(changeTimer <= 0){
				changeTimer = changeIntervalTime;			
			}
		}
		if(!isChange){
			changeTimer = 0;
			isChange = false;
			// Attack shows EnemyAttack1, then at the next reset shows EnemyAttack2 and hands over
			// to isAwait.
			if(attackTimer == attackIntervalTime && Time.timeScale == 1 && Time.timeScale == 1){
				if(attackCount == 1){
					sprite.sprite = Resources.Load ("EnemyAttack1/"+moxingID, typeof(Sprite)) as Sprite;
					attackCount = 2;					
				}
				else if(attackCount == 2){
					sprite.sprite = Resources.Load ("EnemyAttack2/"+moxingID, typeof(Sprite)) as Sprite;
					isChange = true;
					isAwait = true;
				}			
			}
			if(Time.timeScale == 1){
				attackTimer -= Time.deltaTime;
			}
			if(attackTimer <= 0 && Time.timeScale == 1){
				attackTimer = attackIntervalTime;
			}
		}
		//怪物死亡
		if (hp <= 0) {
			// Random.Range with ints excludes the upper bound, so the clip suffix is 1, 2 or 3.
			int count = Random.Range(1,4);
			PositionInfo._instance.audio.clip = Resources.Load("EnemyAudio/dirensiwang" + count ,typeof(AudioClip)) as AudioClip;
			PositionInfo._instance.audio.Play ();
			GameContorller._instance.DeathObject(transform.position);
			GameContorller._instance.UpgradeScore(score);
			// Removes the hit effect that OnTriggerEnter2D parents under injuredPos, before the
			// enemy is deactivated.
			if(injuredPos.transform.childCount!=0){
				Destroy(injuredPos.transform.GetChild(0).gameObject);
			}
			OnDrop();
			gameObject.GetComponent<EnemyMove>().enabled = false;
			gameObject.GetComponent<BulletsFire>().enabled = false;
			this.gameObject.SetActive(false);
			Resources.UnloadUnusedAssets ();

		}
		//进入安全区域
		if (transform.position.x <= 9) {
			// isInjured is never set back to false, so once the enemy passes x 9 it stays
			// hittable.
			isInjured = true;
		}

		// While any object tagged Trick exists, an enemy inside x -10 to 10 and y -5 to 5 has its
		// hp set to 0 once. The death check above then runs on the next frame. isTouch clears when
		// no Trick is found, so a later Trick can kill again.
		if(GameObject.FindGameObjectWithTag("Trick") != null){
			if(transform.position.x <= 10f){
				if(transform.position.x >= -10f){
					if(transform.position.y <= 5f){
						if(transform.position.y >= -5f){
							if(isTouch == false){
								hp = 0;
								isTouch = true;
							}

						}
					}
				}
			}
		}else{
			isTouch = false;
		}
		// Firing is switched on at x 11.5, before the enemy becomes hittable at x 9.
		if (transform.position.x <= 11.5) {
			GetComponent<BulletsFire>().enabled = true;
		}
	
	}

	/// <summary>
	/// Hits count only while hp is above 0 and after isInjured is set. A Bullet is hidden and
	/// deactivated, and only one hit effect is kept under injuredPos at a time.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other) {
		if (hp > 0 && isInjured == true ) {
			if (other.tag == "Bullet"){
				other.gameObject.GetComponent<BoxCollider2D>().enabled = false;
				other.gameObject.GetComponent<SpriteRenderer>().enabled = false;
				other.gameObject.SetActive(false);
				hp -= other.GetComponent<Move>().damage;
				if(injuredPos.transform.childCount == 0){
					GameObject obj = Instantiate(Resources.Load("Enemy1/shouji"), injuredPos.transform.position, transform.rotation) as GameObject;
					obj.transform.parent = injuredPos.transform;				
				}
				attackAudio.clip = Resources.Load ("EnemyAudio/jizhong", typeof(AudioClip)) as AudioClip;
				attackAudio.Play ();
			}else if(other.tag == "Player"){
				// Body contact costs both the enemy and the player 50 hp.
				hp -= 50;
				PlayerContorller._instance.DamageHp(50);
			}
		}
	}
	
	/// <summary>
	/// Laser damage repeats for every physics step the laser stays inside, unlike bullets, which
	/// hit once on entry.
	/// </summary>
	void OnTriggerStay2D(Collider2D other){               


		if (isInjured == true) {
			if (other.tag == "PlayerLaser") {
				hp -= other.GetComponent<PlayerLaser>().damage;
			}
		}
	}
	
	/// <summary>
	/// isDrop limits drops to one roll per enemy. Item 1001 skips the roll and is passed on with
	/// its full quantity. Other items drop when a roll of 1 to 100 is at most gailv/100, so a gailv
	/// of 3000 gives 30%. Slots 2 and 3 are skipped when their item id is 0.
	/// </summary>
	void OnDrop(){
		if (isDrop) {
			//掉落概率计算
			if(wupinID1 != 1001){
				int rate = Random.Range (1, 101);
				if (rate <= gailv1/100) {
					InstantiateDrop(shuliang1,wupinID1);
				}
			}else if(wupinID1 == 1001){
				GameContorller._instance.DropObjectManage(transform.position, transform.rotation,wupinID1,shuliang1);
			}
			if(wupinID2 != 0 && wupinID2 != 1001){
				int rate2 = Random.Range (1, 101);
				if (rate2 <= gailv2/100) {
					InstantiateDrop(shuliang2,wupinID2);
				}
			}else if(wupinID2 != 0 && wupinID2 == 1001){
				GameContorller._instance.DropObjectManage(transform.position, transform.rotation,wupinID2,shuliang2);
			}
			int rate1 = Random.Range (1, 101);
			if(wupinID3 != 0 && wupinID3 != 1001){
				if (rate1 <= gailv3/100) {
				    InstantiateDrop(shuliang3,wupinID3); 
				} 
			}
			else if(wupinID3 != 0 && wupinID3 == 1001){
				GameContorller._instance.DropObjectManage(transform.position, transform.rotation,wupinID3,shuliang3);
			}
			isDrop = false;
		}
	}

	/// <summary>
	/// Quantity 1 drops at the enemy's position. Larger quantities spawn that many single drops,
	/// offset by an x of -1.8 to 1.8 and, since the int overload of Random.Range is used, a y of -1
	/// or 0. A quantity of 0 or less drops nothing.
	/// </summary>
	void InstantiateDrop(int shuliang,int wupinID){
		if (shuliang == 1) {
			GameContorller._instance.DropObjectManage (transform.position, transform.rotation, wupinID, 1);
		}else if(shuliang > 1){
			for(int i = 1 ; i <= shuliang ; i++){
				float randomX = Random.Range(-1.8f,1.8f);
				float randomY = Random.Range(-1,1);
				GameContorller._instance.DropObjectManage (transform.position + new Vector3(randomX,randomY,0), transform.rotation, wupinID, 1);
			}
		}
	}
}
