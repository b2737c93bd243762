/*
 * Stretches a laser beam to the right from the player's muzzle and stops it at an Enemy or Boss it
 * touches until that target's hp drops to zero. Start hooks the beam under the player and loads
 * its damage from the player's skill. Update re-anchors the beam to the player each frame and
 * sizes it. The trigger callbacks set the target and the isTrigger flag, which chooses between
 * full length and target length.
 */
using UnityEngine;

public class PlayerLaser : MonoBehaviour
{
	GameObject shotSpawn;
	private bool isTrigger;
	public int damage;
	int hp=0;
	GameObject enemy;
	Quaternion laser;
	Vector3 laserPos;
	void Start ()
	{
		if (GameObject.FindGameObjectWithTag ("Player") != null) {
			shotSpawn = GameObject.FindGameObjectWithTag ("Player").GetComponentInChildren<Transform> ().gameObject;
			transform.parent.parent = shotSpawn.transform;		
		}
		SkillInfo skill = GameConfigure.skillData.getSkillInfoForID (PlayerContorller._instance.jinengID);
		// Names Bullet1 to Bullet5 select the skill's bullet slot and are replaced by its ID;
		// other names keep the inspector damage.
		if (this.name == "Bullet1") {
			this.name =skill.zidan1+"";
			BulletInfo bulletInfo1 = GameConfigure.bulletData.getBulltInfoForID (int.Parse (this.name));
			damage=bulletInfo1.shanghai;
		}
		if (this.name == "Bullet2") {
			this.name =skill.zidan2+"";
			BulletInfo bulletInfo2 = GameConfigure.bulletData.getBulltInfoForID (int.Parse (this.name));
			damage=bulletInfo2.shanghai;
		}
		if (this.name == "Bullet3") {
			this.name =skill.zidan3+"";
			BulletInfo bulletInfo3 = GameConfigure.bulletData.getBulltInfoForID (int.Parse (this.name));
			damage=bulletInfo3.shanghai;
		}
		if (this.name == "Bullet4") {
			this.name =skill.zidan4+"";
			BulletInfo bulletInfo4 = GameConfigure.bulletData.getBulltInfoForID (int.Parse (this.name));
			damage=bulletInfo4.shanghai;
		}
		if (this.name == "Bullet5") {
			this.name =skill.zidan5+"";
			BulletInfo bulletInfo5 = GameConfigure.bulletData.getBulltInfoForID (int.Parse (this.name));
			damage=bulletInfo5.shanghai;
		}
		laser = this.transform.rotation;
		laserPos = GameObject.FindGameObjectWithTag ("Player").transform.position;
	}
		
	void Update ()
	{
		this.tag = "PlayerLaser";
		laserPos = GameObject.FindGameObjectWithTag ("Player").transform.position;
		// The parent follows only the player's height and keeps its own x.
		transform.parent.position = new Vector3 (transform.parent.position.x, laserPos.y, 0);
		this.transform.rotation = laser;
		shotSpawn = GameObject.FindGameObjectWithTag ("Player").transform.GetChild (0).gameObject;
		// A destroyed target compares equal to null in Unity, which clears the hit state.
		if (enemy == null) {
			isTrigger = false;
		}
		if (shotSpawn == null) {
			Destroy (transform.parent.gameObject);
		}
		if (!isTrigger) {
			// With no target the beam runs from the muzzle to x = 11. A muzzle at x = 1 gives
			// distance 10, centre x 6 and a y scale of 10 / 2.5 = 4.
			float distance = Vector3.Distance (shotSpawn.transform.position, new Vector3 (11, shotSpawn.transform.position.y));   
			transform.position = new Vector3 ((shotSpawn.transform.position.x+11)*0.5f, transform.position.y, 0);
			transform.localScale = new Vector3 (transform.localScale.x, distance/2.5f, 1);
		} else if (isTrigger) {
			if (enemy.gameObject != null) {
				float distance = Vector3.Distance (shotSpawn.transform.position, new Vector3 (enemy.transform.position.x, shotSpawn.transform.position.y));   
				transform.position = new Vector3 ((shotSpawn.transform.position.x+enemy.transform.position.x)*0.5f, transform.position.y, 0);
				transform.localScale = new Vector3 (transform.localScale.x, distance/2.5f, 1);
				if (enemy.tag == "Enemy") {
					// A target whose hp has fallen to zero or below releases the beam, which
					// returns to full length on the next frame.
					hp = enemy.GetComponent<EnemyContorller> ().hp;
					if (hp <= 0) {
						isTrigger = false;
						hp = 0;
					}
				}	else if (enemy.tag == "Boss") {
					hp = (int)enemy.GetComponent<BossGameContorller> ().hp;
					if (hp <= 0) {
						isTrigger = false;
						hp = 0;
					}
				}
			
			}
			else {
				isTrigger = false;
			}
		}
	}

	void OnTriggerEnter2D (Collider2D other)
	{		
		if (other.tag == "Enemy" || other.tag == "Boss") {
			enemy = other.gameObject;
			isTrigger = true;
		}
	}

	void OnTriggerExit2D (Collider2D other)
	{
		if (other.tag == "Enemy" || other.tag == "Boss") {
			isTrigger = false;	
		}
	}

	void OnTriggerStay2D (Collider2D other)
	{
		if (other.tag == "Enemy" || other.tag == "Boss") {
			isTrigger = true;	
		}
	}
}
