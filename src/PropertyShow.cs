/*
 * Shows the selected player's speed, health and attack as three fill bars, looking the player up
 * by the name of the object tagged "PlayerIcon". The name is parsed as an integer ID, so a
 * non-numeric name makes int.Parse throw.
 */
using UnityEngine;
using UnityEngine.UI;
public class PropertyShow : MonoBehaviour {

	public static PropertyShow _instance;
	public Image speedArray;
	public Image hpArray;
	public Image damageArray;

	private float speed;
	private float hp;
	private float damage;

	private float timer;
	private bool isStart;


	// Use this for initialization
	void Start () {
		if (GameObject.FindGameObjectWithTag ("PlayerIcon") != null) {
			string name = GameObject.FindGameObjectWithTag ("PlayerIcon").name;
			PlayerInfo info = GameConfigure.playerData.getPlayerInfoForID (int.Parse (name));
			hp = info.shengMing; //1-100
			damage = info.gongJi; // 1-100
			speed = info.suDu; // 1-100
		}

		_instance = this;
	}
	
	// Update is called once per frame
	void Update () {

		// Repeated every frame so the bars follow a change of the tagged icon; with no icon
		// present, the last read values stay.
		GameObject playerIcon = GameObject.FindGameObjectWithTag ("PlayerIcon");
		if (playerIcon != null) {
			string name = playerIcon.name;
			PlayerInfo info = GameConfigure.playerData.getPlayerInfoForID (int.Parse (name));
			hp = info.shengMing; //1-100
			damage = info.gongJi; // 1-100
			speed = info.suDu; // 1-100
		}

		// Stats run 1 to 100, so dividing by 100 gives a fillAmount in 0 to 1; a speed of 75 fills
		// 0.75 of the bar.
		speedArray.fillAmount = speed / 100f;
		hpArray.fillAmount = hp / 100f;
		damageArray.fillAmount = damage / 100f;

	}
}
