/*
 * Sets up and times a boss laser segment. Start reads the boss's five skill ids from
 * BossSkill._instance and takes the id prefix of the parent object's name. It then copies damage,
 * lifetime and model from the bullet of every non-zero skill whose dandaoID matches that prefix; a
 * later match overwrites an earlier one. The parent is then attached under the Boss object. Update
 * removes the laser after its lifetime, while any Trick object exists, or when GameContorller sets
 * isDelete. Touching the player deals damage on entry and on every physics step of overlap.
 */
using UnityEngine;

public class BossLaser : MonoBehaviour {

	int jineng1;
	int jineng2;
	int jineng3;
	int jineng4;
	int jineng5;
	int dandao1;
	int dandao2;
	int dandao3;
	int dandao4;
	int dandao5;
	int zidan1;
	int zidan2;
	int zidan3;
	int zidan4;
	int zidan5;

	/// <summary>
	/// Kept at 10 when no skill's dandaoID matches the parent's name.
	/// </summary>
	public int damage=10;
	float timer;
	/// <summary>
	/// Filled from the bullet's sudu field. If no skill matches, it stays 0 and the first Update
	/// destroys the laser.
	/// </summary>
	public float deleteTime;
	public static BossLaser _instance;
	/// <summary>
	/// Inside this class, name means this array rather than the object's own name.
	/// </summary>
	public string[] name;
	public int moxing;
	SpriteRenderer sprite;
	// Use this for initialization
	void Awake () {
		
	}
	void Start () {
	
		jineng1 = BossSkill._instance.jineng1;
		jineng2 = BossSkill._instance.jineng2;
		jineng3 = BossSkill._instance.jineng3;
		jineng4 = BossSkill._instance.jineng4;
		jineng5 = BossSkill._instance.jineng5;
		// Renaming these two prefab clones gives Split a numeric prefix: "3034(Clone)" splits into
		// "3034" and "Clone)".
		if (transform.parent.gameObject.name == "BossLaser(Clone)") {
			transform.parent.gameObject.name = "3034(Clone)";
			name = transform.parent.gameObject.name.Split ('(');
		} else if (transform.parent.gameObject.name == "TaperLaser(Clone)") {
			transform.parent.gameObject.name = "3035(Clone)";
			name = transform.parent.gameObject.name.Split ('(');
		} else {
			name = transform.parent.gameObject.name.Split ('(');
		}
		// A skill id of 0 marks an empty slot and is skipped; zidan1 is reused as scratch for
		// every slot.
		if (jineng1 != 0) {
			SkillInfo skillInfo1 = GameConfigure.skillData.getSkillInfoForID (jineng1);
			dandao1 = skillInfo1.dandaoID;
			if (name[0] == dandao1.ToString()) {
				zidan1 = skillInfo1.zidan1;
				BulletInfo bulletInfo1 = GameConfigure.bulletData.getBulltInfoForID (zidan1);
				damage = bulletInfo1.shanghai;
				deleteTime = bulletInfo1.sudu;
				moxing = bulletInfo1.moxingID;

			}
		}
		if (jineng2 != 0) {
			SkillInfo skillInfo2 = GameConfigure.skillData.getSkillInfoForID (jineng2);
			dandao2 = skillInfo2.dandaoID;
			if (name[0] == dandao2.ToString()) {
				zidan1 = skillInfo2.zidan1;
				BulletInfo bulletInfo2 = GameConfigure.bulletData.getBulltInfoForID (zidan1);
				damage = bulletInfo2.shanghai;
				deleteTime = bulletInfo2.sudu;
				moxing = bulletInfo2.moxingID;
			
			}
		}
		if (jineng3 != 0) {
			SkillInfo skillInfo3 = GameConfigure.skillData.getSkillInfoForID (jineng3);
			dandao3 = skillInfo3.dandaoID;
			if (name[0] == dandao3.ToString()) {
				zidan1 = skillInfo3.zidan1;
				BulletInfo bulletInfo3 = GameConfigure.bulletData.getBulltInfoForID (zidan1);
				damage = bulletInfo3.shanghai;
				deleteTime = bulletInfo3.sudu;
				moxing = bulletInfo3.moxingID;
			
			}
		}
		if (jineng4 != 0) {
			SkillInfo skillInfo4 = GameConfigure.skillData.getSkillInfoForID (jineng4);
			dandao4 = skillInfo4.dandaoID;
			if (name[0] == dandao4.ToString()) {
				zidan1 = skillInfo4.zidan1;
				BulletInfo bulletInfo4 = GameConfigure.bulletData.getBulltInfoForID (zidan1);
				damage = bulletInfo4.shanghai;
				deleteTime = bulletInfo4.sudu;
				moxing = bulletInfo4.moxingID;
			
			}
		}
		if (jineng5 != 0) {
			SkillInfo skillInfo5 = GameConfigure.skillData.getSkillInfoForID (jineng5);
			dandao5 = skillInfo5.dandaoID;
			if (name[0]== dandao5.ToString()) {
				zidan1 = skillInfo5.zidan1;
				BulletInfo bulletInfo5 = GameConfigure.bulletData.getBulltInfoForID (zidan1);
				damage = bulletInfo5.shanghai;
				deleteTime = bulletInfo5.sudu;
				moxing = bulletInfo5.moxingID;
			
			}
		}


		// The parent's parent becomes the boss, so the laser follows the boss as it moves.
		if (GameObject.FindGameObjectWithTag ("Boss") != null) {
			GameObject boss = GameObject.FindGameObjectWithTag ("Boss");
			transform.parent.parent=boss.transform;
		}

		_instance = this;
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		// Removes both this object and its parent.
		if (timer >= deleteTime) {
			Destroy (gameObject);
			Destroy (transform.parent.gameObject);
		}
		if (GameObject.FindGameObjectWithTag ("Trick") != null) {
			Destroy (gameObject);

		}
		if (GameContorller._instance.isDelete) {
			Destroy(gameObject);
		}
	}
	void OnTriggerEnter2D (Collider2D other) {
		
		if (other.tag == "Player") {
			PlayerContorller._instance.DamageHp (damage);		
		}
	}
	void OnTriggerStay2D (Collider2D other)
	{
		if (other.tag == "Player") {
			// Applies damage again on each physics step the overlap lasts, on top of the hit on
			// entry.
			PlayerContorller._instance.DamageHp (damage);

		}
	}
}
