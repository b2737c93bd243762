/*
 * Moves a bullet group. Start picks its speed from the skill and bullet tables, chosen by tag.
 * Update drives the Rigidbody2D along transform.up, refreshes the speed from the first child for
 * player bullets, and deactivates the group once it passes x 10 or -10.
 */
using UnityEngine;

public class DandohMove : MonoBehaviour {
	
	private float speed;                  //子弹速度
	private Rigidbody2D rig;              //单独设计子弹
	public Vector3[] bulletPos;           //子弹位置，永远是垂直向上的
	private int zidan1;

	
	// Use this for initialization
	void Start () {
		// Child local positions are copied only when bulletPos has at least 15 slots; with fewer,
		// the array keeps its inspector values.
		for (int i = 0; i < transform.childCount; i++) {
			if(bulletPos.Length>=15){
				bulletPos [i] = transform.GetChild (i).localPosition;
			}
		}
		rig = GetComponent<Rigidbody2D>();
		if (tag == "Bullet") {
			SkillInfo skillInfo = GameConfigure.skillData.getSkillInfoForID (PlayerContorller._instance.jinengID);
			zidan1 = skillInfo.zidan1;
			BulletInfo bulletInfo = GameConfigure.bulletData.getBulltInfoForID (zidan1);
			speed = bulletInfo.sudu;	
		}
		else
			if (BulletsFire._instance.jinengKey2 != 0) {
			SkillInfo skillInfo2 = GameConfigure.skillData.getSkillInfoForID (BulletsFire._instance.jinengKey2);
				zidan1 = skillInfo2.zidan1;
				BulletInfo bulletInfo2 = GameConfigure.bulletData.getBulltInfoForID (zidan1);
				speed = bulletInfo2.sudu;
			}
	}
	
	// Update is called once per frame
	void Update () {

		if (tag == "Bullet" && BulletsFire._instance.jinengKey2 == 0) {
			if(transform.GetChild (0).gameObject != null){
				if(transform.GetChild (0).GetComponent<SkillBulletMove> () != null){
					speed = transform.GetChild (0).GetComponent<SkillBulletMove> ().speed;
				}
				else if(transform.GetChild (0).GetComponent<Move>()!= null){
					speed = transform.GetChild (0).GetComponent<Move> ().speed;
				}
			
			}
		}
		// Children get their collider and renderer back before the group is deactivated, because
		// EnemyContorller turns them off on a hit, so the group is whole if it is activated again.
		if (transform.position.x >= 10 && tag == "Bullet") {
			for (int i = 0; i < transform.childCount; i++) {
				             transform.GetChild (i).gameObject.GetComponent<BoxCollider2D> ().enabled = true;
							 transform.GetChild (i).gameObject.GetComponent<SpriteRenderer> ().enabled = true;
							
						}
							this.gameObject.SetActive (false);		

		} else if (transform.position.x <= -10 && tag == "EnemyBullet") {
			for (int i = 0; i < transform.childCount; i++) {
				transform.GetChild (i).gameObject.GetComponent<BoxCollider2D> ().enabled = true;
				transform.GetChild (i).gameObject.GetComponent<SpriteRenderer> ().enabled = true;
				
			}
					this.gameObject.SetActive (false);
		}
		// Objects tagged Laser are not given a velocity here.
		if (tag != "Laser") {
			rig.velocity = transform.up * speed;  //子弹飞行
		}

	}
}
