/*
 * Drives a bullet. Start loads its speed, damage and model from config tables by tag and name,
 * Update moves it each frame and removes enemy bullets when the game signals a clear, and trigger
 * hits apply damage. Player bullets (tag Bullet) take their bullet ID from the player's current
 * skill, and enemy bullets (tag EnemyBullet) take it from the skill in BulletsFire's jinengKey2.
 * Awake caches components before Start reads them, and Start adds the trigger collider that the
 * hit checks rely on.
 */
using UnityEngine;

public class Move : MonoBehaviour
{
	//子弹速度和子弹伤害
	public int damage = 10;
	public float speed = 20f;
	public float deleteTime = 5f;
	private Rigidbody2D rig;
	private Transform tran;
	private float count;
	public int zidan1=0;
	public int zidan2=0;
	public int zidan3=0;
	public int zidan4=0;
	public int zidan5=0;
	public int zidan6=0;
	public int zidan7=0;
	private SpriteRenderer spriteRenderer;
	private BoxCollider2D boxCollider;
	public int key;
	private Sprite sprite;
	public int num1;
	public int num2;
	public int num3;
	private float PosX;
	private float PosY;
	private int moxingID;
	private int dandao;
	void Awake ()
	{
		rig = GetComponent<Rigidbody2D> ();
		tran = GetComponent<Transform> ();
		spriteRenderer = GetComponent<SpriteRenderer> ();
		boxCollider = GetComponent<BoxCollider2D> ();
		PosX = tran.position.x;
		PosY = tran.position.y;
	}

	void Start ()//子弹运动的源头
	{
		if (this.tag == "Bullet") {			
			SkillInfo skill = GameConfigure.skillData.getSkillInfoForID (PlayerContorller._instance.jinengID);
			// The object name Bullet1 to Bullet15 selects which bullet slot of the skill to use,
			// and the name is then replaced by that bullet's ID. For example, Bullet3 with a skill
			// whose zidan3 is 42 is renamed 42. Any other name keeps the inspector speed and
			// damage.
			switch (this.name) {
			case "Bullet1":
				// int.Parse below reads this name back, so the table lookup uses the skill's
				// bullet ID.
				this.name =skill.zidan1+"";
				BulletInfo bulletInfo1 = GameConfigure.bulletData.getBulltInfoForID (int.Parse (this.name));
				speed=bulletInfo1.sudu;
				damage=bulletInfo1.shanghai;
				moxingID=bulletInfo1.moxingID;
				break;
			case "Bullet2":
				this.name =skill.zidan2+"";
				BulletInfo bulletInfo2 = GameConfigure.bulletData.getBulltInfoForID (int.Parse (this.name));
				speed=bulletInfo2.sudu;
				damage=bulletInfo2.shanghai;
				moxingID=bulletInfo2.moxingID;
				break;
			case "Bullet3":
				this.name =skill.zidan3+"";
				BulletInfo bulletInfo3 = GameConfigure.bulletData.getBulltInfoForID (int.Parse (this.name));
				speed=bulletInfo3.sudu;
				damage=bulletInfo3.shanghai;
				moxingID=bulletInfo3.moxingID;
				break;
			case "Bullet4":
				this.name =skill.zidan4+"";
				BulletInfo bulletInfo4 = GameConfigure.bulletData.getBulltInfoForID (int.Parse (this.name));
				speed=bulletInfo4.sudu;
				damage=bulletInfo4.shanghai;
				moxingID=bulletInfo4.moxingID;
				break;
			case "Bullet5":
				this.name =skill.zidan5+"";
				BulletInfo bulletInfo5 = GameConfigure.bulletData.getBulltInfoForID (int.Parse (this.name));
				speed=bulletInfo5.sudu;
				damage=bulletInfo5.shanghai;
				moxingID=bulletInfo5.moxingID;
				break;
			case "Bullet6":
				this.name =skill.zidan6+"";
				BulletInfo bulletInfo6 = GameConfigure.bulletData.getBulltInfoForID (int.Parse (this.name));
				speed=bulletInfo6.sudu;
				damage=bulletInfo6.shanghai;
				moxingID=bulletInfo6.moxingID;
				break;
			case "Bullet7":
				this.name =skill.zidan7+"";
				BulletInfo bulletInfo7 = GameConfigure.bulletData.getBulltInfoForID (int.Parse (this.name));
				speed=bulletInfo7.sudu;
				damage=bulletInfo7.shanghai;
				moxingID=bulletInfo7.moxingID;
				break;
			case "Bullet8":
				this.name =skill.zidan8+"";
				BulletInfo bulletInfo8 = GameConfigure.bulletData.getBulltInfoForID (int.Parse (this.name));
				speed=bulletInfo8.sudu;
				damage=bulletInfo8.shanghai;
				moxingID=bulletInfo8.moxingID;
				break;
			case "Bullet9":
				this.name =skill.zidan9+"";
				BulletInfo bulletInfo9 = GameConfigure.bulletData.getBulltInfoForID (int.Parse (this.name));
				speed=bulletInfo9.sudu;
				damage=bulletInfo9.shanghai;
				moxingID=bulletInfo9.moxingID;
				break;
			case "Bullet10":
				this.name =skill.zidan10+"";
				BulletInfo bulletInfo10 = GameConfigure.bulletData.getBulltInfoForID (int.Parse (this.name));
				speed=bulletInfo10.sudu;
				damage=bulletInfo10.shanghai;
				moxingID=bulletInfo10.moxingID;
				break;
			case "Bullet11":
				this.name =skill.zidan11+"";
				BulletInfo bulletInfo11 = GameConfigure.bulletData.getBulltInfoForID (int.Parse (this.name));
				speed=bulletInfo11.sudu;
				damage=bulletInfo11.shanghai;
				moxingID=bulletInfo11.moxingID;
				break;
			case "Bullet12":
				this.name =skill.zidan12+"";
				BulletInfo bulletInfo12 = GameConfigure.bulletData.getBulltInfoForID (int.Parse (this.name));
				speed=bulletInfo12.sudu;
				damage=bulletInfo12.shanghai;
				moxingID=bulletInfo12.moxingID;
				break;
			case "Bullet13":
				this.name =skill.zidan13+"";
				BulletInfo bulletInfo13 = GameConfigure.bulletData.getBulltInfoForID (int.Parse (this.name));
				speed=bulletInfo13.sudu;
				damage=bulletInfo13.shanghai;
				moxingID=bulletInfo13.moxingID;
				break;
			case "Bullet14":
				this.name =skill.zidan14+"";
				BulletInfo bulletInfo14 = GameConfigure.bulletData.getBulltInfoForID (int.Parse (this.name));
				speed=bulletInfo14.sudu;
				damage=bulletInfo14.shanghai;
				moxingID=bulletInfo14.moxingID;
				break;
			case "Bullet15":
				this.name =skill.zidan15+"";
				BulletInfo bulletInfo15 = GameConfigure.bulletData.getBulltInfoForID (int.Parse (this.name));
				speed=bulletInfo15.sudu;
				damage=bulletInfo15.shanghai;
				moxingID=bulletInfo15.moxingID;
				break;
			}
		}
		if (this.tag == "EnemyBullet") {
			// A jinengKey2 of zero leaves the enemy bullet with its inspector speed, damage and
			// sprite.
			if(BulletsFire._instance.jinengKey2!=0){
				SkillInfo skillInfo=GameConfigure.skillData.getSkillInfoForID(BulletsFire._instance.jinengKey2);
				zidan1=skillInfo.zidan1;
				this.name=zidan1+"";
				dandao = skillInfo.dandaoID;
				BulletInfo bulletInfo=GameConfigure.bulletData.getBulltInfoForID(zidan1);
				speed=bulletInfo.sudu;
				damage=bulletInfo.shanghai;
				moxingID=bulletInfo.moxingID;
				// A sprite from EnemyBulletMoXing is loaded only for a nonzero model ID below
				// 300117; otherwise the prefab's sprite stays.
				if(moxingID!=0&&moxingID<300117){
					Debug.Log(11111);
					spriteRenderer.sprite=Resources.Load("EnemyBulletMoXing/"+moxingID,typeof(Sprite))as Sprite;
				}
			}
		}
		// The added collider is a trigger, so hits arrive through OnTriggerEnter2D rather than as
		// physical collisions.
		BoxCollider2D addedCollider = gameObject.AddComponent<BoxCollider2D> (); //添加碰撞体
		addedCollider.isTrigger = true;//设置为触发器

	}

	void Update ()//子弹销毁的源头
	{
		// Velocity is reset every frame along the bullet's local up axis, so rotating the bullet
		// steers it, and the speed set in Start applies from the first frame.
		rig.velocity = tran.up * speed;
		// Any object tagged Trick in the scene hides every enemy bullet that updates, while player
		// bullets are left alone.
		GameObject go = GameObject.FindGameObjectWithTag ("Trick");
		if (go != null) {
			if (this.tag == "EnemyBullet") {
				gameObject.SetActive (false);
				Resources.UnloadUnusedAssets ();
			}
		} 
		// isDisappear only deactivates enemy bullets and keeps them in the scene, while isDelete
		// destroys them.
		if(GameContorller._instance.isDisappear==true){
			if (this.tag == "EnemyBullet") {
				gameObject.SetActive (false);
			}	
		}
		if(GameContorller._instance.isDelete==true){
			if (this.tag == "EnemyBullet") {
				Destroy (this.gameObject);
			}	
		}
	}
		
	void OnTriggerEnter2D (Collider2D other)//碰撞检测
	{
		// An enemy bullet that hits the player deals its table damage once and is then
		// deactivated, so it cannot hit again.
		if (this.tag == "EnemyBullet" && other.tag == "Player") {	
			PlayerContorller._instance.DamageHp(damage);
			gameObject.SetActive(false);
			Resources.UnloadUnusedAssets ();
		}

		
		// Player bullets damage the Boss only while BossGameContorller allows attacks. The hit
		// sound plays through PositionInfo's attack source, and the collider and renderer are
		// turned off before the bullet is deactivated.
		if (this.tag == "Bullet" && other.tag == "Boss"&&BossGameContorller._instance.isAttack==true) {		
			PositionInfo._instance.attack.clip = Resources.Load ("Audio/jizhong") as AudioClip;
			PositionInfo._instance.attack.Play();
			BossGameContorller._instance.BossDamage (damage);
			gameObject.GetComponent<BoxCollider2D> ().enabled=false;
			gameObject.GetComponent<SpriteRenderer> ().enabled=false;
			gameObject.SetActive (false);
		}
					      
	}
}
