/*
 * Runs a level's intro and its in-level dialogue. It reads the level and plane ids saved in
 * PlayerPrefs, then moves the rainbow and level-icon widgets in two phases of 1.5 seconds each.
 * After that it freezes the game with Time.timeScale 0 and walks the level's talkID list. Three
 * index fields walk that list, one each for appearance types 1, 2 and 3. FirstTalk starts right
 * after the intro, while SencondTalk and ThirdTalk start only after TwoOrThreeTalk is called.
 * Shown lines advance only on key presses, which go from OnGUI through speed(). The go panel,
 * shown or hidden by its scale, offers two buttons while isFirstTalk is still true.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class InterludeContorller : MonoBehaviour
{
    //黑色背景
    public GameObject blackBg;
    //游戏的控制脚本
    public GameObject gameContorller;
    //章
    public Text chapter;
    //节
    public Text section;
    //关卡信息,读取文本信息中的id
    private string info;
    //游戏开始时长
    private float timer;
    //是否可以进入游戏界面
    private bool isEnd;
    //boss出现场景和其他场景切换的一个临时存储变量
    private string  fightPlane;
    //对话头图片
    public Image head;
    //对话头图片数组
    public Sprite[] headArray;
    //关卡情节的ID数组
    private string[] talkID;
    //BOSS出现以后的背景音乐
    public AudioSource bgAudio;

    //当前关卡的关卡序列
    private int xuhao;
    private int i;

    public Image playerImage;
    public Image enemyImage;
    //情节对话框当中的名字
    public Text playerName;
    public Text enemyName;

    public GameObject playerTalkBg;
    public GameObject enemyTalkBg;
    public Text enemyTalk;
    public Text playTalk;
    //对话框挡板
    public GameObject talkBg;
    /// <summary>
    /// Holds the pic value of the last player line shown, which names a sprite under the Resources
    /// path PlayerTalk/.
    /// </summary>
    private string playerImageName;

    /// <summary>
    /// An index into talkID, not a time. speed() adds one on each advance key while isFirst is set,
    /// and FirstTalk shows the entry it points at.
    /// </summary>
    private int firstTimer;
    /// <summary>
    /// Set by Update when the intro's second phase ends. Cleared when the first dialogue closes.
    /// </summary>
    private bool isFirst;
    /// <summary>
    /// Stays true until the first dialogue closes. Until then the button-selection keys, ExitButton
    /// and the go panel branch of speed() respond, and afterwards they do nothing for the rest of
    /// the scene.
    /// </summary>
    private bool isFirstTalk = true;

    /// <summary>
    /// An index into talkID for the second dialogue. speed() advances it on key presses, and
    /// SencondTalk also moves it forward by itself past type 1 entries.
    /// </summary>
    private int sencondTimer;
    /// <summary>
    /// Set by TwoOrThreeTalk(1).
    /// </summary>
    private bool isSecond;

    /// <summary>
    /// An index into talkID for the third dialogue. ThirdTalk moves it forward by itself past every
    /// entry that is not type 3.
    /// </summary>
    private int thirdTimer;
    /// <summary>
    /// Set by TwoOrThreeTalk(2).
    /// </summary>
    private bool isThird;

    /// <summary>
    /// Assigned at the end of Start, so it stays null until this component's Start has run.
    /// </summary>
    public static InterludeContorller _instance;

    //彩虹气泡
    public GameObject leftRainbow;
    public GameObject rightRainbow;
    /// <summary>
    /// Moved by Update in both intro phases, along with the two rainbows.
    /// </summary>
    public GameObject levelIcon;
    public GameObject goldIcon;
    public GameObject playerIcon;
    public Text levelText;
    public GameObject score;

    public GameObject[] bg;

    //是否进入对话模式
    public bool isTalk;
    //当前关卡的头像
    public Image bossHead;
    //选择关卡界面的文本信息
    public Text levelInfoText;

    /// <summary>
    /// A panel that is shown at localScale 1 and hidden at scale 0. speed() treats a scale of
    /// exactly zero as hidden and only then advances dialogue.
    /// </summary>
    public GameObject go;
    public Button[] buttonArray;
    /// <summary>
    /// The selected go panel button, 0 or 1. OnGUI and ExitButton set it, and speed() reads it.
    /// </summary>
    public int index;
    /// <summary>
    /// Starts true, so the first intro phase runs from the first frame.
    /// </summary>
    private bool isStart = true;

    //提示手的运动
    public GameObject[] hand;
    

	// Use this for initialization
	void Start () 
    {
        //获取到关卡的ID
        info = PlayerPrefs.GetString("level");
        // The fightplane pref must hold an integer, or each int.Parse below throws.
        fightPlane = PlayerPrefs.GetString("fightplane");
        // info must parse as an integer and name a level in the level data. getLevelInfoForID
        // returns null for an unknown id, and reading xuhao from it would then throw.
        LevelInfo levelInfo = GameConfigure.levelData.getLevelInfoForID(int.Parse(info));
        xuhao = levelInfo.xuhao;
        // Each comma-separated piece is later passed to int.Parse, so every piece must be a plain
        // integer.
        talkID = levelInfo.talkID.Split(',');
        // Three plane id ranges pick headArray index 0, 1 or 2. An id outside all of them leaves
        // head's sprite unchanged.
        if (int.Parse(fightPlane) >= 100101 && int.Parse(fightPlane) <= 100110)
        {
            head.sprite = headArray[0];
        }
        else if(int.Parse(fightPlane) >= 100201 && int.Parse(fightPlane) <= 100210)
        {
            head.sprite = headArray[1];
        }
        else if (int.Parse(fightPlane) >= 100301 && int.Parse(fightPlane) <= 100310)
        {
            head.sprite = headArray[2];
        }
        // Splits the level id at the thousands. For example, 2005 gives k 2 and j 5, shown as 2-5.
        int j = int.Parse(info) % 1000;
        int k = int.Parse(info) / 1000;
        levelText.text = k + "-" + j;
        _instance = this;
    }

    void Update()
    {
        // Phase one. MoveTo is issued again every frame toward the same start positions until
        // timer reaches 1.5 seconds. timer counts Time.deltaTime, so it stalls if timeScale is
        // already 0.
        if (isStart)
        {
            timer += Time.deltaTime;
            // PositionInfo._instance must be assigned before this runs, or this line throws
            // NullReferenceException.
            iTween.MoveTo(leftRainbow, PositionInfo._instance.leftRainbowStartPos.transform.position, 1);
            iTween.MoveTo(rightRainbow, PositionInfo._instance.rightRainbowStartPos.transform.position, 1);
            iTween.MoveTo(levelIcon, PositionInfo._instance.levelIconStartPos.transform.position, 1);
            if (timer >= 1.5f)
            {
                isStart = false;
                isEnd = true;
                timer = 0;
            }
        }

        // Phase two. This moves the same widgets to their end positions for another 1.5 seconds.
        if (isEnd)
        {
            timer += Time.deltaTime;
            //移动彩虹形状到屏幕大小变化的上下位置
            iTween.MoveTo(leftRainbow, PositionInfo._instance.leftRainbowEndPos.transform.position, 1);
            iTween.MoveTo(rightRainbow, PositionInfo._instance.rightRainbowEndPos.transform.position, 1);

            iTween.MoveTo(levelIcon, PositionInfo._instance.levelIconEndPos.transform.position, 1);

            if (timer >= 1.5f)
            {
                // Freezing time pauses play during the first dialogue. OnGUI still receives key
                // events while time is frozen, so the lines can still advance.
                Time.timeScale = 0;
                isFirst = true;
                isEnd = false;
                timer = 0;
                // isTalk must be true for speed() to advance any dialogue.
                isTalk = true;
            }
        }

        //对话模式
        FirstTalk();
        // SencondTalk and ThirdTalk do nothing until TwoOrThreeTalk has set their flags. All three
        // run in this order every frame.
        SencondTalk();
        ThirdTalk();
    }

    /// <summary>
    /// Each frame while isFirst is set, this reads the entry at firstTimer and shows it if its
    /// chuxianType is 1. The first entry of any other type, or running past the end of the list,
    /// closes the dialogue. Type 1 entries must therefore come first in talkID. talkType 1 puts the
    /// line on the player side and any other value on the enemy side. A pic of 0 means no portrait.
    /// </summary>
    public void FirstTalk()
    {
        if (isFirst)
        {
            if (firstTimer <= talkID.Length - 1)
            {
                TalkInfo info = GameConfigure.talkData.getTalkInfoForID(int.Parse(talkID[firstTimer]));
                //出场类型
                if (info.chuxianType == 1)
                {
                    //0为玩家 1为对手
                    if (info.talkType == 1)
                    {
                        // With a portrait, the sprite loads from PlayerTalk/ plus pic on every
                        // frame the entry stays shown. The enemy side is hidden and hand[0]
                        // prompts.
                        if (info.pic != "0")
                        {
                            //将和角色头像相关的隐藏
                            enemyImage.gameObject.SetActive(false);
                            enemyTalkBg.gameObject.SetActive(false);
                            playerName.text = info.name;
                            playerImageName = info.pic;
                            playerImage.sprite = (Sprite)Resources.Load("PlayerTalk/" + playerImageName, typeof(Sprite));
                            playTalk.text = info.talk;
                            playerTalkBg.SetActive(true);
                            playerImage.gameObject.SetActive(true);
                            playerName.gameObject.SetActive(true);
                            talkBg.gameObject.SetActive(true);
                            //小手的提示动画
                            hand[0].SetActive(true);
                            hand[1].SetActive(false);
                        }
                        else
                        {
                            //玩家名字为0的情况
                            if (info.name != "0")
                            {
                                
                                // Without a portrait, a name of 0 hides the name label and any
                                // other name is shown.
                                playerName.text = info.name;
                                playerName.gameObject.SetActive(true);
                            }
                            else if (info.name == "0")
                            {
                                playerName.gameObject.SetActive(false);
                            }
                            
                            playTalk.text = info.talk;
                            playTalk.text = info.talk;
                            //将和角色头像相关的隐藏
                            enemyImage.gameObject.SetActive(false);
                            playerImage.gameObject.SetActive(false);
                            enemyTalkBg.SetActive(false);
                            playerTalkBg.SetActive(true);
                            talkBg.gameObject.SetActive(true);
                            //小手的提示动画
                            hand[0].SetActive(true);
                            hand[1].SetActive(false);
                        }
                    }
                    else
                    {
                        // Enemy lines load their portrait from BossTalk/ plus pic and write
                        // enemyName. The player name label is hidden and hand[1] prompts.
                        if (info.pic != "0")
                        {

                            enemyTalk.text = info.talk;
                            //将和角色头像相关的隐藏
                            playerTalkBg.gameObject.SetActive(false);
                            playerImage.gameObject.SetActive(false);
                            enemyTalkBg.SetActive(true);
                            enemyImage.gameObject.SetActive(true);
                            enemyImage.sprite = (Sprite)Resources.Load("BossTalk/" + info.pic, typeof(Sprite));
                            enemyName.text = info.name;
                            playerName.gameObject.SetActive(false);
                            talkBg.gameObject.SetActive(true);
                            //小手的提示动画
                            hand[1].SetActive(true);
                            hand[0].SetActive(false);
                        }
                        else
                        {
                            //敌人名字为0的情况
                            playerName.gameObject.SetActive(false);
                            enemyTalk.text = info.talk;

                            enemyTalkBg.SetActive(true);
                            //将和角色头像相关的隐藏
                            enemyImage.gameObject.SetActive(false);
                            playerImage.gameObject.SetActive(false);
                            playerTalkBg.SetActive(false);
                            talkBg.gameObject.SetActive(true);
                            //小手的提示动画
                            hand[1].SetActive(true);
                            hand[0].SetActive(false);
                        }
                    }
                }
                else
                {
                    // The first entry whose type is not 1 closes the dialogue. It hides every talk
                    // widget, restores timeScale 1 and re-enables GameContorller so play resumes.
                    firstTimer = 0;
                    Time.timeScale = 1;
                    enemyImage.gameObject.SetActive(false);
                    talkBg.SetActive(false);
                    enemyTalkBg.SetActive(false);
                    playerTalkBg.SetActive(false);
                    playerImage.gameObject.SetActive(false);
                    isFirst = false;
                    playerName.gameObject.SetActive(false);
                    gameContorller.GetComponent<GameContorller>().enabled = true;
                    // Random.Range with int arguments excludes the upper bound, so s is 1 to 6 and
                    // the clip path runs from level/guanqia1 to level/guanqia6.
                    int s = UnityEngine.Random.Range(1, 7);
                    //播放对应BOSS的背景音乐
                    //需要播放的背景音乐
                    bgAudio.clip = (AudioClip)Resources.Load("level/guanqia"+s, typeof(AudioClip));
                    bgAudio.Play();
                    isTalk = false;
                    // Clearing isFirstTalk here turns off the go panel controls in OnGUI,
                    // ExitButton and speed().
                    isFirstTalk = false;
                    //小手提示动画的关闭
                    hand[0].SetActive(false);
                    hand[1].SetActive(false);
                }
            }
            else
            {
                // This covers reaching the end of the list with every entry of type 1. It closes
                // the dialogue the same way as the branch above.
                firstTimer = 0;
                Time.timeScale = 1;
                //将和角色头像相关的隐藏
                playerTalkBg.SetActive(false);
                playerImage.gameObject.SetActive(false);
                enemyImage.gameObject.SetActive(false);
                enemyTalkBg.gameObject.SetActive(false);
                talkBg.SetActive(false);
                playerName.gameObject.SetActive(false);
                playerImage.gameObject.SetActive(false);
                isFirst = false;
                gameContorller.GetComponent<GameContorller>().enabled = true;
                
                int s = UnityEngine.Random.Range(1, 7);
                //播放对应BOSS的背景音乐
                //需要播放的背景音乐
                bgAudio.clip = (AudioClip)Resources.Load("level/guanqia"+s, typeof(AudioClip));
                bgAudio.Play();
                isTalk = false;
                isFirstTalk = false;
                //小手提示动画的关闭
                hand[0].SetActive(false);
                hand[1].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Runs while isSecond is set. Type 1 entries are skipped, type 2 entries are shown, and any
    /// other type closes the dialogue. For example, with types 1,1,2,2,3 and sencondTimer 0, two
    /// frames skip to index 2. The two type 2 lines then show on key presses, and index 4 closes
    /// the dialogue.
    /// </summary>
    public void SencondTalk()
    {
        if (isSecond)
        {
            if (sencondTimer <= talkID.Length - 1)
            {
                TalkInfo info = GameConfigure.talkData.getTalkInfoForID(int.Parse(talkID[sencondTimer]));
                //出场类型
                if (info.chuxianType == 2)
                {
                    //0为玩家 1为对手
                    if (info.talkType == 1)
                    {
                        if (info.pic != "0")
                        {
                            playerName.text = info.name;
                            playerImageName = info.pic;
                            //将和角色头像相关的隐藏
                            enemyImage.gameObject.SetActive(false);
                            enemyTalkBg.gameObject.SetActive(false);
                            playerTalkBg.SetActive(true);
                            playerImage.sprite = (Sprite)Resources.Load("PlayerTalk/" + playerImageName, typeof(Sprite));
                            playTalk.text = info.talk;
                            playerImage.gameObject.SetActive(true);
                            playerName.gameObject.SetActive(true);
                            talkBg.gameObject.SetActive(true);
                            //小手提示动画的打开
                            hand[0].SetActive(true);
                            hand[1].SetActive(false);
                        }
                        else
                        {
                            //玩家名字为0的情况
                            if (info.name != "0")
                            {
                                playerName.text = info.name;
                                playerName.gameObject.SetActive(true);
                            }
                            else if (info.name == "0")
                            {
                                playerName.gameObject.SetActive(false);
                            }
                            playTalk.text = info.talk;
                            //将和角色头像相关的隐藏
                            enemyImage.gameObject.SetActive(false);
                            playerImage.gameObject.SetActive(false);
                            enemyTalkBg.SetActive(false);
                            playerTalkBg.SetActive(true);
                            talkBg.gameObject.SetActive(true);
                            //小手提示动画的打开
                            hand[0].SetActive(true);
                            hand[1].SetActive(false);
                        }
                    }
                    else
                    {
                        if (info.pic != "0")
                        {
                            enemyTalk.text = info.talk;
                            //将和角色头像相关的隐藏
                            playerImage.gameObject.SetActive(false);
                            enemyImage.gameObject.SetActive(true);
                            enemyTalkBg.SetActive(true);
                            playerTalkBg.SetActive(false);
                            enemyImage.sprite = (Sprite)Resources.Load("BossTalk/" + info.pic, typeof(Sprite));
                            enemyName.text = info.name;
                            playerName.gameObject.SetActive(false);
                            talkBg.gameObject.SetActive(true);
                            //小手提示动画的打开
                            hand[1].SetActive(true);
                            hand[0].SetActive(false);
                        }
                        else
                        {
                            enemyTalk.text = info.talk;
                            //将和角色头像相关的隐藏
                            enemyImage.gameObject.SetActive(false);
                            playerImage.gameObject.SetActive(false);
                            enemyTalkBg.SetActive(true);
                            playerTalkBg.SetActive(false);
                            talkBg.gameObject.SetActive(true);
                            //小手提示动画的打开
                            hand[1].SetActive(true);
                            hand[0].SetActive(false);
                            playerName.gameObject.SetActive(false);
                        }
                    }
                }
                else if (info.chuxianType == 1)
                {
                    // Skipping happens one entry per frame and needs no key press. Update runs
                    // even when timeScale is 0.
                    sencondTimer++;
                }
                else
                {
                    // This close resets firstTimer and leaves sencondTimer on this entry. It also
                    // restores time and re-enables GameContorller.
                    firstTimer = 0;
                    Time.timeScale = 1;
                    enemyImage.gameObject.SetActive(false);
                    talkBg.SetActive(false);
                    enemyTalkBg.SetActive(false);
                    playerTalkBg.SetActive(false);
                    playerImage.gameObject.SetActive(false);
                    isSecond = false;
                    playerName.gameObject.SetActive(false);
                    gameContorller.GetComponent<GameContorller>().enabled = true;
                    int s = UnityEngine.Random.Range(1, 7);
               
                    isTalk = false;
                    //小手提示动画的关闭
                    hand[0].SetActive(false);
                    hand[1].SetActive(false);
                }
            }
            else
            {
                // Running past the end resets sencondTimer to 0. Unlike the close above, it leaves
                // GameContorller as it is.
                sencondTimer = 0;
                Time.timeScale = 1;
                enemyImage.gameObject.SetActive(false);
                talkBg.SetActive(false);
                enemyTalkBg.SetActive(false);
                playerTalkBg.SetActive(false);
                playerImage.gameObject.SetActive(false);
                isSecond = false;
                isTalk = false;
                playerName.gameObject.SetActive(false);
                //小手提示动画的关闭
                hand[0].SetActive(false);
                hand[1].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Runs while isThird is set. Every entry that is not type 3 is skipped one per frame, so type
    /// 3 entries can sit anywhere in talkID. The dialogue closes only after the end of the list.
    /// </summary>
    public void ThirdTalk()
    {
        if (isThird)
        {
            if (thirdTimer <= talkID.Length - 1)
            {
                TalkInfo info = GameConfigure.talkData.getTalkInfoForID(int.Parse(talkID[thirdTimer]));
                //出场类型
                if (info.chuxianType == 3)
                {
                    //0为玩家 1为对手
                    if (info.talkType == 1)
                    {
                        if (info.pic != "0")
                        {
                            playerName.text = info.name;
                            playerImageName = info.pic;
                            //将和角色头像相关的隐藏
                            enemyImage.gameObject.SetActive(false);
                            enemyTalkBg.gameObject.SetActive(false);
                            playerTalkBg.SetActive(true);
                            playerImage.sprite = (Sprite)Resources.Load("PlayerTalk/" + playerImageName, typeof(Sprite));
                            playTalk.text = info.talk;
                            playerImage.gameObject.SetActive(true);
                            playerName.gameObject.SetActive(true);
                            talkBg.gameObject.SetActive(true);
                            //小手提示动画的打开
                            hand[0].SetActive(true);
                            hand[1].SetActive(false);
                        }
                        else
                        {
                            //玩家名字为0的情况
                            if (info.name != "0")
                            {
                                playerName.text = info.name;
                                playerName.gameObject.SetActive(true);
                            }
                            else if (info.name == "0")
                            {
                                playerName.gameObject.SetActive(false);
                            }
                            playTalk.text = info.talk;
                            //将和角色头像相关的隐藏
                            enemyImage.gameObject.SetActive(false);
                            playerImage.gameObject.SetActive(false);
                            enemyTalkBg.SetActive(false);
                            playerTalkBg.SetActive(true);
                            talkBg.gameObject.SetActive(true);
                            //小手提示动画的打开
                            hand[0].SetActive(true);
                            hand[1].SetActive(false);
                        }
                    }
                    else
                    {
                        if (info.pic != "0")
                        {
                            //将和角色头像相关的隐藏
                            playerImage.gameObject.SetActive(false);
                            enemyImage.gameObject.SetActive(true);
                            enemyImage.sprite = (Sprite)Resources.Load("BossTalk/" + info.pic, typeof(Sprite));
                            enemyTalk.text = info.talk;
                            enemyName.text = info.name;
                            playerName.gameObject.SetActive(false);
                            enemyTalkBg.SetActive(true);
                            playerTalkBg.SetActive(false);
                            talkBg.gameObject.SetActive(true);
                            //小手提示动画的打开
                            hand[1].SetActive(true);
                            hand[0].SetActive(false);
                        }
                        else
                        {
                            playerName.gameObject.SetActive(false);
                            enemyTalk.text = info.talk;
                            //将和角色头像相关的隐藏
                            enemyImage.gameObject.SetActive(false);
                            playerImage.gameObject.SetActive(false);
                            enemyTalkBg.SetActive(true);
                            playerTalkBg.SetActive(false);
                            talkBg.gameObject.SetActive(true);
                            //小手提示动画的打开
                            hand[1].SetActive(true);
                            hand[0].SetActive(false);
                        }
                    }
                }
                else
                {
                    thirdTimer++;
                }
            }
            else
            {
                // This is the only close that also deactivates playTalk's object and disables the
                // HandContorller component on both hands.
                thirdTimer = 0;
                Time.timeScale = 1;
                enemyImage.gameObject.SetActive(false);
                talkBg.SetActive(false);
                playTalk.gameObject.SetActive(false);
                playerImage.gameObject.SetActive(false);
                enemyTalkBg.SetActive(false);
                playerTalkBg.SetActive(false);
                hand[1].SetActive(false);
                hand[0].SetActive(false);
                hand[0].GetComponent<HandContorller>().enabled = false;
                hand[1].GetComponent<HandContorller>().enabled = false;
                playerName.gameObject.SetActive(false);
                isThird = false;
                isTalk = false;
                
            }
        }
    }

    /// <summary>
    /// An argument of 1 starts the second dialogue and 2 starts the third. Any other value sets
    /// only isTalk. Time.timeScale is left unchanged.
    /// </summary>
    public void TwoOrThreeTalk(int i)
    {
        isTalk = true;
        if (i == 1)
        {
            isSecond = true;
        }
        else if (i == 2)
        {
            isThird = true;
        }
    }
    /// <summary>
    /// Acts on key release only. For this int-based enum, GetHashCode gives the key's numeric
    /// value. Three codes advance dialogue through speed(), two select buttonArray[0] or [1] while
    /// isFirstTalk is true, and three call ExitButton.
    /// </summary>
    void OnGUI()
    {
        Event e = Event.current;
        if (e.isKey && e.type == EventType.KeyUp) 
        {
            string s = PlayerPrefs.GetString("name");
            //判断键盘按下某个具体键
            switch (e.keyCode.GetHashCode())
            {
                case 10:
                    speed();
                    break;
                case 13:
                    speed();
                    break;
                case 330:
                    speed();
                    break;
                case 276:
                    if (isFirstTalk)
                    {
                        buttonArray[0].Select();
                        index = 0;
                    }
                    break;
                case 275:
                    if (isFirstTalk)
                    {
                        buttonArray[1].Select();
                        index = 1;
                    }
                    break;
                case 8:
                    ExitButton();
                    break;
                case 331:
                    ExitButton();
                    break;
                case 27:
                    ExitButton();
                    break;
            }
            
        } 
    }

    /// <summary>
    /// Shows the go panel only while isFirstTalk is true. It makes both buttons interactable and
    /// selects the first one. While the panel's scale is not zero, speed() stops advancing dialogue
    /// and acts on the selected button instead.
    /// </summary>
    private void ExitButton()
    {
        if (isFirstTalk)
        {
            go.transform.localScale = new Vector3(1, 1, 1);
            buttonArray[0].interactable = true;
            buttonArray[1].interactable = true;
            buttonArray[0].Select();
            index = 0;
        }
    }

    /// <summary>
    /// With the go panel hidden and isTalk set, this advances the index of the first active
    /// dialogue, checked in the order first, second, third. It then plays the Audio/anniu click
    /// through PositionInfo's audio source. With the panel shown, it acts on index, but only while
    /// isFirstTalk is true.
    /// </summary>
    private void speed()
    {
        if (go.transform.localScale == new Vector3(0,0,0))
        {
            if (isTalk)
            {
                if (isFirst)
                {
                    firstTimer++;
                    PositionInfo._instance.audio.clip = (AudioClip)Resources.Load("Audio/anniu");
                    PositionInfo._instance.audio.Play();
                }
                else if (isSecond)
                {
                    sencondTimer++;
                    PositionInfo._instance.audio.clip = (AudioClip)Resources.Load("Audio/anniu");
                    PositionInfo._instance.audio.Play();
                }
                else if (isThird)
                {
                    thirdTimer++;
                    PositionInfo._instance.audio.clip = (AudioClip)Resources.Load("Audio/anniu");
                    PositionInfo._instance.audio.Play();
                }
            }

        }
        else if (isFirstTalk)
        {
            switch (index)
            {
                // Button 0 unpauses the game and sets static flags on GameContorller and
                // PlayerContorller. It then frees unused assets, forces a collection and loads the
                // Excess scene by name.
                case 0:
                    Time.timeScale = 1;
                    GameContorller.isReturn = true;
                    Resources.UnloadUnusedAssets();
                    PlayerContorller.isBombFree = true;
                    PlayerContorller.isGetBomb = true;
                    GC.Collect();
                    Application.LoadLevel("Excess");
                    break;
                // Button 1 hides the panel and disables both buttons. It clears the name pref and
                // saves it to disk.
                case 1:
                    go.transform.localScale = new Vector3(0, 0, 0);
                    buttonArray[0].interactable = false;
                    buttonArray[1].interactable = false;
                    PlayerPrefs.SetString("name", string.Empty);
                    PlayerPrefs.Save();
                    break;
            }
        }
    }
}
