/*
 * Runs one boss encounter. Awake caches scene references from PositionInfo. Start reads the boss's
 * stats and drop table from GameConfigure, using the id held by GameContorller, and empties the
 * enemy lists. Update plays a timed warning sequence and slides the boss to its start position,
 * then enables BossSkill, pauses time and opens dialogue. Below half hp the boss moves up and
 * down, and a Trick object costs it a tenth of its hp once per appearance. At zero hp it plays
 * death effects once; BossDeath spawns the drops and pauses time again.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class BossGameContorller : MonoBehaviour {
	public static BossGameContorller _instance;
	public bool isBossStartPos;
	public bool isBossDown;
	public bool isBossUp;
	public string levelInfoID;
	public string levelID;
	public bool isBossCreate = true;
	float timer=3.0f;
	bool isBossDeath;
	public bool isAttack;
	GameContorller gameContorller;
	bool isFlicker=true;
	bool isAwait=true;
	bool isFrist=true;
	/// <summary>
	/// Seconds of scaled time since the first Update; this drives the warning timeline and the
	/// start of the approach.
	/// </summary>
	float count;
	Image hpSprite;
	RectTransform bossWarning;
	string[] num;
	string[] boosID;
	int moxingID;
	Transform bossStartPos;
	Transform bossUpPos;
	Transform bossDownPos;
	AudioSource bossStart;
	bool isFree;
	bool isTalk;
	Button passButton;
	Button exitButton;
	GameObject passDialog;
	Image maskImage;
	GameObject panel;
	bool isPlayAudio;
	public float speed=0.1f;
	public float startHp=50000f;
	/// <summary>
	/// Both defaults are overwritten in Start by the configured hp.
	/// </summary>
	public float hp=50000f;
	GameObject vs;
	GameObject vsPos;
	GameObject bossIconPos;
	int diaoluo;
	int wupin1;
	int wupin2;
	int wupin3;
	int shuliang1;
	int shuliang2;
	int shuliang3;
	string bossName;
	int trickDamage;
	string[] bulletName;
	public int grades=1000;
	int score;
	public AudioSource gaoNengAudio;
	Animator anima;
	bool isSport;
	public bool isBruise;
	float bruiseTimer;
	// Use this for initialization
	void Awake () {
		bossUpPos = PositionInfo._instance.bossUpPos;
		bossStartPos=PositionInfo._instance.bossStartPos;
		bossDownPos=PositionInfo._instance.bossDownPos;
		passDialog=PositionInfo._instance.passDialog;
		passButton=PositionInfo._instance.passButton;
		panel=PositionInfo._instance.panel;
		hpSprite=PositionInfo._instance.hpSprite;
		bossWarning = PositionInfo._instance.bossWarning;
		exitButton=PositionInfo._instance.exitButton;
		vs=PositionInfo._instance.vs;
		vsPos=PositionInfo._instance.vsPos;
		bossIconPos=PositionInfo._instance.bossIconPos;
		bossStart = GetComponent<AudioSource> ();



	}
	void Start () {
		anima = GetComponent <Animator> ();
		bossStart.Play ();
		GameObject gameContorllerptr=GameObject.Find("Game Contorller");
		if(gameContorllerptr!=null){
			gameContorller=gameContorllerptr.GetComponent<GameContorller>();

		}

		// The boss id string must parse as an int for the lookups below.
		bossName = GameContorller._instance.bossID;


		int id=int.Parse(bossName);
		EnemyInfo enemyInfo=GameConfigure.enemyData.getEnemyInfoForID(id);
		speed = enemyInfo.yidongsudu;
		hp = enemyInfo.hp;
		moxingID = enemyInfo.moxingID;
		diaoluo = enemyInfo.diaoluoID;
		score = enemyInfo.score;
		DropInfo enemyDrop =GameConfigure.dropData.getDropInfoForID(diaoluo);
		wupin1 = enemyDrop.wupinID1;
		shuliang1 = enemyDrop.shuliang1;
		wupin2 = enemyDrop.wupinID2;
		shuliang2 = enemyDrop.shuliang2;
		wupin3 = enemyDrop.wupinID3;
		shuliang3 = enemyDrop.shuliang3;


		startHp=enemyInfo.hp;
		trickDamage = enemyInfo.hp/10;


		gaoNengAudio.clip = Resources.Load ("Audio/gaoneng",typeof(AudioClip))as AudioClip;
		gaoNengAudio.Play ();
		#region
		// After a removal, i-- revisits the same index, because the next element has shifted into
		// it; without it, two Enemy bullets in a row would leave the second one in place.
		for (int i = 0; i < BulletsFire._instance.bullet.Count; i++) {
			if (BulletsFire._instance.bullet [i].gameObject.tag == "Enemy") {
				BulletsFire._instance.bullet.Remove (BulletsFire._instance.bullet [i]);
				i--;
			}
		}
		for (int i = 0; i < GameContorller._instance.death.Count; i++) {
			GameContorller._instance.death.Remove (GameContorller._instance.death [i]);
		}

		// The loop above advances i after each removal, so it removes only every second element;
		// Clear is what leaves the list empty.
		GameContorller._instance.death.Clear ();
		for (int i = 0; i < GameContorller._instance.enemyObject.Count; i++) {
			GameContorller._instance.enemyObject.Remove(GameContorller._instance.enemyObject[i]);
		}
		GameContorller._instance.enemyObject.Clear ();
		GC.Collect ();

		// The main track is dropped here and replaced by the boss track once the boss reaches its
		// start position.
		PositionInfo._instance.main.clip = null;
		#endregion
		_instance = this;
	}

	// Update is called once per frame
	void Update () {
		iTween.MoveTo (panel, PositionInfo._instance.bossIconPos.transform.position, 1f);
		// For example, hp 25000 of startHp 50000 fills half the bar.
		hpSprite.fillAmount = hp / startHp;
		count += Time.deltaTime;
		// Each branch fires on the frame whose step crosses its time, since count minus deltaTime
		// is the previous count. The warning shows at 0.2 s, hides at 0.5, shows at 0.6, hides at
		// 0.9, shows at 1.0, and everything is hidden at 1.7.
		if (count >= 0.2f && count <= 0.2f+Time.deltaTime) {
			iTween.ScaleTo (PositionInfo._instance.lightImage, new Vector3 (1.2f, 1.2f, 1.2f), 0.3f);
			PositionInfo._instance.warning1.transform.localScale=new Vector3(1f,1f,1f);
			PositionInfo._instance.warning2.transform.localScale=new Vector3(1f,1f,1f);
			isSport=true;
			bossWarning.localScale = new Vector3 (1f, 1f, 1f);
		} else if (count >= 0.5f && count <= 0.5f+Time.deltaTime) {
			PositionInfo._instance.lightImage.transform.localScale = new Vector3 (0f, 0f, 0f);
			bossWarning.localScale = new Vector3 (0f, 0f, 0f);
		} else if (count >= 0.6f && count <= 0.6f+Time.deltaTime) {
			PositionInfo._instance.lightImage.transform.localScale = new Vector3 (0f, 0f, 0f);
			iTween.ScaleTo (PositionInfo._instance.lightImage, new Vector3 (1.2f, 1.2f, 1.2f), 0.3f);
			bossWarning.localScale = new Vector3 (1f, 1f, 1f);
		}else if (count >= 0.9f && count <= 0.9f+Time.deltaTime) {
			PositionInfo._instance.lightImage.transform.localScale = new Vector3 (0f, 0f, 0f);
			bossWarning.localScale = new Vector3 (0f, 0f, 0f);
		}else if (count >= 1f && count <= 1f+Time.deltaTime) {
			PositionInfo._instance.lightImage.transform.localScale = new Vector3 (0f, 0f, 0f);
			iTween.ScaleTo (PositionInfo._instance.lightImage, new Vector3 (1.2f, 1.2f, 1.2f), 0.5f);
			bossWarning.localScale = new Vector3 (1f, 1f, 1f);
		} else if (count >= 1.7f && count <= 1.7f+Time.deltaTime) {
			PositionInfo._instance.lightImage.transform.localScale = new Vector3 (0f, 0f, 0f);
			isSport=false;
			PositionInfo._instance.warning1.transform.localScale=new Vector3(0f,0f,0f);
			PositionInfo._instance.warning2.transform.localScale=new Vector3(0f,0f,0f);
			bossWarning.localScale = new Vector3 (0f, 0f, 0f);
			GetComponent <AudioSource> ().enabled = false;
			// The right-hand enabled is this script's own flag, which is true while Update runs,
			// so the AudioSource is switched off and back on.
			GetComponent <AudioSource> ().enabled=enabled;
			isFlicker = false;
		}
		// Between 0.2 s and 1.7 s the two image tweens are reissued every frame.
		if (isSport) {
			iTween.MoveTo (PositionInfo._instance.image [0], PositionInfo._instance.upPos.transform.position, 27f);
			iTween.MoveTo (PositionInfo._instance.image [1], PositionInfo._instance.downPos.transform.position, 27f);
		}
			// The approach changes x only and stops for good once isBossCreate is cleared below
			// half hp.
			if (count >= 0.5f && isBossCreate) {
				transform.position = new Vector2 (Mathf.MoveTowards (transform.position.x, bossStartPos.position.x, speed * Time.deltaTime), transform.position.y);

		}
			if (!isPlayAudio) {
				// Exact equality is reached because Mathf.MoveTowards returns the target itself
				// once it is within one step; isPlayAudio makes this arrival block run only once.
				if (transform.position.x == bossStartPos.position.x) {
					GetComponent<BossSkill> ().enabled = true;
					anima.enabled=true;
					anima.SetBool("isAwait",true);
					isPlayAudio = true;
					isFlicker = false;
					isAttack = true;
					gaoNengAudio.Stop ();
					gaoNengAudio.enabled=false;
					bossStart.enabled = false;


					int idd = UnityEngine.Random.Range (1, 13);

					// With timeScale at 0, deltaTime is 0, so count, movement and the bruise timer
					// freeze, and BossDamage ignores hits until the scale is restored elsewhere.
					Time.timeScale=0;
				InterludeContorller._instance.TwoOrThreeTalk(1);
				PositionInfo._instance.main.clip=Resources.Load("BossAudio/boss",typeof(AudioClip))as AudioClip;
				PositionInfo._instance.main.Play();
				}
			}
			// Reverts the red tint set by BossDamage after 0.5 s of scaled time.
			if(isBruise){
				bruiseTimer+=Time.deltaTime;
				if(bruiseTimer>=0.5f){
					GetComponent<SpriteRenderer> ().material.color=Color.white;
					bruiseTimer=0.0f;
					isBruise=false;
				}
			}
			if (hp <= startHp/2 && hp>0) {
				isBossCreate = false;
				if (isBossStartPos) {
					transform.position = new Vector2 (transform.position.x, Mathf.MoveTowards (transform.position.y, bossUpPos.position.y, speed * Time.deltaTime));
				}
				BossMove ();
			}
			// While a Trick-tagged object exists and the boss is at its start x, isFree latches so
			// the hit lands once; it resets only after no Trick object remains. For example, with
			// startHp 50000, hp 4000 goes straight to 0.
			if(GameObject.FindGameObjectWithTag("Trick")!=null){
				if(!isFree){
					if(transform.position.x==bossStartPos.transform.position.x){
						if(hp>startHp/10){
							hp-=startHp/10;
						}else if(hp<=startHp/10){
							hp=0;
							hpSprite.fillAmount=0;
						}
					isFree=true;
					}
				}
			}else{
				isFree=false;
			}
			if (hp <= 0) {
				isAttack = false;
				GetComponent<BossSkill> ().enabled = false;
				// isFrist limits the death animation, effect, sound and score award to the first
				// frame with hp at or below 0.
				if (isFrist) {
					anima.SetTrigger("isDeath");
					Instantiate (Resources.Load ("BossDeath/BossDeath1"), transform.position, Quaternion.identity);
					isFrist = false;
					PositionInfo._instance.enemyAudio.clip=Resources.Load("Audio/bosssiwang")as AudioClip;
					PositionInfo._instance.enemyAudio.Play();
					GameContorller._instance.UpgradeScore(score);

					GC.Collect();
				}


			}
			// The approach sound stays enabled only while a player exists and the boss has not yet
			// reached its start x.
			if (GameObject.FindGameObjectWithTag ("Player") == null) {
				GetComponent <AudioSource> ().enabled = false;
			}
			else if (transform.position.x == bossStartPos.position.x) {
				GetComponent <AudioSource> ().enabled = false;
			}else  {
				GetComponent <AudioSource> ().enabled = true;
			}


	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if (isAttack) {
			if (other.tag == "Bullet") {
				

				}
			// Contact costs both sides 50 hp, but only after the boss has arrived and isAttack is
			// true.
			if (other.tag == "Player") {
				hp -= 50;
				PlayerContorller._instance.DamageHp(50);
			}

		}
		}
	void OnTriggerStay2D(Collider2D other)
	{
		// Fires on every physics step of overlap, with each hit gated by BossDamage.
		if (other.tag == "PlayerLaser") {
			BossDamage(other.GetComponent<PlayerLaser>().damage);
		}
		}

	/// <summary>
	/// Moves the boss on y only, back and forth between the up and down anchors. Arriving within
	/// 0.1 of either one flips the direction flags.
	/// </summary>
	void BossMove(){
		if (Vector2.Distance (transform.position, bossUpPos.position) <= 0.1f) {
			isBossStartPos = false;
			isBossUp = false;
			isBossDown = true;

		}
		if (Vector2.Distance (transform.position, bossDownPos.position) <= 0.1f) {
			isBossDown = false;
			isBossUp = true;
		}
		if (isBossDown) {

			transform.position = new Vector2 (transform.position.x, Mathf.MoveTowards (transform.position.y, bossDownPos.position.y, speed * Time.deltaTime));
		}
		if (isBossUp) {
			transform.position = new Vector2 (transform.position.x, Mathf.MoveTowards (transform.position.y, bossUpPos.position.y, speed * Time.deltaTime));
		}
	}


	public void BossDamage(int damage){
		// Hits count only while attacking and at normal speed, so they are ignored during the
		// paused dialogue.
		if (isAttack && Time.timeScale==1) {
			isBruise=true;
			GetComponent<SpriteRenderer> ().material.color=Color.red;
			hp-=damage;
		} 
	}
	public void BossDeath(){
		// A count of 1 drops one unrotated item. Otherwise each item i is rotated 360/count*i
		// degrees with integer division: 3 gives 120, 240 and 360, and 7 gives multiples of 51. A
		// count of 0 drops nothing.
		if (shuliang1 == 1) {
			GameContorller._instance.DropObjectManage (transform.position,Quaternion.identity,wupin1,1);
		} else {
			for(int i=1;i<=shuliang1;i++){
				GameContorller._instance.DropObjectManage (transform.position,Quaternion.Euler(0, 0, 360/shuliang1*i),wupin1,1);
			}
		}
		if (shuliang2 == 1) {
			GameContorller._instance.DropObjectManage (transform.position,Quaternion.identity,wupin2,1);
		} else {
			for(int i=1;i<=shuliang2;i++){
				GameContorller._instance.DropObjectManage (transform.position,Quaternion.Euler(0, 0, 360/shuliang2*i),wupin2,1);
			}
		}
		if (shuliang3 == 1) {
			GameContorller._instance.DropObjectManage (transform.position,Quaternion.identity,wupin3,1);
		} else {
			for(int i=1;i<=shuliang3;i++){
				GameContorller._instance.DropObjectManage (transform.position,Quaternion.Euler(0, 0, 360/shuliang3*i),wupin3,1);
			}
		}
		// Destroy takes effect at the end of the frame, so the dialogue call and the pause below
		// still run.
		Destroy (gameObject);
		InterludeContorller._instance.TwoOrThreeTalk (2);
		Time.timeScale = 0;
	

	}

}
