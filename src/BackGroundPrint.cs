/*
 * Loads the background art for the current level. Start parses the value saved under the
 * PlayerPrefs key "level" as an int and looks up its LevelInfo. It then uses that level's beiJing
 * value as one sprite name, loaded from three Resources folders into two renderers each. Start
 * also sets bgName and _instance, and BgMove reads both every frame.
 */
using UnityEngine;

public class BackGroundPrint : MonoBehaviour {
	public SpriteRenderer bg1;
	public SpriteRenderer bg2;
	public SpriteRenderer agoBg1;
	public SpriteRenderer agoBg2;
	public SpriteRenderer centreBg1;
	public SpriteRenderer centreBg2;
	string info;
	public string bgName;
	public static BackGroundPrint _instance;
	// Use this for initialization
	void Awake () {
	
	}
	
	// Use this for initialization
	void Start () {
		string level=PlayerPrefs.GetString("level");

		LevelInfo levelData = GameConfigure.levelData.getLevelInfoForID(int.Parse(level));
		bgName=levelData.beiJing.ToString();

		bg1.sprite= Resources.Load("LaterBg/"+bgName,typeof(Sprite))as Sprite;
		bg2.sprite= Resources.Load("LaterBg/"+bgName,typeof(Sprite))as Sprite;
		centreBg1.sprite= Resources.Load("CentreBg/"+bgName,typeof(Sprite))as Sprite;
		centreBg2.sprite= Resources.Load("CentreBg/"+bgName,typeof(Sprite))as Sprite;
		agoBg1.sprite= Resources.Load("AgoBg/"+bgName,typeof(Sprite))as Sprite;
		agoBg2.sprite= Resources.Load("AgoBg/"+bgName,typeof(Sprite))as Sprite;
		_instance = this;
	}
	
	// Update is called once per frame
	void Update () {

	
	}
}
