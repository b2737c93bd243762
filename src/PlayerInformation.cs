/*
 * Runs the plane selection and upgrade screen. Each saved plane ID encodes its type by range
 * (100101–100110, 100201–100210, 100301–100310) and its level in the last two digits. Every frame,
 * Update reads gold and the three saved IDs from PlayerPrefs and finds the object tagged
 * PlayerIcon. It highlights the panel whose range matches that object's name, renames the object
 * to the saved ID, and then uses the ID to look up the next level and its cost. Click handlers
 * spend gold or start a purchase, save the new IDs and the fight plane, and read shared flags on
 * ButtonSelect._instance. Hint panels open by scaling to 1 with iTween, and Update shrinks them
 * again once they are fully open.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class PlayerInformation : MonoBehaviour
{
    /// <summary>
    /// Set in Start rather than Awake, so another script that reads it during its own Awake still
    /// sees null.
    /// </summary>
    public static PlayerInformation _instance;
    
    /// <summary>
    /// The name of this object is treated as the current plane ID, and Update rewrites it every
    /// frame to the saved ID of the shown type.
    /// </summary>
    private GameObject currentPlane;

    /// <summary>
    /// Shows the saved gold string. Update and the upgrade click parse it as an integer and compare
    /// or subtract it against upgradeGold.
    /// </summary>
    public Text gold;
    /// <summary>
    /// Holds the upgrade cost while ButtonSelect isBuy is set and is empty otherwise. Update treats
    /// an empty value as "cannot upgrade".
    /// </summary>
    public Text upgradeGold;
    public Button upgradeButton;
    public GameObject goldImage;
    public GameObject bulletIcon;

    public Image levelDown;
    public GameObject levelDownPos;
    
    /// <summary>
    /// Raw saved "gold" string filled by ReadName. Update copies it into gold and into every entry
    /// of goldArray.
    /// </summary>
    public string info;

    private GameObject icon;
    private GameObject levelIcon;
    /// <summary>
    /// Next-level ID from the PlayerInfo of the current plane. 0 is handled as having no further
    /// level: Update hides goldImage, and the upgrade click shows levelHint.
    /// </summary>
    private int xiayijiID;
    private int jinengID;
    private float timer;

    private bool isUse = false;
    /// <summary>
    /// A saved value of "0" for plane2 or plane3 makes Update and the switch handlers fall back to
    /// that type's base ID (100201 or 100301) and show its overlay in personPlaneBg.
    /// </summary>
    private string plane1ID;
    private string plane2ID;
    private string plane3ID;
    private string planeFightID;
    private float hp;

    private bool isFree = false;
    /// <summary>
    /// Gold left after a gold-paid upgrade, computed in OnUpgradeButtonClick before it is written
    /// back to gold.
    /// </summary>
    public int j;

    public GameObject player1;
    public GameObject player2;
    public GameObject player3;
    public GameObject upgradeHint;
    public GameObject goldHint;
    private float fireRote = 0.2f;

    #region 等级显示

    /// <summary>
    /// Level pips. LevelShow gives each one levelSprite[0], [1] or [2] depending on the level.
    /// </summary>
    public Image[] levelShowArray;

    public Sprite[] levelSprite;

    public Text levelText;    //LV.?

    public GameObject levelHint;

    public Transform goldBg;

    #endregion

    #region 人物界面

    public Texture[] personArray;

    public RawImage[] personBg;

    public RawImage[] personPlaneBg;

    public Image[] nameImage;

    public string fightPlane;

    /// <summary>
    /// Recomputed in every Update. It is true when the current plane may be upgraded now, and it
    /// decides which branch OnUpgradeButtonClick takes.
    /// </summary>
    private bool isUpdare = true;

    /// <summary>
    /// Set by switching and upgrade clicks, then cleared by Update once 2 seconds have passed.
    /// </summary>
    public bool isChange = false;
    private float isChangeTimer;

    public GameObject notBuyHint;

    public GameObject intensifyPrompt;

    public Button[] intensifyButtonArray;

    public Button[] upgradeLevelButtonArray;        

    public Text moneyCount;

    public GameObject upgradeLevelBg;            
    private Text buyMoney;
    
    public string shengji;

    public Text planeMoney;

    private bool isDown = true;

    public Image[] selectBgArray;
    #endregion

    #region 金币不足购买提示

    public GameObject BuyGoldPrompt;

    public Button[] buyGoldPromptArray;
    #endregion

    /// <summary>
    /// One-second cooldown started by PlaneUpgrade and UpgradeCancelButton. While it is set, a new
    /// paid-upgrade request from the upgrade click is ignored.
    /// </summary>
    private bool isUpLevel = false;
    private float upTime;

    public Text[] goldArray;

    /// <summary>
    /// Runs OnPlaneShow before the first frame, so the player model that matches the saved fight
    /// plane is already active.
    /// </summary>
    void Awake()
    {
        buyMoney = GameObject.Find("Canvas/PlaneBg/IntensifyPrompt/Money").GetComponent<Text>();
        planeFightID = PlayerPrefs.GetString("fightplane");
        OnPlaneShow();
        ReadName();
    }

    void Start()
    {
        // Repeated in Start so the model matches the fight plane again after other scripts have
        // run their Awake.
        OnPlaneShow();
        currentPlane = GameObject.FindGameObjectWithTag("PlayerIcon");
        isFree = true;
        _instance = this;
    }


    void Update()
    {
        // Read again each frame so that IDs saved by click handlers or purchase callbacks show up
        // on the next frame.
        plane1ID = PlayerPrefs.GetString("plane1");
        plane2ID = PlayerPrefs.GetString("plane2");
        plane3ID = PlayerPrefs.GetString("plane3");
        fightPlane = PlayerPrefs.GetString("fightplane");

        // Forces normal time speed every frame while this screen is active.
        Time.timeScale = 1;

        currentPlane = GameObject.FindGameObjectWithTag("PlayerIcon");

        ReadName();
        gold.text = info;

        for (int i = 0; i < goldArray.Length; i++)
        {
            goldArray[i].text = info;
        }

        #region 当前飞机显示

        // The range of the icon's name picks the panel. For example, 100104 lies in 100101–100110,
        // so panel 0 is shown white with its effect on, and panels 1 and 2 are greyed out.
        if (int.Parse(currentPlane.name) >= 100101 && int.Parse(currentPlane.name) <= 100110)
        {
            goldImage.SetActive(true);
            personBg[0].GetComponent<RawImage>().color = Color.white;
            personBg[1].GetComponent<RawImage>().color = Color.gray;
            personBg[2].GetComponent<RawImage>().color = Color.gray;
            personBg[0].GetComponent<PlayerEffect>().enabled = true;
            personBg[1].GetComponent<PlayerEffect>().enabled = false;
            personBg[2].GetComponent<PlayerEffect>().enabled = false;
            personPlaneBg[0].enabled = true;
            personPlaneBg[1].enabled = false;
            personPlaneBg[2].enabled = false;
            personPlaneBg[3].gameObject.SetActive(false);
            personPlaneBg[4].gameObject.SetActive(false);
            nameImage[0].enabled = true;
            nameImage[1].enabled = false;
            nameImage[2].enabled = false;
            // Renames the icon to the saved ID so the lookup and LevelShow below use the saved
            // level. An icon named 100101 with plane1 saved as 100104 becomes 100104 and shows
            // Lv.4.
            currentPlane.name = plane1ID;
            selectBgArray[0].enabled = false;
            selectBgArray[1].enabled = true;
            selectBgArray[2].enabled = false;
        }
        else if (int.Parse(currentPlane.name) >= 100201 && int.Parse(currentPlane.name) <= 100210)
        {
            personBg[1].GetComponent<RawImage>().color = Color.white;
            personBg[0].GetComponent<RawImage>().color = Color.gray;
            personBg[2].GetComponent<RawImage>().color = Color.gray;
            goldImage.SetActive(true);
            personBg[1].GetComponent<PlayerEffect>().enabled = true;
            personBg[0].GetComponent<PlayerEffect>().enabled = false;
            personBg[2].GetComponent<PlayerEffect>().enabled = false;
            personPlaneBg[4].gameObject.SetActive(false);
            personPlaneBg[0].enabled = false;
            personPlaneBg[2].enabled = false;
            nameImage[1].enabled = true;
            nameImage[0].enabled = false;
            nameImage[2].enabled = false;
            // The string check picks the overlay, and the parsed check below picks the ID. With
            // "0", the overlay personPlaneBg[3] is shown and the icon takes the base ID 100201 so
            // the lookup still gets a valid ID.
            if (plane2ID == "0")
            {
                personPlaneBg[3].gameObject.SetActive(true);
                personPlaneBg[1].enabled = false;
            }
            else 
            {
                personPlaneBg[1].enabled = true;
                personPlaneBg[3].gameObject.SetActive(false);
            }
            if (int.Parse(plane2ID) != 0)
            {
                currentPlane.name = plane2ID;
            }
            else
            {
                currentPlane.name = "100201";
            }
            selectBgArray[0].enabled = false;
            selectBgArray[1].enabled = false;
            selectBgArray[2].enabled = true;
        }
        else if (int.Parse(currentPlane.name) >= 100301 && int.Parse(currentPlane.name) <= 100310)
        {
            personBg[2].GetComponent<RawImage>().color = Color.white;
            personBg[0].GetComponent<RawImage>().color = Color.gray;
            personBg[1].GetComponent<RawImage>().color = Color.gray;
            personBg[2].GetComponent<PlayerEffect>().enabled = true;
            personBg[1].GetComponent<PlayerEffect>().enabled = false;
            personBg[0].GetComponent<PlayerEffect>().enabled = false;
            personPlaneBg[3].gameObject.SetActive(false);
            goldImage.SetActive(false);
            personPlaneBg[0].enabled = false;
            personPlaneBg[1].enabled = false;
            nameImage[2].enabled = true;
            nameImage[1].enabled = false;
            nameImage[0].enabled = false;

            if (plane3ID == "0")
            {
                personPlaneBg[4].gameObject.SetActive(true) ;
                personPlaneBg[2].enabled = false;
            }
            else
            {
                personPlaneBg[2].enabled = true;
                personPlaneBg[4].gameObject.SetActive(false);
            }
            if (int.Parse(plane3ID) != 0)
            {
                currentPlane.name = plane3ID;
            }
            else
            {
                currentPlane.name = "100301";
            }
            // The select backgrounds are rotated against the panels: panel 0 lights select 1,
            // panel 1 lights select 2, and panel 2 lights select 0.
            selectBgArray[0].enabled = true;
            selectBgArray[1].enabled = false;
            selectBgArray[2].enabled = false;
        } 
        #endregion

        timer += Time.deltaTime;
        // Looks up the renamed ID. xiayijiID and the cost string shengji from this lookup drive
        // the affordability check and the upgrade handlers.
        PlayerInfo p = GameConfigure.playerData.getPlayerInfoForID(int.Parse(currentPlane.name));
        xiayijiID = p.xiayijiID;
        shengji = p.shengji.ToString();
        jinengID = p.jinengID;
        #region 升级冷却
        // Counts the isUpLevel cooldown. After 1 second the flag clears and the timer resets.
        if (isUpLevel)
        {
            upTime += Time.deltaTime;
            if (upTime >= 1.0f)
            {
                isUpLevel = false;
                upTime = 0f;
            }
        } 
        #endregion

        // moneyCount shows the cost only for the third type, whose upgrades go through
        // UpgradeLevelButton rather than gold.
        if (int.Parse(currentPlane.name) >= 100301 && int.Parse(currentPlane.name) <= 100310)
        {
            moneyCount.text = shengji;
        }

        // For the first two types, the upgrade is allowed only if the cost does not exceed gold: a
        // cost of 500 with 300 gold gives false, and with 800 gold gives true. The third type is
        // always allowed here, and a plane with no next level never is.
        if (xiayijiID != 0)
        {
            if (int.Parse(currentPlane.name) <= 100210)
            {
                // upgradeGold is written further down in this method, so this check sees the value
                // set in the previous frame.
                if (upgradeGold.text != string.Empty)
                {
                    if (int.Parse(upgradeGold.text.ToString()) > int.Parse(gold.text.ToString()))
                    {
                        isUpdare = false;
                    }
                    else
                    {
                        isUpdare = true;
                    }
                }
                else
                {
                    isUpdare = false;
                }
                goldImage.SetActive(true);
            }
            else
            {
                isUpdare = true;
                goldImage.SetActive(false);
            }
        }
        else
        {
            goldImage.SetActive(false);
            isUpdare = false;
        }
    

        // Auto-close for hints: once a hint has grown fully to scale 1, it shrinks back to 0 over
        // one second. Unity's Vector3 equality allows a tiny tolerance, so this still matches at
        // the end of the tween.
        if (upgradeHint.transform.localScale == new Vector3(1,1,1))
        {
            iTween.ScaleTo(upgradeHint, new Vector3(0,0,0),1.0f);
        }

        if (goldHint.transform.localScale == new Vector3(1,1,1))
        {
            iTween.ScaleTo(goldHint, new Vector3(0,0,0),1.0f);
        }

        if (levelHint.transform.localScale == new Vector3(1,1,1))
        {
            iTween.ScaleTo(levelHint, new Vector3(0,0,0),1.0f);
        }

        if (notBuyHint.transform.localScale == new Vector3(1,1,1))
        {
            iTween.ScaleTo(notBuyHint, new Vector3(0,0,0),1.0f);
        }

        if (ButtonSelect._instance.isPress)
        {
            isDown = true;
        }

        // Called after the icon was renamed, so the pips reflect the saved level and not the tag
        // object's original name.
        LevelShow();

        #region 升级费用显示
        // The cost and its background are shown only while ButtonSelect isBuy is set. Otherwise
        // the cost text is cleared, which in the next frame makes isUpdare false.
        if (ButtonSelect._instance.isBuy)
        {
            goldBg.localScale = new Vector3(1,1,1);
            upgradeGold.text = shengji;
        }
        else
        {
            goldBg.localScale = new Vector3(0,0,0);
            upgradeGold.text = string.Empty;
        }
        #endregion

        // Clears isChange after 2 seconds.
        if (isChange)
        {
            isChangeTimer += Time.deltaTime;
            if (isChangeTimer >= 2.0f)
            {
                isChange = false;
                isChangeTimer = 0f;
            }
        }
    }

    /// <summary>
    /// Handles the upgrade click. Without isBuy it shows notBuyHint. When isUpdare is set, the
    /// first two types pay gold and save the next ID, while the third type asks for a paid upgrade
    /// unless the cooldown runs. Otherwise it shows the buy-gold prompt, the intensify purchase or
    /// levelHint.
    /// </summary>
    public void OnUpgradeButtonClick()
    {
        if (ButtonSelect._instance.isBuy)
        {
            if (isUpdare)
            {
                if (int.Parse(currentPlane.name) <= 100210)
                {
                    isChange = true;
                    // The icon takes the next ID before saving, so the range checks below test the
                    // upgraded ID. For example, 100109 becomes 100110, which is still in the first
                    // range.
                    currentPlane.name = xiayijiID.ToString();
                    // isUpdare was only set when the cost did not exceed gold, so on this path the
                    // result is not negative.
                    j = int.Parse(gold.text) - int.Parse(upgradeGold.text);
                    gold.text = j.ToString();
                    #region 保存升级后的飞机ID
                    if (int.Parse(currentPlane.name) >= 100101 && int.Parse(currentPlane.name) <= 100110)
                    {
                        PlayerPrefs.SetString("plane1", currentPlane.name);
                        PlayerPrefs.Save();
                    }
                    else if (int.Parse(currentPlane.name) >= 100201 && int.Parse(currentPlane.name) <= 100210)
                    {
                        PlayerPrefs.SetString("plane2", currentPlane.name);
                        PlayerPrefs.Save();
                        // Only a second-type upgrade removes the object tagged Icon.
                        Destroy(GameObject.FindGameObjectWithTag("Icon"));
                        isFree = true;
                    }
                    // A fighting plane of the upgraded type is moved one level up from the ID read
                    // at the start of this frame. For example, a saved plane1 of 100103 makes the
                    // fight plane 100104.
                    if (int.Parse(fightPlane) >= 100101 && int.Parse(fightPlane) <= 100110 && int.Parse(currentPlane.name) <= 100110)
                    {
                        int fightID = int.Parse(plane1ID) + 1;
                        PlayerPrefs.SetString("fightplane", fightID.ToString());
                        PlayerPrefs.Save();
                    }
                    else if (int.Parse(fightPlane) >= 100201 && int.Parse(fightPlane) <= 100210 && int.Parse(currentPlane.name) >= 100201)
                    {
                        int fightID = int.Parse(plane2ID) + 1;
                        PlayerPrefs.SetString("fightplane", fightID.ToString());
                        PlayerPrefs.Save();
                    }
                    // Gold is saved in the same step as the plane IDs, so the spent amount and the
                    // new level are stored together.
                    PlayerPrefs.SetString("gold", gold.text);
                    PlayerPrefs.Save(); 
                    #endregion
                    AudioManager._instance.Shengji();
                    // Shows the upgrade hint. Update closes it again once it is fully grown.
                    iTween.ScaleTo(upgradeHint, new Vector3(1,1,1),1.0f);
                    isDown = false;
                }
                else
                {
                    // Third-type upgrades request a purchase instead of spending gold. The
                    // cooldown stops a second request within a second of a finished or cancelled
                    // one.
                    if (!isUpLevel)
                    {
                        UpgradeButton();
                    }
                }
            }
            else
            {
                // The upgrade is not allowed here. With a next level, the first two types open the
                // buy-gold prompt and the third tries the intensify purchase. Without a next
                // level, only levelHint is shown.
                if (xiayijiID != 0)
                {
                    if (int.Parse(currentPlane.name) <= 100210)
                    {
                        BuyGoldPromptBg();
                    }
                    else
                    {
                        IntensifyShoppingButton();
                    }
                    AudioManager._instance.ShengjiShiBai();
                }
                else
                {
                    iTween.ScaleTo(levelHint, new Vector3(1,1,1),1.0f);
                }
                isDown = false;
            }
        }
        else
        {
            iTween.ScaleTo(notBuyHint, new Vector3(1,1,1), 1.0f);
        }
    }

    /// <summary>
    /// Activates exactly one of the three player models from the saved fight plane ID. The first
    /// test has no lower bound, so any ID up to 100110 selects player1.
    /// </summary>
    public void OnPlaneShow()
    {
        fightPlane = PlayerPrefs.GetString("fightplane");
        if (int.Parse(fightPlane) <= 100110)
        {
            player1.SetActive(true);
            player2.SetActive(false);
            player3.SetActive(false);
        }
        else if (int.Parse(fightPlane) >= 100201 && int.Parse(fightPlane) <= 100210)
        {
            player2.SetActive(true);
            player1.SetActive(false);
            player3.SetActive(false);
        }
        else if (int.Parse(fightPlane) >= 100301 && int.Parse(fightPlane) <= 100310)
        {
            player3.SetActive(true);
            player1.SetActive(false);
            player2.SetActive(false);
        }
    }

    /// <summary>
    /// Loads gold and the three saved plane IDs into fields. It is called from Awake and every
    /// Update.
    /// </summary>
    void ReadName()
    {
        info = PlayerPrefs.GetString("gold");
        plane1ID = PlayerPrefs.GetString("plane1");
        plane2ID = PlayerPrefs.GetString("plane2");
        plane3ID = PlayerPrefs.GetString("plane3");
    }

    /// <summary>
    /// Switches left only while intensifyPrompt is closed (scale 0). It cycles second to first and
    /// third to second, and first to third only when ButtonSelect isCreat is false. With isCreat,
    /// the shown plane is saved as the fight plane. Otherwise SwitchButton1 receives 0 or 1 for an
    /// unset plane2 or plane3, and 2 in all other cases.
    /// </summary>
    public void OnPlaneLeftButton()
    {
        if (intensifyPrompt.transform.localScale == new Vector3(0, 0, 0))
        {
            isChange = true;
            #region 向左切换飞机
            if (int.Parse(currentPlane.name) >= 100201 && int.Parse(currentPlane.name) <= 100210)
            {
                player1.SetActive(true);
                player2.SetActive(false);
                AudioManager._instance.QieHuanPlane1();

                if (ButtonSelect._instance.isCreat)
                {
                    PlayerPrefs.SetString("fightplane", plane1ID);
                    PlayerPrefs.Save();
                }
                else
                {
                    ButtonSelect._instance.SwitchButton1(2);
                }

                Destroy(GameObject.FindGameObjectWithTag("Icon"));
            }
            else if (int.Parse(currentPlane.name) >= 100301 && int.Parse(currentPlane.name) <= 100310)
            {
                player3.SetActive(false);
                player2.SetActive(true);
                AudioManager._instance.QieHuanPlane2();

                Debug.Log(ButtonSelect._instance.isCreat);
                if (ButtonSelect._instance.isCreat)
                {
                    Debug.Log(ButtonSelect._instance.isCreat);
                    // An unset plane2 is saved as the fight plane under its base ID 100201, so
                    // OnPlaneShow and later parses get a valid ID.
                    if (int.Parse(plane2ID) == 0)
                    {
                        PlayerPrefs.SetString("fightplane", "100201");
                        PlayerPrefs.Save();
                    }
                    else
                    {
                        PlayerPrefs.SetString("fightplane", plane2ID);
                        PlayerPrefs.Save();
                    }
                }
                else
                {
                    if (plane2ID == "0")
                    {
                        personPlaneBg[3].gameObject.SetActive(true);
                        ButtonSelect._instance.SwitchButton1(0);
                    }
                    else
                    {
                        ButtonSelect._instance.SwitchButton1(2);
                    }
                }
                isFree = true;
            }
            else if (int.Parse(currentPlane.name) >= 100101 && int.Parse(currentPlane.name) <= 100110 && !ButtonSelect._instance.isCreat)
            {
                player1.SetActive(false);
                player3.SetActive(true);
                AudioManager._instance.QieHuanPlane3();
                if (plane3ID == "0")
                {
                    personPlaneBg[4].gameObject.SetActive(true);
                    ButtonSelect._instance.SwitchButton1(1);
                }
                else
                {
                    ButtonSelect._instance.SwitchButton1(2);
                }
            }
            #endregion
        }
    }


    /// <summary>
    /// Mirrors OnPlaneRightButton's counterpart. It cycles first to second, second to third, and
    /// third to first only without isCreat. From the first type, the fight plane is saved only when
    /// isBuy is also set.
    /// </summary>
    public void OnPlaneRightButton()
    {
        if (intensifyPrompt.transform.localScale == new Vector3(0, 0, 0))
        {
            isChange = true;

            #region 向右切换飞机
            if (int.Parse(currentPlane.name) >= 100101 && int.Parse(currentPlane.name) <= 100110)
            {
                player1.SetActive(false);
                player2.SetActive(true);
                AudioManager._instance.QieHuanPlane2();

                if (ButtonSelect._instance.isCreat)
                {
                    if (ButtonSelect._instance.isBuy)
                    {
                        if (int.Parse(plane2ID) == 0)
                        {
                            PlayerPrefs.SetString("fightplane", "100201");
                            PlayerPrefs.Save();
                        }
                        else
                        {
                            PlayerPrefs.SetString("fightplane", plane2ID);
                            PlayerPrefs.Save();
                        }
                    }
                }
                else
                {
                    if (plane2ID == "0")
                    {
                        personPlaneBg[3].gameObject.SetActive(true);
                        ButtonSelect._instance.SwitchButton1(0);
                    }
                    else
                    {
                        ButtonSelect._instance.SwitchButton1(2);
                    }
                }
                isFree = false;
            }
            else if (int.Parse(currentPlane.name) >= 100201 && int.Parse(currentPlane.name) <= 100210)
            {
                player2.SetActive(false);
                player3.SetActive(true);
                AudioManager._instance.QieHuanPlane3();

                if (ButtonSelect._instance.isCreat)
                {
                    // An unset plane3 is saved as the fight plane under its base ID 100301.
                    if (int.Parse(plane3ID) == 0)
                    {
                        PlayerPrefs.SetString("fightplane", "100301");
                        PlayerPrefs.Save();
                    }
                    else
                    {
                        PlayerPrefs.SetString("fightplane", plane3ID);
                        PlayerPrefs.Save();
                    }
                }
                else
                {
                    if (plane3ID == "0")
                    {
                        personPlaneBg[4].gameObject.SetActive(true);
                        ButtonSelect._instance.SwitchButton1(1);
                    }
                    else
                    {
                        ButtonSelect._instance.SwitchButton1(2);
                    }
                }
                Destroy(GameObject.FindGameObjectWithTag("Icon"));
            }
            else if (int.Parse(currentPlane.name) >= 100301 && int.Parse(currentPlane.name) <= 100310 && !ButtonSelect._instance.isCreat)
            {
                AudioManager._instance.QieHuanPlane1();
                player3.SetActive(false);
                player1.SetActive(true);
                ButtonSelect._instance.SwitchButton1(2);
            } 
            #endregion
        }
    }


    /// <summary>
    /// The level is the ID modulo 100: 100307 gives 7. Levels below 5 fill that many pips with
    /// levelSprite[1] and the rest with [0]. Level 5 fills five pips with [1]. Levels 6–9 use level
    /// minus 5 pips of [2] and the rest [1], so 7 gives two [2] pips. Level 10 makes every pip [2].
    /// </summary>
    void LevelShow()
    {
        int level = int.Parse(currentPlane.name) % 100;

        levelText.text = "Lv." + level;

        // Level 0 also lands here. The first loop then runs zero times, and every pip gets
        // levelSprite[0].
        if (level < 5)
        {
            for (int i = 1; i <= level; i++)
            {
                levelShowArray[i - 1].sprite = levelSprite[1];
            }
            for (int i = level; i < levelShowArray.Length; i++)
            {
                levelShowArray[i].sprite = levelSprite[0];
            }
        }        
        else if (level == 5)
        {
            for (int i = 0; i <= level - 1; i++)
            {
                levelShowArray[i].sprite = levelSprite[1];
            }
        }
        else if (level > 5 && level < 10)
        {
            // m counts the pips of the higher tier. The second loop starts at m, so it overwrites
            // only the pips after them.
            int m = level - 5;
            for (int i = 1; i <= m; i++)
            {
                levelShowArray[i - 1].sprite = levelSprite[2];
            }
            for (int i = m; i < levelShowArray.Length; i++)
            {
                levelShowArray[i].sprite = levelSprite[1];
            }
        }
        else if (level == 10)
        {
            for (int i = 0; i <= levelShowArray.Length - 1; i++)
            {
                levelShowArray[i].sprite = levelSprite[2];
            }
        }
    }

    #region 强化提示

    /// <summary>
    /// Shows a price of 1500 for plane 100201 and 3000 for any other plane, then opens the prompt.
    /// It disables the plane buttons and arrow buttons until IntensifyCancelButton re-enables them.
    /// Because the prompt's scale is no longer 0, the switch handlers also do nothing meanwhile.
    /// </summary>
    public void IntensifyPrompt()
    {
        if (int.Parse(currentPlane.name) == 100201)
        {
            planeMoney.text = "1500";
        }
        else
        {
            planeMoney.text = "3000";
        }

        iTween.ScaleTo(intensifyPrompt, new Vector3(1,1,1), 1.0f);
        intensifyButtonArray[0].interactable = true;
        intensifyButtonArray[1].interactable = true;
        intensifyButtonArray[0].Select();
        for (int i = 0; i <= ButtonSelect._instance.planeButtonArray.Length - 1; i++)
        {
            ButtonSelect._instance.planeButtonArray[i].GetComponent<Button>().interactable = false;
        }

        ButtonSelect._instance.planeLeftButton.interactable = false;
        ButtonSelect._instance.planeRightButton.interactable = false;
    }

    /// <summary>
    /// Reverses IntensifyPrompt. It also hides BuyGoldPrompt at once without a tween, closes the
    /// secondary confirmation, and reselects the plane button at ButtonSelect's index.
    /// </summary>
    public void IntensifyCancelButton()
    {
        BuyGoldPrompt.transform.localScale = new Vector3(0,0,0);
        iTween.ScaleTo(intensifyPrompt, new Vector3(0,0,0),1.0f);
        intensifyButtonArray[0].interactable = false;
        intensifyButtonArray[1].interactable = false;

        for (int i = 0; i <= ButtonSelect._instance.planeButtonArray.Length - 1; i++)
        {
            ButtonSelect._instance.planeButtonArray[i].GetComponent<Button>().interactable = true;
        }
        ButtonSelect._instance.planeLeftButton.interactable = true;
        ButtonSelect._instance.planeRightButton.interactable = true;
        int counts = ButtonSelect._instance.index;
        iTween.ScaleTo(ButtonSelect._instance.secondaryConfirmationBg, new Vector3(0,0,0),0.5f);
        ButtonSelect._instance.planeButtonArray[counts].GetComponent<Button>().Select();
    }

    public void IntensifyShoppingButton()
    {
        // The purchase is requested only while the icon shows the base third plane and plane3 is
        // still saved as "0".
        if (currentPlane.name == "100301" && plane3ID == "0")
        {
            IGamePay._user.userBuy("6");
        }
    }

    #endregion

    #region 金币不足购买提示

    public void BuyGoldPromptBg()
    {
        iTween.ScaleTo(BuyGoldPrompt, new Vector3(1,1,1),0.5f);
        buyGoldPromptArray[0].Select();
    }

    public void BuyGoldPromptBuy()
    {

        // The purchase is only requested while planeBg sits exactly at centerPos.
        if (ButtonSelect._instance.planeBg.transform.position == ButtonSelect._instance.centerPos.position)
        {
            IGamePay._user.userBuy("3");
        }
    }

    public void BuyGoldPromptCancel()
    {
        iTween.ScaleTo(BuyGoldPrompt, new Vector3(0,0,0),0.5f);
        ButtonSelect._instance.CenterPosBg();
    }

    #endregion

    #region 付费升级

    public void UpgradeLevelBg()
    {
        iTween.ScaleTo(upgradeLevelBg, new Vector3(1, 1, 1), 1.0f);
        upgradeLevelButtonArray[0].Select();
    }

    public void UpgradeButton()
    {
        UpgradeLevelButton();
    }

    /// <summary>
    /// Picks the purchase argument from the saved plane3 level. IDs 100301–100309 each pass their
    /// own string. A saved 100310 or any other value matches no case, so nothing is requested.
    /// </summary>
    public void UpgradeLevelButton()
    {
        switch (int.Parse(plane3ID))
        {
            case 100301:
                IGamePay._user.userBuy("9");
                break;
            case 100302:
                IGamePay._user.userBuy("10");
                break;
            case 100303:
                IGamePay._user.userBuy("11");
                break;
                case 100304:
                IGamePay._user.userBuy("12");
                break;
            case 100305:
                IGamePay._user.userBuy("13");
                break;
            case 100306:
                IGamePay._user.userBuy("14");
                break;
            case 100307:
                IGamePay._user.userBuy("15");
                break;
            case 100308:
                IGamePay._user.userBuy("16");
                break;
            case 100309:
                IGamePay._user.userBuy("17");
                break;
        }
    }

    /// <summary>
    /// Closes the paid-upgrade panel and reselects the current plane button. It also starts the
    /// one-second isUpLevel cooldown, just as a finished upgrade does.
    /// </summary>
    public void UpgradeCancelButton()
    {
        iTween.ScaleTo(upgradeLevelBg, new Vector3(0,0,0),1.0f);
        int counts = ButtonSelect._instance.index;

        ButtonSelect._instance.planeButtonArray[counts].GetComponent<Button>().Select();
        AudioManager._instance.ShengjiShiBai();
        isUpLevel = true;
    }

    #endregion

    /// <summary>
    /// Acts only while planeBg is at centerPos. It closes the intensify and buy-gold prompts
    /// through IntensifyCancelButton and then plays the purchase sound.
    /// </summary>
    public void ShoppingGold()
    {
        if (ButtonSelect._instance.planeBg.transform.position == ButtonSelect._instance.centerPos.transform.position)
        {
            IntensifyCancelButton();
            AudioManager._instance.Mai("mai");
        }
    }

    /// <summary>
    /// Saves xiayijiID from the most recent Update as plane3, and also as the fight plane when the
    /// fight plane is of the third type. It then closes the paid-upgrade panel, shows the upgrade
    /// hint and starts the cooldown.
    /// </summary>
    public void PlaneUpgrade()
    {
        isUpLevel = true;
        PlayerPrefs.SetString("plane3", xiayijiID.ToString());
        if (int.Parse(fightPlane) >= 100301 && int.Parse(fightPlane) <= 100310)
        {
            PlayerPrefs.SetString("fightplane", xiayijiID.ToString());
        }
        PlayerPrefs.Save();
        iTween.ScaleTo(upgradeLevelBg, new Vector3(0,0,0),1.0f);
        iTween.ScaleTo(upgradeHint, new Vector3(1,1,1), 1.0f);
        isDown = false;
        ButtonSelect._instance.planeButtonArray[ButtonSelect._instance.index].GetComponent<Button>().Select();
        AudioManager._instance.Shengji();
        iTween.ScaleTo(ButtonSelect._instance.secondaryConfirmationBg, new Vector3(0,0,0),0.5f);
    }
}
