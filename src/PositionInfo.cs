/*
 * Holds scene references assigned in the Inspector, including audio sources, boss spawn and
 * movement points, the boss health bar and dialogs, the buy-bomb panel and the anchors used by the
 * level result screen. It has no behaviour of its own beyond publishing itself through a static
 * field, so other scripts can reach these objects without searching the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class PositionInfo : MonoBehaviour {

	public AudioSource main;

	public Transform bossStartPos;
	public Transform bossUpPos;
	public Transform bossDownPos;
	
	public GameObject passDialog;
	public GameObject panel;
	public Image hpSprite;
	public RectTransform bossWarning;
	public Button passButton;
	public Button exitButton;
	//boss出现二人物显示
	public GameObject vsPos;
	public GameObject bossIconPos;
	public GameObject vs;
	//boss血条
	public Image hpValue;
	public Button resurrectionButton;
	public Button cancelButton;
	//购买炸弹
	public RectTransform buyBomb;
	public GameObject diedialog;
	public Button buyButton;
	public Button bombCanaelButton;
	public Text bombInfo;
	//结算 
	public AudioSource audio;
	public AudioSource enemyAudio;
	public AudioSource tanKuangAudio;
	
	/// <summary>
	/// Shared access point for the fields above; it stays null until this component's Start has
	/// run, so callers reading it earlier get null.
	/// </summary>
	public static PositionInfo _instance;
	
	public AudioSource attack;

	public GameObject scorePos;

	public GameObject leftRainbowStartPos;
	public GameObject rightRainbowStartPos;
	public GameObject leftRainbowEndPos;
	public GameObject rightRainbowEndPos;
	public GameObject levelIconStartPos;
	public GameObject levelIconEndPos;
	public GameObject goldPos;
	public GameObject playerPos;
	public GameObject gradeBgPos;
	public GameObject gradePos;
	public GameObject levelBgPos;//评分
	public GameObject buttonBgPos;
	//评分
	public GameObject upPos;
	public GameObject downPos;
	public GameObject warning1;
	public GameObject warning2;
	/// <summary>
	/// Array length and order are whatever the Inspector assigns.
	/// </summary>
	public GameObject[] image;
	public GameObject lightImage;
	public AudioSource gradeAudio;
	
	public Image bossHead;

	public AudioSource passLevel;

	// Use this for initialization
	void Start () {
		// The latest PositionInfo to start replaces any earlier one here.
		_instance = this;
	}
	// Update is called once per frame
	void Update () {
	
	}
}
