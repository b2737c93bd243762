/*
 * Drives the level-clear screen. It reads the finished level, its score thresholds and the earned
 * gold, and records a rank of 1 to 3 for the level in PlayerPrefs. It slides the result panels in,
 * counts the score up, and lights stars and a crown as the count passes each threshold. The player
 * then picks one of three buttons with arrow keys or Enter. Start must run first, because PassBg,
 * called every frame from Update, depends on the thresholds, the parsed score and playerIndex that
 * Start sets. Each button path adds the gold to the saved total, saves, and loads the Excess
 * scene; only the PassButton path advances the saved level.
 */
using UnityEngine;
using UnityEngine.UI;
using Event = UnityEngine.Event;
using EventType = UnityEngine.EventType;

public class ClearController : MonoBehaviour {

	public AudioSource gradeAudio;
	public AudioSource tanKuangAudio;
	public AudioSource crownAudio;
	public Text gradeInfoText;
	public Text levelText;
	public Text bestScore;
	public string scoreText;
	public string gradeText;
	public Text passScoreText;
	public GameObject levelBg;
	public GameObject gradeInfoBg;
	public GameObject gradeBg;
	public GameObject[] playerImage;
	public GameObject playerImagePos;
	public GameObject buttonBg;
	public GameObject[] starPos;
	public GameObject[] xingBao;
	public GameObject crown;
	public Button[] passDialogArray;
	public GameObject levelBgPos;
	public GameObject gradeInfoPos;
	public GameObject gradeBgPos;
	public GameObject buttonBgPos;
	private string levelInfoID;
	private int maxlevel;
	private int slevel;
	private int alevel;
	private float timeTimer;
	private int playerIndex;
	private bool isPlayerMusic;
	/// <summary>
	/// Running value of the score count-up that is written into passScoreText.
	/// </summary>
	private int psssScoreInfo;
	private int scoreInfo;
	private int levelCount;
	private string goldNum;
	private string playerName;
	public AudioSource buttonAudio;
	private bool isStart;
	/// <summary>
	/// Starts at 10, which matches no button, so arrow and Enter input choose nothing until PassBg
	/// sets it to 2 when the button panel arrives.
	/// </summary>
	private int buttonCount = 10;
	/// <summary>
	/// Each of these one-shot flags lets its step in PassBg run once per scene: the count-up, the
	/// four star and crown reveals, the first button focus, and the three rank writes.
	/// </summary>
	private bool isGrade = true;
	private bool isStar1 = true;
	private bool isStar2 = true;
	private bool isStar3 = true;
	private bool isStar4 = true;
	private bool isPos = true;
	private bool isFrist = true;
	private bool isSencond = true;
	private bool isThired = true;

	// Use this for initialization
	void Start () {

		scoreText = GameContorller.passScore.ToString();
		gradeText = GameContorller.passGold.ToString();

		// The level key is a string such as "2003"; dividing by 1000 and taking the remainder
		// gives the label "2-3". int.Parse throws if the key is missing or not numeric.
		levelCount = int.Parse (PlayerPrefs.GetString ("level"));
		levelInfoID = PlayerPrefs.GetString ("level");
		int oneLevel = levelCount/1000;
		int twoLevel = levelCount%1000;
		levelText.text = oneLevel + "-" + twoLevel;
		// alevel, slevel and maxlevel are the thresholds that PassBg uses for the star reveals and
		// the saved rank.
		LevelInfo levelInfo = GameConfigure.levelData.getLevelInfoForID (levelCount);
		maxlevel = levelInfo.maxlevel;
		slevel = levelInfo.slevel;
		alevel = levelInfo.alevel;
		// Saved gold is read once here, and the button handlers add gradeText to this value, so a
		// change to the key later in the scene is not seen.
		goldNum = PlayerPrefs.GetString ("gold");
		scoreInfo = int.Parse (scoreText);

		playerName = PlayerPrefs.GetString("fightplane");



		// Maps the plane id to an index into playerImage: up to 100110 gives 0, 100201 to 100210
		// gives 1, and from 100301 gives 2. An id between those ranges, such as 100250, leaves the
		// default 0.
		if (int.Parse(playerName) <= 100110) {
			playerIndex = 0;
		}
		else if (int.Parse(playerName) >= 100201 && int.Parse(playerName) <= 100210) {
			playerIndex = 1;
		}
		else if (int.Parse(playerName) >= 100301) {
			playerIndex = 2;
		}


	}
	
	// Update is called once per frame
	void Update () {
		levelInfoID = PlayerPrefs.GetString ("level");
		PassBg ();
	}


	/// <summary>
	/// Runs every frame from Update, so each step in it is either guarded by a one-shot flag or
	/// harmless to repeat.
	/// </summary>
	void PassBg(){
		bestScore.text = maxlevel.ToString ();
		// The saved rank is read once, before the writes below, so one frame can write 1 and then
		// 2 or 3. Example with slevel 500, maxlevel 800, score 600 and no saved rank: 1 is
		// written, then 2, because count is still 0. The checks on count keep a stored rank from
		// being lowered.
		int count = PlayerPrefs.GetInt (levelInfoID);
		if (int.Parse(scoreText) >= 0 && count == 0 && isFrist) {
			PlayerPrefs.SetInt(levelInfoID,1);
			PlayerPrefs.Save();
			isFrist = false;
		}
		if (int.Parse(scoreText) >= slevel && int.Parse (scoreText) < maxlevel && count < 2 && isSencond) {
			PlayerPrefs.SetInt(levelInfoID,2);
			PlayerPrefs.Save ();
			isSencond = false;
		}
		if (int.Parse(scoreText) >= maxlevel && count < 3 && isThired) {
			PlayerPrefs.SetInt(levelInfoID,3);
			PlayerPrefs.Save ();
			isThired = false;
		}
				
		// Reissued every frame, and the panels enter in a staggered order: level at once, grade
		// from 0.2s, info and plane from 0.4s, so a long frame cannot skip a panel.
		iTween.MoveTo (levelBg, levelBgPos.transform.position, 0.5f);
		timeTimer+= Time.deltaTime;
		if (timeTimer >= 0.2f) {

			gradeInfoText.text = gradeText;
			iTween.MoveTo (gradeBg, gradeBgPos.transform.position, 0.5f);
		}
		if (timeTimer >= 0.4f) {
			
			iTween.MoveTo (gradeInfoBg, gradeInfoPos.transform.position, 0.5f);
			iTween.MoveTo(playerImage[playerIndex],playerImagePos.transform.position,0.5f);
			playerImage[playerIndex].GetComponent<PlayerEffect>().enabled = true;
		}

		// The count-up waits until the info panel reaches its target; Unity's Vector3 == is
		// approximate, so a near arrival counts.
		if (gradeInfoBg.transform.position == gradeInfoPos.transform.position) {


			if (isGrade) {

				// passScoreText must already hold an integer, or int.Parse throws on the first
				// pass.
				if (int.Parse(passScoreText.text) < scoreInfo) {

					if (!isPlayerMusic) {
						gradeAudio.clip = Resources.Load("Audio/shufen") as AudioClip;
						gradeAudio.Play ();
						isPlayerMusic = true;
					}
					// Each frame adds score/120, at least 1, so the count takes about 120 frames;
					// a score of 3600 steps by 30. The last step can overshoot, and the else
					// branch clamps it to the exact score.
					psssScoreInfo += Mathf.Max (1, int.Parse (scoreText)/120);
					passScoreText.text = "" +  psssScoreInfo;
				} else if (int.Parse(passScoreText.text) >= scoreInfo) {
					gradeAudio.Stop();
					gradeAudio.clip = null;
					passScoreText.text = "" + scoreInfo;
					// Once the count finishes, the button panel starts sliding in; the focus step
					// below waits for it to arrive.
					iTween.MoveTo (buttonBg, buttonBgPos.transform.position, 0.5f);
					isGrade = false;
				}
			}

			// Stars fire as the displayed count passes 0, alevel, slevel and maxlevel. All of them
			// share tanKuangAudio, so two reveals in the same frame leave only the later clip
			// playing.
			if (int.Parse(passScoreText.text) >= 0) {
				if (isStar1){
					tanKuangAudio.clip = Resources.Load("Audio/xingji1") as AudioClip;
					tanKuangAudio.Play();
					starPos [0].SetActive (true);
					xingBao [0].SetActive (true);
					isStar1 = false;
				}
			}
			if (int.Parse(passScoreText.text) >= alevel) {
				if (isStar2){
					tanKuangAudio.clip = Resources.Load("Audio/xingji2") as AudioClip;
					tanKuangAudio.Play ();
					starPos [1].SetActive (true);
					xingBao [1].SetActive (true);
					isStar2 = false;
				}
			}
			if (int.Parse(passScoreText.text) >= slevel) {
				if (isStar3){
					tanKuangAudio.clip = Resources.Load("Audio/xingji3") as AudioClip;
					tanKuangAudio.Play ();
					starPos [2].SetActive (true);
					xingBao [2].SetActive (true);
					isStar3 = false;
				}
			}
			if (int.Parse(passScoreText.text) >= maxlevel) {
				if(isStar4){
					// The crown is shown by enabling its Animator and setting its isStart bool.
					crown.SetActive(true);
					crown.GetComponent<Animator>().enabled = true;
					crown.GetComponent<Animator>().SetBool("isStart",true);
					crownAudio.Play ();
					isStar4 = false;
				}
			}

			// When the button panel first arrives, button 2 is selected; ButtonSelect maps that
			// button to PassButton.
			if (buttonBg.transform.position == buttonBgPos.transform.position && isPos) {
				buttonCount = 2;
				passDialogArray[buttonCount].Select();
				isPos = false;
			}

		}
	}


	/// <summary>
	/// Moves the focus 0 to 2 to 1 to 0 and plays the move sound; while buttonCount is still 10,
	/// only the sound plays.
	/// </summary>
	void leftButton(){
		if (buttonCount == 0) {
			buttonCount = 2;
			passDialogArray[buttonCount].Select();
		} else if (buttonCount == 1) {
			buttonCount = 0;
			passDialogArray[buttonCount].Select();
		} else if (buttonCount == 2) {
			buttonCount = 1;
			passDialogArray[buttonCount].Select();
		}
		buttonAudio.clip = Resources.Load("Audio/xuankuang") as AudioClip;
		buttonAudio.Play ();
	}
	
	/// <summary>
	/// Mirror of leftButton, moving 0 to 1 to 2 to 0.
	/// </summary>
	void RightButton(){
		if (buttonCount == 0) {
			buttonCount = 1;
			passDialogArray[buttonCount].Select();
		} else if (buttonCount == 1) {
			buttonCount = 2;
			passDialogArray[buttonCount].Select();
		} else if (buttonCount == 2) {
			buttonCount = 0;
			passDialogArray[buttonCount].Select();
		}
		buttonAudio.clip = Resources.Load("Audio/xuankuang") as AudioClip;
		buttonAudio.Play ();
	}

	/// <summary>
	/// Acts on key release. An enum's GetHashCode returns its integer value, so the cases compare
	/// raw key codes.
	/// </summary>
	void OnGUI(){
		Event eventKey = Event.current;
		if (eventKey.isKey && eventKey.type == EventType.KeyUp) {
			switch (eventKey.keyCode.GetHashCode()) {
			case 276://左
				leftButton();
				break;
			case 275://右
				RightButton();
				break;
			case 13:
			case 10:
			case 330://Enter键
				ButtonSelect();
				break;
			}
		}
	}
	
	/// <summary>
	/// Runs the focused button's action; a buttonCount of 10 matches no case, but the click sound
	/// still plays.
	/// </summary>
	void ButtonSelect(){
		switch (buttonCount) {
		case 0:
			PassExitButton();
			break;
		case 1:
			OnRestButton();
			break;
		case 2:
			PassButton();
			break;
			}
		buttonAudio.clip = Resources.Load("Audio/anniu") as AudioClip;
		buttonAudio.Play ();


	}


	/// <summary>
	/// PassLevel runs first, so the levelInfoID re-read below is the next level. A value of 0 means
	/// 5008 was cleared and takes the branch that also sets isReturn and isGetBomb and unloads
	/// assets.
	/// </summary>
	void PassButton(){

		PassLevel ();
		int goldCount = int.Parse (gradeText) + int.Parse (goldNum);
		levelInfoID = PlayerPrefs.GetString ("level");
		Debug.Log (levelInfoID);
		PlayerPrefs.SetString ("gold", goldCount.ToString ());
		PlayerPrefs.SetString ("name", "");
		PlayerPrefs.Save ();
		if (int.Parse (levelInfoID) == 0) {
			GameContorller.isReturn = true;
			Resources.UnloadUnusedAssets ();
			PlayerContorller.isBombFree = true;
			PlayerContorller.isGetBomb = true;
			System.GC.Collect ();
			Application.LoadLevel ("Excess");
		} else {
			GameContorller.isReturn = false;
			PlayerContorller.isBombFree = true;
			System.GC.Collect ();
			Application.LoadLevel ("Excess");

		}
	}

	/// <summary>
	/// Leaves without advancing the level: credits the gold, sets isReturn and both bomb flags to
	/// true, then loads Excess.
	/// </summary>
	void PassExitButton(){
		int goldCount = int.Parse (gradeText) + int.Parse (goldNum);
		PlayerPrefs.SetString ("gold", goldCount.ToString ());
		PlayerPrefs.SetString ("name", "");
		PlayerPrefs.Save ();
		PlayerContorller.isBombFree = true;
		PlayerContorller.isGetBomb = true;
		GameContorller.isReturn = true;
		Resources.UnloadUnusedAssets ();
		System.GC.Collect ();
		Application.LoadLevel ("Excess");

	}

	/// <summary>
	/// Credits the gold and loads Excess with isReturn false and the saved level unchanged; unlike
	/// the other two paths, it leaves the bomb flags alone.
	/// </summary>
	void OnRestButton() {

		int goldCount = int.Parse (gradeText) + int.Parse (goldNum);

		PlayerPrefs.SetString ("gold", goldCount.ToString ());
		PlayerPrefs.SetString ("name", "");
		PlayerPrefs.Save ();

		GameContorller.isReturn = false;
		Resources.UnloadUnusedAssets ();
		System.GC.Collect ();
		Application.LoadLevel ("Excess");
		
	}

	/// <summary>
	/// Within a chapter, 1001 to 1007 (and likewise 2001 to 5007) step up by one. Each x008 moves
	/// to the next chapter's first level, so 2008 becomes 3001, and 5008 becomes "0". Any other
	/// value, 0 included, is left unchanged.
	/// </summary>
	void PassLevel(){

		int levelCount = int.Parse(PlayerPrefs.GetString("level"));
	
		switch (levelCount) {
		case 1001:
		case 1002:
		case 1003:
		case 1004:
		case 1005:
		case 1006:
		case 1007:
			PlayerPrefs.SetString ("level", (levelCount + 1) + "");
			PlayerPrefs.Save();
			break;
		case 1008:
			PlayerPrefs.SetString ("level", "2001");
			PlayerPrefs.Save ();
			break;
		case 2001:
		case 2002:
		case 2003:
		case 2004:
		case 2005:
		case 2006:
		case 2007:
			PlayerPrefs.SetString ("level", (levelCount + 1) + "");
			PlayerPrefs.Save ();
			break;
		case 2008:
			PlayerPrefs.SetString ("level", "3001");
			PlayerPrefs.Save ();
			break;
		case 3001:
		case 3002:
		case 3003:
		case 3004:
		case 3005:
		case 3006:
		case 3007:
			PlayerPrefs.SetString ("level", (levelCount + 1) + "");
			PlayerPrefs.Save ();
			break;
		case 3008:
			PlayerPrefs.SetString ("level", "4001");
			PlayerPrefs.Save ();
			break;
		case 4001:
		case 4002:
		case 4003:
		case 4004:
		case 4005:
		case 4006:
		case 4007:
			PlayerPrefs.SetString ("level", (levelCount + 1) + "");
			PlayerPrefs.Save ();
			break;
		case 4008:
			PlayerPrefs.SetString ("level", "5001");
			PlayerPrefs.Save ();
			break;
		case 5001:
		case 5002:
		case 5003:
		case 5004:
		case 5005:
		case 5006:
		case 5007:
			PlayerPrefs.SetString ("level", (levelCount + 1) + "");
			PlayerPrefs.Save ();
			break;
		case 5008:
			PlayerPrefs.SetString ("level", "0");
			PlayerPrefs.Save ();
			break;
	
		}

	}
}
