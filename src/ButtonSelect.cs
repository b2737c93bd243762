/*
 * Runs the lobby menu, which has four screens: the bottom buttons, the plane screen, level select
 * and the shop. Each screen slides between centerPos, leftPos and rightPos, and whichever
 * background sits at centerPos decides what every key does. Popups are shown and hidden by scaling
 * them to 1 or 0, mostly through iTween, and most checks compare those exact scales. Update
 * re-reads the saved strings in PlayerPrefs every frame, refreshes the plane buy and fight icons,
 * scrolls the level and shop pages from the saved "name" key, and times a one-off gift bag popup.
 * OnGUI turns key-up events into the direction, confirm and back handlers, which move focus
 * through the shared index field; purchases go through IGamePay._user.userBuy with an item code
 * string.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 大厅主界面的UI
/// </summary>
public class ButtonSelect :MonoBehaviour {
	/// <summary>
	/// Assigned in Start rather than Awake, so it points at this instance only once this object's
	/// Start has run.
	/// </summary>
	public static ButtonSelect _instance;
	/// <summary>
	/// Static, so it keeps its value across scene reloads. Only the first Start of a session sees
	/// true; every later load of this scene takes the return-from-level path in Start.
	/// </summary>
	private static bool isEscMain = true;

	public bool isPress = true;//是否有界面遮罩

	/// <summary>
	/// 底部按钮UI图样
	/// </summary>
	public Sprite[] iconSprite;

	/// <summary>
	/// 底部大按钮
	/// </summary>
	public GameObject[] bgButtonArray;

	/// <summary>
	/// 飞机界面小按钮
	/// </summary>
	public GameObject[] planeButtonArray;

	/// <summary>
	/// 关卡界面按钮
	/// </summary>
	public GameObject[] levelButtonArray;

	/// <summary>
	/// 商店界面按钮
	/// </summary>
	public GameObject[] shopButtonArray;

	/// <summary>
	/// 商店界面购买炸弹按钮
	/// </summary>
	public GameObject[] shopBombButtonArray;

	/// <summary>
	/// 底部大按钮背景
	/// </summary>
	public GameObject bg;

	/// <summary>
	/// 飞机界面背景
	/// </summary>
	public GameObject planeBg;

	/// <summary>
	/// 关卡界面背景
	/// </summary>
	public GameObject levelSelectBg;

	/// <summary>
	/// 商店界面背景
	/// </summary>
	public GameObject shoppBg;

	/// <summary>
	/// 不同界面朝向的数值
	/// </summary>
	public Transform centerPos;

	/// <summary>
	/// 不同界面朝向的数值
	/// </summary>
	public Transform leftPos;

	/// <summary>
	/// 不同界面朝向的数值
	/// </summary>
	public Transform rightPos;

	public bool isBuy;//是否购买飞机

	/// <summary>
	/// 返回按钮判断
	/// </summary>
	public bool isReturnMain,isReturnModel,isReturnXMB,isReturnInitial;

	/// <summary>
	/// Found by hierarchy path in Awake; it stays non-interactable while level-screen popups such
	/// as promptBuy or the plane offer are open.
	/// </summary>
	private Button levelSelectBack;//返回按钮，用于判定飞机商店打开时用

	/// <summary>
	/// 商店界面价格提升框
	/// </summary>
	private RectTransform Prompt;

	/// <summary>
	/// 商店界面炸弹购买的框
	/// </summary>
	private RectTransform bomb;

	/// <summary>
	/// 商店购买按钮、取消按钮
	/// </summary>
	private Button shoppingButton,cancelButton;

	private int goldCount;//购买时购买金币的数量

	private int moneyCount;//购买时的金额数量

	private Text bombCount;//显示炸弹数量

	private GameObject currentPlane;//游戏当前飞机

	/// <summary>
	/// 存档中的飞机编号
	/// </summary>
	public string plane1ID;
	/// <summary>
	/// Read from PlayerPrefs every Update. A value of "0" means that plane is not owned, which
	/// FightPlanePopup, OnFightCancelButton and OnPlaneButtonClick rely on.
	/// </summary>
	private string plane2ID,plane3ID;

	/// <summary>
	/// 通关数量
	/// </summary>
	public string count;

	/// <summary>
	/// gold is compared as an int in OnCombatButtonClick, and bomb is copied straight into
	/// bombCountText each frame.
	/// </summary>
	private string goldFlie,bombInfo;

	private Text bombValue;//计算炸弹价值

	public bool isZero;//炸弹购买提示使用 

	private string pathName;//关卡打开显示的名称

	/// <summary>
	/// Shared by every screen as the position of the focused button, so each screen switch resets
	/// it: 0 for levels and shop entry, 2 for the plane screen, and 0, 1 or 2 on return to the
	/// bottom row.
	/// </summary>
	public int index;//关卡购买时使用的索引值

	private string fileName,planeLevel,level;

	private int timer;//计数器

	public bool isCombat;//是否已设为战斗机

	public Image combatIcon;

	private string nameInfo;//确认按键判断当前按下的具体按钮

	private string fightPlane;//设置参战机的存档名称

	private float giftBagAppearTime = 10f;//礼包出现时间

	private bool isOne = true;//礼包打开时首次加载

	private string levelInfo;//关卡类型判断存储

	/****************xmb界面************/
	public Button planeLeftButton,planeRightButton;
	
	public Text buyGoldTextCount;//显示当前金额
	
	public Text moneyText;//显示购买金额

	/// <summary>
	/// 飞机更换动态偏移、需要更换飞机才能接飞机大图偏移值更改
	/// </summary>
	public GameObject fightHint;
	
	/// <summary>
	/// 左右侧背景按钮
	/// </summary>
	public Button bgLeftButton,bgRightButton;

	public Button bgConfirmButton,bgCancelButton;//确认，返回按钮
	
	private GameObject exitPrompt;//是否退出的提示框


	public GameObject TurntableBg;
	
	public Image combatButton;//设为战机标签
	public Sprite[] combatBg; //设为战机标签图样

	public GameObject goldIcon;

	public Text goldIconText;//获得锁定飞机价格
	public GameObject goldHint;//金币购买时使用动画提示

	private int num = 0;//判定为0礼包显示

	public bool isPitch;//是否更换飞机一次

	public Image goFight;
	public Image fight;
	public Image buyPlane;

	public bool isCreat;

	/// <summary>
	/// 参战机升级
	/// </summary>
	public Image upgradeButton;
	public Sprite[] upgradeBg;

	public GameObject levelShow;//已选中战斗机显示

	public Button shoppingBackButton;//拿到商店兑换获得购买按钮


	public GameObject buyHint;//购买成功提示
	public GameObject goFightHint;//锁定飞机出击

	public Text bombCountText;//商店购买炸弹提示框

	public GameObject promptBuy;//购买参战确认

	/// <summary>
	/// 飞机使用价格
	/// </summary>
	public Text buyPlaneMoney,buyPlaneMoney2;

	private bool isDown;//上下左右键使用判定

	/// <summary>
	/// 参战机场景按键
	/// </summary>
	public Button[] fightPlaneArray;

	public GameObject[] textArray;

	/// <summary>
	/// 购买飞机的按钮
	/// </summary>
	public Button[] buyPlaneArray;

	/// <summary>
	/// 飞机购买确认框的按钮
	/// </summary>
	public Button[] payButtonArray;

	/// <summary>
	/// 更换炸弹购买
	/// </summary>
	public Button[] buyBombArray;

	public GameObject giftBagBg;//礼包页面
	public GameObject giftBuyBg;//礼包提示页面（购买）

	public Button[] giftBagGetArray,giftBagArray;


	public GameObject secondaryConfirmationBg;//二次确认是否购买
	public Text moneyInfo;//显示价格确认
	/// <summary>
	/// 二次确认使用确认键以及取消键
	/// </summary>
	public Button[] secondaryConfirmationButtonArray;
	
	/// <summary>
	/// Written by SecondaryConfirmationBg and read by SecondareConFirmatBuyButton, so the two calls
	/// must happen in that order.
	/// </summary>
	private int id = 0;//二次确认购买的商品编号
	
	/// <summary>
	/// 飞机购买提示框
	/// </summary>
	private GameObject buyPlaneBg;
	/// <summary>
	/// 飞机购买确认背景
	/// </summary>
	private GameObject confirmBuyBg;
	
	private string buyPlaneName;//赋值飞机的名字
	
	/// <summary>
	/// 商店购买炸弹提示框
	/// </summary>
	private GameObject levelSelectBuyHint,levelSelectBuyBomb;

	/// <summary>
	/// 确认购买炸弹的框
	/// </summary>
	private GameObject confirmBuyBombBg;


	public Button[] getButton;//购买出现领取

	/// <summary>
	/// Written in many purchase and close paths and cleared by CenterPosBg once focus is restored;
	/// no method in this class reads it.
	/// </summary>
	private bool isGetGiftBag;//是否可以弹出礼包



	private float giftBagTimer;//确定时间弹出
	/// <summary>
	/// Stops the gift bag timers in Update once the bag has popped. The cancel paths clear it
	/// again, but isFirst keeps the bag from popping a second time.
	/// </summary>
	private bool isArrive;//是否已经弹出礼包

	private bool isPlane3;//购买的飞机是否为3


	private bool isUpAndDown;//提示框出现为true结束为false

	public GameObject[] panel;
	/// <summary>
	/// Counted afresh in Update. It is reset only in the nonzero branch, because on a frame with no
	/// visible panel it is already 0.
	/// </summary>
	private int panelCount;

	private bool isEnter;//启动游戏的时候执行一次
	private bool isBuyGold;//是否购金币

	public GameObject arrow,arrow2;//执行箭头光晕
	private bool isSelect;//判断当前通关进度在场景中进行选择
	private float waitTime;//第一次弹出礼包出现动画动完后才执行其他
	/// <summary>
	/// Layout slots for the plane offer in FightPlanePopup: slots 1 and 3 when two items show, and
	/// slots 0, 2 and 4 when three show.
	/// </summary>
	public Transform[] bgPos;

	/// <summary>
	/// Static and cleared in Start. While true, BuyGiftBg does nothing.
	/// </summary>
	public static bool isFight = false;

	public static bool isPlayMusic = true;//判断是否播放

	private int star;//关卡获得星星的数量判定
	/// <summary>
	/// Static: once the gift bag has popped it stays false for the rest of the session, because
	/// nothing in this class sets it back to true.
	/// </summary>
	private static bool isFirst = true;//礼包物品出现键存于
	/// <summary>
	/// Static: set to false by BuyBombBg once all three planes are owned, after which
	/// OnLevel1ButtonClick stops offering bombs.
	/// </summary>
	public static bool isBomb = true;//判定是否打开炸弹购买

	/// <summary>
	/// Static: cleared once the player has bought or skipped the plane offer, or already owns both
	/// extra planes. Nothing in this class sets it back to true.
	/// </summary>
	private static bool isPopup = true;
	/// <summary>
	/// Static: BuyBombBg sets it to the inverse of isBomb, and a false value makes
	/// OnLevel1ButtonClick load the level at once.
	/// </summary>
	private static bool isBuyBomb = true;

	private float awatitTimer;//礼包弹出时间


	/// <summary>
	/// Caches popups by hierarchy path. GameObject.Find skips inactive objects and returns null for
	/// a wrong path, so every object named here must be active when the scene loads or the
	/// GetComponent call throws.
	/// </summary>
	private void Awake(){
		combatIcon = GameObject.Find ("Canvas/PlaneBg/CombatIcon").GetComponent<Image> ();
		levelSelectBack = GameObject.Find ("Canvas/LevelSelectBg/BackButton").GetComponent<Button> ();
		Prompt = GameObject.Find ("Canvas/ShoppingBg/Prompt").GetComponent<RectTransform> ();
		cancelButton = GameObject.Find ("Canvas/ShoppingBg/Prompt/CancelButton").GetComponent<Button> ();
		shoppingButton = GameObject.Find ("Canvas/ShoppingBg/Prompt/ShoppingButton").GetComponent<Button> ();
		bombCount = GameObject.Find ("Canvas/ShoppingBg/Bomb/Image/Count").GetComponent<Text> ();
		bombValue = GameObject.Find ("Canvas/ShoppingBg/Bomb/Count").GetComponent<Text> ();
		bomb = GameObject.Find ("Canvas/ShoppingBg/Bomb").GetComponent<RectTransform> ();
		// Update looks this tag up again every frame, so a replaced plane icon object is picked
		// up.
		currentPlane = GameObject.FindGameObjectWithTag ("PlayerIcon");
		exitPrompt = GameObject.Find ("Canvas/Bg/ExitPrompt");
		buyPlaneBg = GameObject.Find ("Canvas/LevelSelectBg/BuyPlanelBg");
		confirmBuyBg = GameObject.Find ("Canvas/LevelSelectBg/ConfirmBuyBg");
		levelSelectBuyHint = GameObject.Find ("Canvas/LevelSelectBg/BuyHint");
		levelSelectBuyBomb = GameObject.Find ("Canvas/LevelSelectBg/BuyBombBg");
		confirmBuyBombBg = GameObject.Find ("Canvas/LevelSelectBg/ConfirmBuyBombBg");

		//赋值开始游戏的状态，设为假时才能进行返回操作，执行动画
		StartInterface.isStartGame = false;
	}

	// Use this for initialization
	void Start () {
		// Clearing the static isFight here lets BuyGiftBg act again after the scene reloads.
		isFight = false;
		// Progress, gold, bombs and plane ids are stored as strings and later parsed with
		// int.Parse. An empty or non-numeric value throws, so these keys must already hold numbers
		// when the lobby loads.
		count = PlayerPrefs.GetString ("passcount");

		goldFlie = PlayerPrefs.GetString ("gold");
		bombInfo = PlayerPrefs.GetString ("bomb");
		plane1ID = PlayerPrefs.GetString ("plane1");

		_instance = this;

		// A nonzero plane1 turns on the fight flag and its icon at once, before the first Update
		// recomputes isCombat from the fightplane key.
		if(int.Parse(plane1ID) != 0){
			isCombat = true;
			combatIcon.enabled = true;
		}

		// Default focus on bottom button 0. The return path below may override it, and so may
		// Update's first-frame selection.
		bgButtonArray[0].GetComponent<Button> ().Select ();

		// The first entry of the session opens on the bottom buttons. A later load means the
		// player came back from a level, so the level screen is placed at the centre at once,
		// without tweening.
		if(isEscMain) isEscMain = false;
		else{

			isReturnModel = true;
			isSelect = true;

			bg.transform.position = leftPos.transform.position;
			levelSelectBg.transform.position = centerPos.transform.position;
			levelSelectBack.interactable = true;
			
			
			// When progress fits the button array, levels 0 to count are unlocked and each shows
			// one star child (children 1 to 3) per saved star, plus child 4 at three stars. For
			// example, count 1 with star 2 saved on button 1 unlocks buttons 0 and 1 and lights
			// children 1 and 2 of button 1. Otherwise only button 5 gets focus here.
			if(int.Parse(count) <= levelButtonArray.Length - 1){
				for(int i = 0;i <= int.Parse (count);i++){
					levelButtonArray[i].GetComponent<Button>().interactable = true;
					levelButtonArray[i].transform.GetChild(0).GetComponent<Text>().enabled = true;
					
					star = PlayerPrefs.GetInt(levelButtonArray[i].name);
					if(star > 0){
						for(int f = 1;f <= star;f++){
							levelButtonArray[i].transform.GetChild(f).GetComponent<Image>().enabled = true;
						}
						
						if(star == 3){
							levelButtonArray[i].transform.GetChild(4).gameObject.SetActive(true);
						}
					}
				}
				// Bottom buttons are turned off so keyboard focus cannot leave the level screen
				// until ReturnInterface re-enables them.
				for(int i = 0;i <= bgButtonArray.Length - 1;i++){
					bgButtonArray[i].GetComponent<Button>().interactable = false;
				}
				
			}else{
				levelButtonArray[5].GetComponent<Button>().Select();
			}
			
			// Only the arrow's z is changed; Update rebuilds its position as a Vector2 on the
			// frame isSelect is handled.
			arrow.transform.position = new Vector3(arrow.transform.position.x,arrow.transform.position.y,-180);

		}
	

	
	}

	// Update is called once per frame
	void Update () {
		// The 10-second counter runs whether panels are open or not. The extra 2.5-second counter
		// advances only on frames where the previous Update found no open panel. If a panel is
		// open from 9 s to 20 s, the bag pops at about 22.5 s.
		if(!isArrive){
			if(isFirst){
				giftBagTimer += Time.deltaTime;
				if(giftBagTimer >= giftBagAppearTime && isUpAndDown == true){

					awatitTimer += Time.deltaTime;
					if(awatitTimer >= 2.5f){
						isArrive = true;
						PopupGiftBag ();
						isFirst = false;
					}
				}
			}
		}
		// Re-reading every saved key each frame means values written by this or other scripts,
		// such as a purchase or a newly focused button's name, take effect on the next frame.
		fightPlane = PlayerPrefs.GetString ("fightplane");

		count = PlayerPrefs.GetString ("passcount");
		
		goldFlie = PlayerPrefs.GetString ("gold");
		bombInfo = PlayerPrefs.GetString ("bomb");
		plane1ID = PlayerPrefs.GetString ("plane1");
		plane2ID = PlayerPrefs.GetString ("plane2");
		plane3ID = PlayerPrefs.GetString ("plane3");
		nameInfo = PlayerPrefs.GetString ("name");
		currentPlane = GameObject.FindGameObjectWithTag ("PlayerIcon");


		if(isSelect){
			// isSelect is set only on a return from a level; focus then goes to the furthest
			// unlocked level on the first Update, after the scene's own selection in Start, and to
			// the last button once count runs past it.
			index = Mathf.Min(int.Parse(count), levelButtonArray.Length - 1);

			levelButtonArray[index].GetComponent<Button>().Select();
			arrow2.GetComponent<Image>().enabled = true;
			arrow.transform.position = new Vector2(arrow.transform.position.x,arrow.transform.position.y);
			
			isSelect = false;
		}
		// The shown bomb price is the count text times 200, so "3" shows "600". The count text
		// must stay numeric or int.Parse throws every frame.
		bombValue.text = (int.Parse (bombCount.text) * 200).ToString ();

		// The plane icon's name is a six-digit id, and its range selects one of three planes. The
		// first range is treated as always owned: the left arrows stay off, and the right arrows
		// work only while the intensify prompt is at scale 0.
		if(int.Parse (currentPlane.name) >=100101 && int.Parse (currentPlane.name) <= 100110){
			isBuy = true;
			if(PlayerInformation._instance.intensifyPrompt.transform.localScale == new Vector3(0,0,0)){
				bgLeftButton.interactable = false;
				planeLeftButton.interactable = false;
				levelShow.SetActive(true);
				
				bgRightButton.interactable = true;
				planeRightButton.interactable = true;
			}else{
				bgLeftButton.interactable = false;
				planeLeftButton.interactable = false;
				
				bgRightButton.interactable = false;
				planeRightButton.interactable = false;
			}
			
			isPlane3 = false;
			textArray[0].SetActive(false);
			textArray[1].SetActive(false);
			
			
		}
		// Second plane: it counts as owned when plane2 is nonzero, and both arrows are usable only
		// while the intensify prompt is hidden.
		if(int.Parse (currentPlane.name) >= 100201 && int.Parse (currentPlane.name) <= 100210){ 
			if(int.Parse(plane2ID) != 0){
				levelShow.SetActive(true);
				isBuy = true;
			}else{
				levelShow.SetActive (false);
				isBuy = false;
			}
			if(PlayerInformation._instance.intensifyPrompt.transform.localScale == new Vector3(0,0,0)){
				bgLeftButton.interactable = true;
				planeLeftButton.interactable = true;
				
				bgRightButton.interactable = true;
				planeRightButton.interactable = true;
			}else{
				bgLeftButton.interactable = false;
				planeLeftButton.interactable = false;

				bgRightButton.interactable = false;
				planeRightButton.interactable = false;
			}
			textArray[0].SetActive(false);
			textArray[1].SetActive(false);
			
			isPlane3 = false;
		}
		// Third plane: the right arrows stay off as it is the last. textArray[0] shows
		// PlayerInformation's shengji text when plane3 is owned but not yet 100310, and
		// textArray[1] shows while plane3 is unowned.
		if(int.Parse (currentPlane.name) >= 100301 && int.Parse (currentPlane.name) <= 100310){
			if(int.Parse(plane3ID) != 0) {
				if(plane3ID != "100310"){
					textArray[0].SetActive(true);
				}else{
					textArray[0].SetActive(false);
				}
				textArray[1].SetActive(false);
				textArray[0].GetComponent<Text>().text = PlayerInformation._instance.shengji;
				isBuy = true;
				levelShow.SetActive(true);
			}else{
				textArray[0].SetActive(false);
				textArray[1].SetActive(true);
				isBuy = false;
				levelShow.SetActive(false);
			}
			if(PlayerInformation._instance.intensifyPrompt.transform.localScale == new Vector3(0,0,0)){
				bgLeftButton.interactable = true;
				planeLeftButton.interactable = true;
				
				bgRightButton.interactable = false;
				planeRightButton.interactable = false;
			}else{
				bgLeftButton.interactable = false;
				planeLeftButton.interactable = false;

				bgRightButton.interactable = false;
				planeRightButton.interactable = false;
			}
			
			isPlane3 = true;
		}
		
		// The third plane has no gold price, so its gold icon is hidden whatever the ownership.
		if(isPlane3){
			goldIcon.transform.localScale = new Vector3(0,0,0);
			goldIconText.enabled = false;
		}
		
		
		// Owned plane: the fight mark shows when it is the saved fight plane, otherwise go-fight
		// shows; the gold price is hidden either way. An id whose last two digits are 10, such as
		// 100210 % 100 == 10, switches the upgrade button to its second sprite.
		if(isBuy){
			if(isCombat == true){
				fight.enabled = true;
				goFight.enabled = false;
				buyPlane.enabled = false;
				combatIcon.enabled = true;
				goldIcon.transform.localScale = new Vector3(0,0,0);
				goldIconText.enabled = false;
				/***************************参战机**********************************/
				combatButton.sprite = combatBg[0];
				if(int.Parse(currentPlane.name) %100 == 10){
					upgradeButton.sprite = upgradeBg[1];
				}else{
					upgradeButton.sprite = upgradeBg[0];
				}

			}else{
				goFight.enabled = true;
				fight.enabled = false;
				buyPlane.enabled = false;
				combatIcon.enabled = false;
				goldIcon.transform.localScale = new Vector3(0,0,0);
				goldIconText.enabled = false;
				combatButton.sprite = combatBg[1];
				if(int.Parse(currentPlane.name) %100 == 10){
					upgradeButton.sprite = upgradeBg[1];
				}else{
					upgradeButton.sprite = upgradeBg[0];
				}
			}
		}else{
			// Unowned plane: the buy icon shows, and the gold price shows only outside the third
			// range. OnCombatButtonClick sends that plane to the intensify prompt instead of a
			// gold purchase.
			buyPlane.enabled = true;
				fight.enabled = false;
				goFight.enabled = false;
				combatIcon.enabled = false;
			if(isPlane3){
				goldIcon.transform.localScale = new Vector3(0,0,0);
				goldIconText.enabled = false;
			}else{
				goldIcon.transform.localScale = new Vector3(1,1,1);
				goldIconText.enabled = true;
			}
			upgradeButton.sprite = upgradeBg[1];
			combatButton.sprite = combatBg[1];
		}

		// Recomputed after the icons above, so they show the value from the previous frame. A
		// matching fightplane key wins over any value set elsewhere.
		if(fightPlane == currentPlane.name){
			isCombat = true;
		}else{
			isCombat = false;
		}
	

		// Mirrors the pending shop amounts that OnArticle1Button to OnArticle3Button set and
		// OnCancelButton or BuyGoldInfo clear.
		buyGoldTextCount.text = goldCount.ToString ();
		moneyText.text = moneyCount.ToString ();

		// A hint is grown by a tween in another method. On the frame its scale reaches exactly 1,
		// a 0.5-second shrink starts, so each hint flashes once.
		if(fightHint.transform.localScale == new Vector3(1f,1f,1f)){
			iTween.ScaleTo(fightHint,new Vector3(0,0,0),0.5f);
		}
		if(buyHint.transform.localScale == new Vector3(1f,1f,1f)){
			iTween.ScaleTo(buyHint,new Vector3(0,0,0),0.5f);
		}
		if(goFightHint.transform.localScale == new Vector3(1f,1f,1f)){
			iTween.ScaleTo(goFightHint,new Vector3(0,0,0),0.5f);
		}

		if(isCreat){
			isCreat = false;
		}

		bombCountText.text = bombInfo;

		
		// While V is held, the saved plane2, plane3 and firstlogin keys are deleted every frame.
		if(Input.GetKey (KeyCode.V)){
			PlayerPrefs.DeleteKey("plane2");
			PlayerPrefs.DeleteKey("plane3");
			PlayerPrefs.DeleteKey("firstlogin");
		}

		// Once the level-screen buy hint is fully shown, the player goes straight to the Excess
		// scene.
		if(levelSelectBuyHint.transform.localScale == new Vector3(1f,1f,1f)){
			OnConFirmCancelPlaneButton();
		}


		// The saved button name selects the level page. The digits before the last three give the
		// page number, so "3005" moves LevelBgSelect to page 3 and "10002" to page 10. Any other
		// name leaves the page unchanged.
		switch(nameInfo){
		case "1001":
		case "1002":
		case "1003":
		case "1004":
		case "1005":
		case "1006":
		case "1007":
		case "1008":
			LevelBgSelect._instance.MoveToPage1();
			break;
		case "2001":
		case "2002":
		case "2003":
		case "2004":
		case "2005":
		case "2006":
		case "2007":
		case "2008":
			LevelBgSelect._instance.MoveToPage2();
			break;
		case "3001":
		case "3002":
		case "3003":
		case "3004":
		case "3005":
		case "3006":
		case "3007":
		case "3008":
			LevelBgSelect._instance.MoveToPage3();
			break;
		case "4001":
		case "4002":
		case "4003":
		case "4004":
		case "4005":
		case "4006":
		case "4007":
		case "4008":
			LevelBgSelect._instance.MoveToPage4();
			break;
		case "5001":
		case "5002":
		case "5003":
		case "5004":
		case "5005":
		case "5006":
		case "5007":
		case "5008":
			LevelBgSelect._instance.MoveToPage5();
			break;
		case "6001":
		case "6002":
		case "6003":
		case "6004":
		case "6005":
		case "6006":
		case "6007":
		case "6008":
			LevelBgSelect._instance.MoveToPage6();
			break;
		case "7001":
		case "7002":
		case "7003":
		case "7004":
		case "7005":
		case "7006":
		case "7007":
		case "7008":
			LevelBgSelect._instance.MoveToPage7();
			break;
		case "8001":
		case "8002":
		case "8003":
		case "8004":
		case "8005":
		case "8006":
		case "8007":
		case "8008":
			LevelBgSelect._instance.MoveToPage8();
			break;
		case "9001":
		case "9002":
		case "9003":
		case "9004":
		case "9005":
		case "9006":
		case "9007":
		case "9008":
			LevelBgSelect._instance.MoveToPage9();
			break;
		case "10001":
		case "10002":
		case "10003":
		case "10004":
		case "10005":
		case "10006":
		case "10007":
		case "10008":
			LevelBgSelect._instance.MoveToPage10();
			break;
		}
		// Shop items 1 to 3 share page 1 and item 4 (bombs) is on page 2.
		switch(nameInfo){
		case "Article1":
		case "Article2":
		case "Article3":
			ShoppingBgSlide._instance.MoveToPage1();
			break;
		case "Article4":
			ShoppingBgSlide._instance.MoveToPage2();
			break;
		}

		/***********************当返回按钮按下的时候游戏界面隐藏*******************************************/
		if(!isReturnInitial){
			Prompt.localScale = new Vector3(0f,0f,0f);
			bomb.localScale = new Vector3(0f,0f,0f);
		}
		if(!isReturnXMB){
			PlayerInformation._instance.intensifyPrompt.transform.localScale = new Vector3(0f,0f,0f);
			PlayerInformation._instance.upgradeLevelBg.transform.localScale = new Vector3(0,0,0);
		}
		if(!isReturnModel){
			buyPlaneBg.transform.localScale = new Vector3(0f,0f,0f);
			confirmBuyBg.transform.localScale = new Vector3(0f,0f,0f);
			levelSelectBuyBomb.transform.localScale = new Vector3(0f,0,0);
			confirmBuyBombBg.transform.localScale = new Vector3(0f,0f,0f);
		}
		/******************************************************************************************/

		if(secondaryConfirmationBg.transform.localScale == new Vector3(0,0,0) || secondaryConfirmationBg.transform.localScale == new Vector3(1,1,1)){
			isDown = true;
		}else if(secondaryConfirmationBg.transform.localScale != new Vector3(0,0,0) && secondaryConfirmationBg.transform.localScale != new Vector3(1,1,1)){
			isDown = false;
		}

		// Counts entries of panel whose scale is not zero. isUpAndDown is true only when there are
		// none, and it gates up/down navigation and the gift bag timer.
		for(int i = 0;i < panel.Length;i++){
			if(panel[i].transform.localScale != new Vector3(0,0,0)){
				panelCount += 1;
			}
		}

		if(panelCount == 0){
			isUpAndDown = true;
		}else{
			isUpAndDown = false;
			panelCount = 0;
		}

		// isOne is cleared here and never set again in this class, so this first-frame focus
		// happens once per scene load.
		if(giftBagBg.transform.localScale == new Vector3(1f,1f,1f)){
			if(isOne == true){
				giftBagGetArray[0].Select();
				isOne = false;
			}
		}
	}
	
	/// <summary>
	/// Handles input on key-up only, from the OnGUI event stream. An enum's GetHashCode returns its
	/// underlying number, so each case compares the raw KeyCode value, such as 273 for the up
	/// arrow.
	/// </summary>
	private void OnGUI(){
		Event e = Event.current;

		if(e.isKey && e.type == EventType.KeyUp){
			switch (e.keyCode.GetHashCode()) {
			case 273://UP
				OnUpButtonClick();
				break;
			case 274://DOWN
				OnDownButtonClick();
				break;
			case 276://LEFT
				OnLeftButtonCilck();
				break;
			case 275://RIGHT
				OnRightButtonClick();
				break;
			case 330://手柄确认键
				OnButtonSelectAffirm();
				break;
			case 331://手柄返回键
				OnBackButtonClick();
				break;
			case 8://backSpace
				OnBackButtonClick();
				break;
			case 10:
				OnButtonSelectAffirm();
				break;
			case 27://esc键盘返回
				OnBackButtonClick();
				break;
			case 13://Enter键盘
				OnButtonSelectAffirm();
				break;
			case 319://菜单键
				OnEscButton();
				break;
			}
		}
	}
	/// <summary>
	/// Confirm does nothing while the secondary confirmation box is tweening. Otherwise it re-reads
	/// the saved "name" string and runs the action for that button name; unknown names do nothing
	/// except play the click sound.
	/// </summary>
	public void OnButtonSelectAffirm(){
		if(isDown){
			nameInfo = PlayerPrefs.GetString ("name");
			switch(nameInfo){
			case "ShotsButton":
				OnShotsButtonClick();
				break;
			case "PlaneButton":
				OnPlaneButtonClick();
				break;
			case "ShopButton":
				OnShoppingButtonClick();
				break;
			case "BackButton":
				ReturnInterface();
				break;
			// All forty level names (pages 1 to 10, slots 1 to 8) share one handler, which reads
			// nameInfo to record which level to play.
			case "1001":
			case "1002":
			case "1003":
			case "1004":
			case "1005":
			case "1006":
			case "1007":
			case "1008":
			case "2001":
			case "2002":
			case "2003":
			case "2004":
			case "2005":
			case "2006":
			case "2007":
			case "2008":
			case "3001":
			case "3002":
			case "3003":
			case "3004":
			case "3005":
			case "3006":
			case "3007":
			case "3008":
			case "4001":
			case "4002":
			case "4003":
			case "4004":
			case "4005":
			case "4006":
			case "4007":
			case "4008":
			case "5001":
			case "5002":
			case "5003":
			case "5004":
			case "5005":
			case "5006":
			case "5007":
			case "5008":
			case "6001":
			case "6002":
			case "6003":
			case "6004":
			case "6005":
			case "6006":
			case "6007":
			case "6008":
			case "7001":
			case "7002":
			case "7003":
			case "7004":
			case "7005":
			case "7006":
			case "7007":
			case "7008":
			case "8001":
			case "8002":
			case "8003":
			case "8004":
			case "8005":
			case "8006":
			case "8007":
			case "8008":
			case "9001":
			case "9002":
			case "9003":
			case "9004":
			case "9005":
			case "9006":
			case "9007":
			case "9008":
			case "10001":
			case "10002":
            case "10003":
            case "10004":
			case "10005":
			case "10006":
			case "10007":
			case "10008":
				OnLevel1ButtonClick();
				break;
			case "UpgradeButton":
				PlayerInformation._instance.OnUpgradeButtonClick ();
				break;
			case "CombatButton1":
				OnCombatButtonClick ();
				break;
			case "CombatButton2":
				OnCombatButtonClick ();
				break;
			case "Article1":
				OnArticle1Button();
				break;
			case "Article2":
				OnArticle2Button();
				break;
			case "Article3":
				OnArticle3Button();
				break;
			case "Article4":
				OnArticle4Button();
				break;
			case "ShoppingButton":
				OnShoppingButton();
				break;
			case "CancelButton":
				OnCancelButton();
				break;
			case "BombShoppingButton":
				OnBombShoppingButton();
				break;
			case "BombCancelButton":
				OnBombCancelButton();
				break;
			case "ExitPromptConfirmButton":
				OnEscButton();
				break;
			case "ExitPromptConcelButton":
				OnExitPrompptConcelButton ();
				break;	
			case "FightPlaneButton":
				OnFightPlaneButton();
				break;
			case "FightPlaneCancelButton":
				OnFightCancelButton();
				break;
			case "IntensifyShoppingButton":
				PlayerInformation._instance.IntensifyShoppingButton ();
				break;
			case "IntensifyCancelButton":
				PlayerInformation._instance.IntensifyCancelButton ();
				break;
			case "Plane2Button":
				OnBuyPlane2Button ();
				break;
			case "Plane3Button":
				OnBuyPlane3Button();
				break;
			// Skips the plane offer and enters the level. Because isPopup is static, the offer is
			// not shown again this session.
			case "PlayGameButton":
				OnConFirmCancelPlaneButton();
				isPopup = false;
				break;	
			case "ConfirmBuyPlaneButton":
				OnConfirmBuyPlaneButton ();
				break;
			case "CancelBuyPlaneButton":
				OnConFirmCancelPlaneButton();
				break;
			case "GetButton":
				GetButton ();
				break;
			case "CanelGetBombButton":
				OnConFirmCancelPlaneButton();
				break;
			case "ConfirmBuyBombButton":
				OnConFirmBuyBombButton ();
				break;
			case "CancelBuyBombButton":
				OnConFirmCancelPlaneButton();
				break;
			case "UpgradeLevelButton":
				PlayerInformation._instance.UpgradeButton();
				break;
			case "UpgradeCancelButton":
				PlayerInformation._instance.UpgradeCancelButton();
				break;
			case "GetGiftGagButton":
				OnGiftBagGetButton();
				break;
			case "GetGiftGagCancelButton":
				OnGiftBagCancelButton();
				break;
			case "BuyGiftBagButton":
				OnBuyGiftBagButton();
				break;
			case "CancelGiftBagButton":
				OnCancelGiftBagButton();
				break;
			case "SecondaryConfirmationBuy":
				SecondareConFirmatBuyButton();
				break;
			case "SecondaryConfirmationCancel":
				Return();
				break;
			case "IntensifyShoppingButtonBuyGold":
				PlayerInformation._instance.BuyGoldPromptBuy();
				break;
			case "IntensifyCancelButtonBuyGold":
				PlayerInformation._instance.BuyGoldPromptCancel();
				break;
			
			}
			// The back action chooses its own sound inside ReturnInterface, so the generic click
			// is skipped for it.
			if(nameInfo != "BackButton"){
				AudioManager._instance.OnButtonClickAudio();
			}
		}
	}
	/// <summary>
	/// Runs when the current plane is not owned. The price text follows the fight plane id: 100201
	/// gives 1500 and 100301 gives 3000, while other ids leave the text unchanged. It then opens
	/// promptBuy, locks the level back button and focuses the first of its two buttons.
	/// </summary>
	public void PlaneFightPrompt(){
		if(int.Parse (fightPlane) == 100201){
			buyPlaneMoney2.text = "1500";
		}else if(int.Parse (fightPlane) == 100301){
			buyPlaneMoney2.text = "3000";
		}
		iTween.ScaleTo(promptBuy,new Vector3(1,1,1),0.5f);
		levelSelectBack.interactable = false;
		fightPlaneArray[0].interactable = true;
		fightPlaneArray[1].interactable = true;
		fightPlaneArray[0].Select();
		
	}

	/// <summary>
	/// Opens the secondary confirmation with the price and purchase id 7 or 8, which
	/// SecondareConFirmatBuyButton maps to an item code. buyPlaneMoney is set so that BuyPlane can
	/// later tell which plane was paid for.
	/// </summary>
	public void OnFightPlaneButton(){
		if(int.Parse (fightPlane) == 100201){
			SecondaryConfirmationBg(1500,7);
			buyPlaneMoney.text = "1500";
		}else if(int.Parse (fightPlane) == 100301){
			SecondaryConfirmationBg(3000,8);
			buyPlaneMoney.text = "3000";
		}
		iTween.ScaleTo(promptBuy,new Vector3(0,0,0),0.5f);
	}
	/// <summary>
	/// Declining re-enables the unlocked levels. If the saved fight plane's own key is still "0",
	/// the fight plane falls back to plane1 before the Excess scene loads.
	/// </summary>
	public void OnFightCancelButton(){
		iTween.ScaleTo(promptBuy,new Vector3(0,0,0),0.5f);
		OnLevelSeclctBgButtonStart ();
		fightPlaneArray[0].interactable = false;
		fightPlaneArray[1].interactable = false;
		if(fightPlane == "100201" && plane2ID == "0"){
			PlayerPrefs.SetString("fightplane",plane1ID);
			PlayerPrefs.Save ();
		}else if(fightPlane == "100301" && plane3ID == "0"){
			PlayerPrefs.SetString("fightplane",plane1ID);
			PlayerPrefs.Save ();
		}
		OnConFirmCancelPlaneButton();
	}
	public void OnLevelSeclctBgButtonBan(){
		levelSelectBack.interactable = false;
	}
	/// <summary>
	/// Re-enables only the unlocked levels and puts focus back on index, which must still point
	/// into levelButtonArray.
	/// </summary>
	public void OnLevelSeclctBgButtonStart(){
		// The loop runs over 0..count, stopping at the last level button.
		for(int i = 0;i <= int.Parse (count) && i < levelButtonArray.Length;i++){
			levelButtonArray[i].GetComponent<Button>().interactable = true;
		}
		
		
		levelSelectBack.interactable = true;
		levelButtonArray[index].GetComponent<Button>().Select();
	}
	
	/// <summary>
	/// Both direct-buy buttons set the target plane and its price text, then start payment through
	/// OnConfirmBuyPlaneButton. isPopup is cleared so the offer does not come back.
	/// </summary>
	public void OnBuyPlane2Button(){

		buyPlaneName = "100201";
		buyPlaneMoney.text = "1500";
		OnConfirmBuyPlaneButton();
		isPopup = false;
		
	}
	public void OnBuyPlane3Button(){

		buyPlaneName = "100301";
		buyPlaneMoney.text = "3000";
		OnConfirmBuyPlaneButton();
		isPopup = false;
	}
	/// <summary>
	/// Offers the extra planes not yet owned before a level starts. Button [0] continues to the
	/// level, [1] offers plane 2 and [2] offers plane 3. With one plane owned, only the other is
	/// offered, at slots 1 and 3; with neither owned, all three show at slots 0, 2 and 4. With both
	/// owned and isBomb false, it loads the level at once.
	/// </summary>
	public void FightPlanePopup(){
		if(int.Parse (plane2ID) == 0 || int.Parse (plane3ID) == 0){
			if(int.Parse (plane2ID) != 0 && int.Parse (plane3ID) == 0){
				buyPlaneArray[0].transform.parent.localScale = new Vector3(1f,1f,1f);
				buyPlaneArray[1].transform.parent.localScale = new Vector3(0,0,0);
				buyPlaneArray[2].transform.parent.localScale = new Vector3(1f,1f,1f);
				buyPlaneArray[2].transform.parent.position = bgPos[3].position;
				buyPlaneArray[0].transform.parent.position = bgPos[1].position;
				buyPlaneArray[0].Select();
				buyPlaneBg.transform.localScale = new Vector3(1f,1f,1f);
			}
			if(int.Parse (plane3ID) != 0 && int.Parse (plane2ID) == 0){
				
				buyPlaneArray[0].transform.parent.localScale = new Vector3(1f,1f,1f);
				buyPlaneArray[2].transform.parent.localScale = new Vector3(0,0,0);
				buyPlaneArray[1].transform.parent.position = bgPos[3].position;
				buyPlaneArray[1].transform.parent.localScale = new Vector3(1f,1f,1f);
				buyPlaneArray[0].transform.parent.position = bgPos[1].position;
				buyPlaneArray[0].Select();
				buyPlaneBg.transform.localScale = new Vector3(1f,1f,1f);
			}
			if(int.Parse (plane3ID) == 0 && int.Parse (plane2ID) == 0){
				buyPlaneArray[2].transform.parent.localScale = new Vector3(1f,1f,1f);
				buyPlaneArray[1].transform.parent.localScale = new Vector3(1f,1f,1f);
				buyPlaneArray[0].transform.parent.localScale = new Vector3(1f,1f,1f);
				buyPlaneArray[0].transform.parent.position = bgPos[0].position;
				buyPlaneArray[1].transform.parent.position = bgPos[2].position;
				buyPlaneArray[2].transform.parent.position = bgPos[4].position;
				buyPlaneArray[0].Select();
				buyPlaneBg.transform.localScale = new Vector3(1f,1f,1f);
			}
			OnLevelSeclctBgButtonBan();
		}else if(int.Parse (plane2ID) != 0 && int.Parse (plane3ID) != 0 && isBomb == false){
			OnConFirmCancelPlaneButton ();
		}
		
	}
	/// <summary>
	/// The bomb offer appears only when all three planes are owned, and showing it sets isBomb to
	/// false. isBuyBomb ends as the inverse of isBomb: with plane3 unowned, isBomb stays true,
	/// isBuyBomb becomes false, and OnLevel1ButtonClick then loads the level.
	/// </summary>
	public void BuyBombBg(){
		if(int.Parse (plane1ID) != 0 && int.Parse (plane2ID) != 0 && int.Parse (plane3ID) != 0){
			OnLevelSeclctBgButtonBan();
			iTween.ScaleTo(levelSelectBuyBomb,new Vector3(1f,1f,1f),1f);
			getButton[1].Select();
			
			isBomb = false;
		}
		if(isBomb == true){
			isBuyBomb = false;
		}else{
			isBuyBomb = true;
		}
		
		
	}
	public void GetButton(){//当购买炸弹参战飞机都存在的时候确认购买
		
		// Swaps the bomb offer for its confirmation box over 0.5 seconds and focuses the
		// confirmation's first button.
		iTween.ScaleTo(confirmBuyBombBg,new Vector3(1f,1f,1f),0.5f);
		iTween.ScaleTo(levelSelectBuyBomb,new Vector3(0f,0f,0f),0.5f);
		buyBombArray[0].Select();
		
	}
	
	public void OnConfirmBuyPlaneButton(){
		// Any plane name other than 100201, including an unset one, buys item code 6, which the
		// plane 3 paths use.
		if(buyPlaneName == "100201"){
			IGamePay._user.userBuy ("7");
		}else{
			IGamePay._user.userBuy ("6");
		}
		
	}
	/// <summary>
	/// Several confirm and cancel paths end here by loading the Excess scene.
	/// </summary>
	public void OnConFirmCancelPlaneButton(){
		Application.LoadLevel("Excess");
	}
	
	public void OnConFirmBuyBombButton(){
		// moneyCount is set for display only; the item code alone chooses the purchase.
		moneyCount = 600;
		IGamePay._user.userBuy ("4");
	}
	public void PopupGiftBag(){//弹出礼包
		// CenterPosBg runs first, while the bag is still at scale 0, so the screen underneath gets
		// its focus back before the bag takes focus.
		CenterPosBg ();
		iTween.ScaleTo(giftBagBg,new Vector3(1f,1f,1f),0.2f);
		giftBagGetArray[0].Select();
		
	}

	public void OnGiftBagGetButton(){//购买确认
		IGamePay._user.userBuy ("5");
		isGetGiftBag = true;
	}
	public void OnGiftBagCancelButton(){//礼包返回
		// Closing the bag rearms the timer fields, but isFirst is already false, so Update will
		// not pop it again.
		giftBagBg.transform.localScale = new Vector3(0,0,0);
		isGetGiftBag = true;
		isArrive = false;
		giftBagTimer = 0f;
		CenterPosBg ();
	}
	public void OnBuyGiftBagButton(){
		// Shown price for the bag. The same item code 5 is used as for the get button.
		moneyCount = 990;
		IGamePay._user.userBuy ("5");
		isGetGiftBag = true;
	}
	public void OnCancelGiftBagButton(){
		isGetGiftBag = true;
		giftBuyBg.transform.localScale = new Vector3(0,0,0);
		CenterPosBg ();
		isArrive = false;
		giftBagTimer = 0f;
	}
	
	/// <summary>
	/// 确保确认键或者取消键不使用的时候为失效状态
	/// </summary>
	public void CenterPosBg(){
		// Finds the visible screen by which background sits at centerPos and closes that screen's
		// popups. Focus returns to index on that screen only when the gift bag is hidden. The
		// secondary confirmation box is closed in every case.
		if(bg.transform.position == centerPos.transform.position){
			exitPrompt.transform.localScale = new Vector3(0f,0f,0f);
			if(giftBagBg.transform.localScale == new Vector3(0,0,0)){
				bgButtonArray[index].GetComponent<Button>().Select();
				isGetGiftBag = false;
			}
		}else if(levelSelectBg.transform.position == centerPos.transform.position){
			buyPlaneArray[2].transform.parent.localScale = new Vector3(0f,0f,0f);
			buyPlaneArray[1].transform.parent.localScale = new Vector3(0f,0f,0f);
			buyPlaneArray[0].transform.parent.localScale = new Vector3(0f,0f,0f);
			buyPlaneBg.transform.localScale = new Vector3 (0f,0f,0f);
			confirmBuyBg.transform.localScale = new Vector3(0f,0f,0f);
			levelSelectBuyBomb.transform.localScale = new Vector3(0f,0f,0f);
			confirmBuyBombBg.transform.localScale = new Vector3(0f,0f,0f);
			if(giftBagBg.transform.localScale == new Vector3(0,0,0)){
				levelButtonArray[index].GetComponent<Button>().Select();
				isGetGiftBag = false;
			}
			
		}else if(shoppBg.transform.position == centerPos.transform.position){
			Prompt.localScale = new Vector3(0f,0f,0f);
			bomb.localScale = new Vector3(0f,0f,0f);
			if(giftBagBg.transform.localScale == new Vector3(0,0,0)){
				shopButtonArray[index].GetComponent<Button>().Select();
				for(int i = 0;i <= shopButtonArray.Length - 1;i++){
					shopButtonArray[i].GetComponent<RectTransform>().localScale = new Vector3(1f,1f,1f);
				}
				isGetGiftBag = false;
			}
		}else if(planeBg.transform.position == centerPos.transform.position){
			PlayerInformation._instance.intensifyPrompt.transform.localScale = new Vector3(0f,0f,0f);
			PlayerInformation._instance.upgradeLevelBg.transform.localScale = new Vector3(0,0,0);
			PlayerInformation._instance.BuyGoldPrompt.transform.localScale = new Vector3(0,0,0);
			if(giftBagBg.transform.localScale == new Vector3(0,0,0)){
				planeButtonArray[index].GetComponent<Button>().Select();
				isGetGiftBag = false;
			}
		} 
		secondaryConfirmationBg.transform.localScale = new Vector3(0,0,0);
	}
	
	
	public void BuyGoldInfo(){//购买金额提示框
		// In the shop, this restores the item buttons, closes the prompt, clears goldCount,
		// flashes buyHint and plays a sound. On the plane screen it closes the gold prompt
		// instead. CenterPosBg runs again at the end whichever screen is centred.
		if(shoppBg.transform.position == centerPos.transform.position){
			for(int i = 0;i < shopButtonArray.Length;i++){
				shopButtonArray[i].GetComponent<Button>().interactable = true;
				shopButtonArray[i].GetComponent<RectTransform>().localScale = new Vector3(1f,1f,1f);
			}
			Prompt.localScale = new Vector3(0f,0f,0f);
			cancelButton.interactable = false;
			shoppingButton.interactable = false;
			shopButtonArray[index].GetComponent<Button>().Select();
			goldCount = 0;
			
			isPress = false;
			iTween.ScaleTo(buyHint,new Vector3(1f,1f,1f),0.5f);
			iTween.ScaleTo(secondaryConfirmationBg,new Vector3(0,0,0),0.5f);
			isGetGiftBag = true;
			CenterPosBg();

			AudioManager._instance.Mai ("mai");		
		}else if(planeBg.transform.position == centerPos.transform.position){
			PlayerInformation._instance.BuyGoldPrompt.transform.localScale = new Vector3(0,0,0);
			planeButtonArray[index].GetComponent<Button>().Select();
			iTween.ScaleTo(secondaryConfirmationBg,new Vector3(0,0,0),0.5f);
			CenterPosBg();
			AudioManager._instance.Mai ("mai");
		}
		CenterPosBg(); 
	}
	
	public void BuyBombInfo(){
		// In the shop, this restores the item buttons, locks the bomb box buttons and flashes
		// buyHint. On the level screen it shows levelSelectBuyHint, which makes Update load the
		// Excess scene once it reaches full scale.
		if(shoppBg.transform.position == centerPos.transform.position){
			for(int i = 0;i < shopButtonArray.Length;i++){
				shopButtonArray[i].GetComponent<Button>().interactable = true;
				shopButtonArray[i].GetComponent<RectTransform>().localScale = new Vector3(1f,1f,1f);
			}
			for(int i = 0;i < shopBombButtonArray.Length;i++){
				shopBombButtonArray[i].GetComponent<Button>().interactable = false;
			}
			bomb.localScale = new Vector3(0f,0f,0f);
			shopButtonArray[index].GetComponent<Button>().Select();
			
			iTween.ScaleTo(buyHint,new Vector3(1f,1f,1f),0.5f);
			AudioManager._instance.Mai ("mai");
			
			isPress = false;
		}else if(levelSelectBg.transform.position == centerPos.transform.position){
			iTween.ScaleTo(levelSelectBuyHint,new Vector3(1f,1f,1f),0.5f);
			iTween.ScaleTo(confirmBuyBombBg,new Vector3(0f,0f,0f),0.5f);
			AudioManager._instance.Mai ("mai");
		}
		iTween.ScaleTo(secondaryConfirmationBg,new Vector3(0,0,0),0.5f);
		// Both gift popups are snapped shut, not tweened, so CenterPosBg below sees the bag hidden
		// and restores focus.
		giftBuyBg.transform.localScale = new Vector3(0,0,0);
		giftBagBg.transform.localScale = new Vector3(0,0,0);
		isGetGiftBag = true;
		CenterPosBg();
	}
	
	public void BuyGiftBg(){
		// Does nothing while the static isFight is true.
		if(!isFight){
			isGetGiftBag = true;
			
			iTween.ScaleTo(giftBuyBg,new Vector3(0f,0f,0f),0.5f);
			CenterPosBg();
			isArrive = false;
			giftBagTimer = 0f;
			iTween.ScaleTo(secondaryConfirmationBg,new Vector3(0,0,0),0.5f);
			secondaryConfirmationButtonArray[0].Select();
			AudioManager._instance.Mai ("mai");
		}


	}
	

	
	/// <summary>
	/// xmb场景购买飞机购买之后
	/// </summary>
	public void BuyPlane(){
		// On the level screen, the price text set earlier tells which plane was paid for: "1500"
		// stores plane2 and "3000" stores plane3, each also becoming the fight plane, before the
		// level loads. Any other text stores nothing but still loads the level.
		if(levelSelectBg.transform.position == centerPos.transform.position){
			if(buyPlaneMoney.text == "1500"){
				PlayerPrefs.SetString("plane2","100201");
				PlayerPrefs.SetString("fightplane","100201");
				PlayerPrefs.Save ();
			}else if(buyPlaneMoney.text == "3000"){
				PlayerPrefs.SetString("plane3","100301");
				PlayerPrefs.SetString("fightplane","100301");
				PlayerPrefs.Save ();
				
			}
			Application.LoadLevel("Excess");
		}else if(planeBg.transform.position == centerPos.transform.position){
			
			// On the plane screen the current icon decides which plane is stored. Any name other
			// than 100201 stores plane3.
			if(currentPlane.name == "100201"){
				PlayerPrefs.SetString("plane2","100201");
				PlayerPrefs.Save ();
			}else{
				PlayerPrefs.SetString("plane3","100301");
				PlayerPrefs.Save ();
			}
			index = 2;
			planeButtonArray[index].GetComponent<Button>().Select();
			iTween.ScaleTo(secondaryConfirmationBg,new Vector3(0,0,0),0.5f);
			iTween.ScaleTo(PlayerInformation._instance.intensifyPrompt,new Vector3(0,0,0),0.5f);
			isGetGiftBag = true;
			CenterPosBg();
		}
		
		promptBuy.transform.localScale = new Vector3(0,0,0);
		
	}
	
	/// <summary>
	/// Stores the id for SecondareConFirmatBuyButton, shows the price as text and tweens the box
	/// open over 0.5 seconds with focus on its confirm button.
	/// </summary>
	public void SecondaryConfirmationBg(int yunBi,int ID){//二次确认是否购买显示
		
		id = ID;
		moneyInfo.text = yunBi.ToString();
		iTween.ScaleTo(secondaryConfirmationBg,new Vector3(1f,1f,1f),0.5f);
		secondaryConfirmationButtonArray[0].Select();
	}
	
	public void SecondareConFirmatBuyButton(){//二次确认购买方法应调
		// Ids 1 to 5 pass their own number as the item code. Id 6 runs the plane upgrade instead
		// of a payment, id 7 maps to code 7 and id 8 to code 6. Any other id, including the
		// initial 0, does nothing.
		switch(id){
		case 1:
			IGamePay._user.userBuy ("1");
			break;
		case 2:
			IGamePay._user.userBuy ("2");
			break;
		case 3:
			IGamePay._user.userBuy ("3");
			break;
		case 4:
			IGamePay._user.userBuy ("4");
			break;
		case 5:
			IGamePay._user.userBuy ("5");
			break;
		case 6:
			PlayerInformation._instance.UpgradeLevelButton ();
			break;
		case 7:
			IGamePay._user.userBuy ("7");
			break;
		case 8: 
			IGamePay._user.userBuy ("6");
			break;
		}
	}
	public void Return(){//二次确认返回
		iTween.ScaleTo(secondaryConfirmationBg,new Vector3(0,0,0),0.5f);
		isGetGiftBag = true;
		CenterPosBg();
		// Cancelling the confirmation on the level screen leaves as the fight-plane prompt's cancel
		// does: an unowned fight plane goes back to plane 1, then the transition scene.
		if(levelSelectBg.transform.position == centerPos.position){
			OnFightCancelButton ();
		}
	}
	
	//设置飞机开关
	public void SwitchButton1(int num){
		
		// index is used directly, so num must be a valid planeButtonArray index.
		index = num;
		planeButtonArray[index].GetComponent<Button>().Select();
	}
	
	/// <summary>
	/// 当前菜单返回
	/// </summary>
	public void ReturnInterface(){
		
		/*********************************礼包界面读取*******************************/
		if(giftBagBg.transform.localScale == new Vector3(1f,1f,1f)){
			// Back is handled in priority order. An open gift bag closes first; then the bottom
			// screen opens the exit prompt; then whichever of level, plane or shop was entered
			// returns to the bottom row. Every branch after the first needs both gift popups at
			// scale 0.
			giftBuyBg.transform.localScale = new Vector3(0,0,0);
			giftBagBg.transform.localScale = new Vector3(0,0,0);
			isArrive = false;
			giftBagTimer = 0f;
			isPress = false;
			CenterPosBg ();
		}
		
		else if(bg.transform.position == centerPos.transform.position  && giftBagBg.transform.localScale == new Vector3(0,0,0) && giftBuyBg.transform.localScale == new Vector3(0,0,0)){
			// The bottom row is locked while the exit prompt is open; OnExitPrompptConcelButton
			// unlocks it.
			for(int i = 0;i <= bgButtonArray.Length - 1;i++){
				bgButtonArray[i].GetComponent<Button>().interactable = false;
			}
			iTween.ScaleTo(exitPrompt,new Vector3(1f,1f,1f),0.5f);
			bgCancelButton.interactable = true;
			bgConfirmButton.interactable = true;
			bgConfirmButton.Select();
			isPress = false;
			AudioManager._instance.OnButtonClickAudio();
			secondaryConfirmationBg.transform.localScale = new Vector3(0,0,0);
			
		}else if(isReturnModel && giftBagBg.transform.localScale == new Vector3(0,0,0) && giftBuyBg.transform.localScale == new Vector3(0,0,0)){
			// Leaving level select turns the bottom row back on, turns the levels and plane offers
			// off, and puts focus on bottom button 0 with index reset to match.
			iTween.MoveTo(bg,centerPos.transform.position,0.2f);
			iTween.MoveTo(levelSelectBg,rightPos.transform.position,0.2f);
			for(int i = 0;i < bgButtonArray.Length;i++){
				bgButtonArray[i].GetComponent<Button>().interactable = true;
			}
			for(int i = 0;i < levelButtonArray.Length;i++){
				levelButtonArray[i].GetComponent<Button>().interactable = false;
			}
			for(int i = 0;i < buyPlaneArray.Length;i++){
				buyPlaneArray[i].transform.parent.localScale = new Vector3(0f,0f,0f);
			}
			secondaryConfirmationBg.transform.localScale = new Vector3(0,0,0);
			bgButtonArray[0].GetComponent<Button>().Select();
			isReturnModel = false;
			index = 0;
			
			isPress = false;
			
			iTween.ScaleTo(promptBuy,new Vector3(0,0,0),0.5f);
			levelSelectBack.interactable = false;
			buyPlaneBg.transform.localScale = new Vector3(0,0,0);
			confirmBuyBg.transform.localScale = new Vector3(0,0,0);
			levelSelectBuyBomb.transform.localScale = new Vector3(0,0,0);
			confirmBuyBombBg.transform.localScale = new Vector3(0,0,0);
			/*******************礼包操作*****************/
			giftBuyBg.transform.localScale = new Vector3(0,0,0);
			giftBagBg.transform.localScale = new Vector3(0,0,0);
			/********************************************/
			AudioManager._instance.OnEsxButtonClickAudio();
		}else if(isReturnXMB && giftBagBg.transform.localScale == new Vector3(0,0,0) && giftBuyBg.transform.localScale == new Vector3(0,0,0)){
			
			iTween.MoveTo(bg,centerPos.transform.position,0.2f);
			iTween.MoveTo(planeBg,rightPos.transform.position,0.2f);
			for(int i = 0;i < bgButtonArray.Length;i++){
				bgButtonArray[i].GetComponent<Button>().interactable = true;
			}
			for(int i = 0;i < planeButtonArray.Length;i++){
				planeButtonArray[i].GetComponent<Button>().interactable = false;
			}
			secondaryConfirmationBg.transform.localScale = new Vector3(0,0,0);
			isReturnXMB = false;
			bgButtonArray[2].GetComponent<Button>().Select();
			// The object tagged Icon is destroyed unless the fight plane id is in the second
			// plane's range, 100201 to 100210.
			if(GameObject.FindGameObjectWithTag("Icon") != null){
				if(int.Parse(fightPlane) < 100201 || int.Parse(fightPlane) > 100210){
					Destroy(GameObject.FindGameObjectWithTag("Icon").gameObject);
				}
			}
			PlayerInformation._instance.intensifyButtonArray[0].interactable = false;
			PlayerInformation._instance.intensifyButtonArray[1].interactable = false;
			PlayerInformation._instance.OnPlaneShow ();
			PlayerInformation._instance.intensifyPrompt.transform.localScale = new Vector3(0,0,0);
			PlayerInformation._instance.upgradeLevelBg.transform.localScale = new Vector3(0,0,0);
			PlayerInformation._instance.BuyGoldPrompt.transform.localScale = new Vector3(0,0,0);
			
			giftBuyBg.transform.localScale = new Vector3(0,0,0);
			giftBagBg.transform.localScale = new Vector3(0,0,0);
			// Index 2 matches bottom button 2, which was selected above, so up and down continue
			// from there.
			index = 2;
			num = 0;
			
			isPress = false;
			AudioManager._instance.OnEsxButtonClickAudio();
		}else if(isReturnInitial && giftBagBg.transform.localScale == new Vector3(0,0,0) && giftBuyBg.transform.localScale == new Vector3(0,0,0)){
			for(int i = 0;i < bgButtonArray.Length;i++){
				bgButtonArray[i].GetComponent<Button>().interactable = true;
			}

			iTween.MoveTo(bg,centerPos.transform.position,0.2f);
			iTween.MoveTo(shoppBg,rightPos.transform.position,0.2f);
			for(int i = 0;i < shopButtonArray.Length;i++){
				// Shop buttons are switched off through enabled rather than interactable, which
				// OnShoppingButtonClick switches back on.
				shopButtonArray[i].GetComponent<Button>().enabled = false;
				shopButtonArray[i].GetComponent<RectTransform>().localScale = new Vector3(1f,1f,1f);
			}
			bgButtonArray[1].GetComponent<Button>().Select();
			index = 1;
			
			isPress = false;
			isReturnInitial = false;
			Prompt.localScale = new Vector3(0f,0f,0f);
			bomb.localScale = new Vector3(0f,0f,0f);
			secondaryConfirmationBg.transform.localScale = new Vector3(0,0,0);
			giftBuyBg.transform.localScale = new Vector3(0,0,0);
			giftBagBg.transform.localScale = new Vector3(0,0,0);
			AudioManager._instance.OnEsxButtonClickAudio();
		}
	}
	
	public void OnShotsButtonClick(){//关卡界面   
		// Locks the bottom row, slides it left and brings level select to the centre over 0.2
		// seconds.
		for(int i = 0;i <= bgButtonArray.Length - 1;i++){
			bgButtonArray[i].GetComponent<Button>().interactable = false;
		}
		
		iTween.MoveTo(bg,leftPos.transform.position,0.2f);
		iTween.MoveTo(levelSelectBg,centerPos.transform.position,0.2f);
		
		// With no levels passed, only the first button opens. Otherwise levels 0 to count open,
		// capped at the array end, and each shows one star child per saved star, plus child 4 at
		// three stars.
		if(int.Parse(count) == 0){
			levelButtonArray[0].GetComponent<Button>().interactable = true;
			levelButtonArray[0].transform.GetChild(0).gameObject.GetComponent<Text>().enabled = true;
		}else
			for(int i = 0;i <= int.Parse (count) && i < levelButtonArray.Length;i++){
			levelButtonArray[i].GetComponent<Button>().interactable = true;
			levelButtonArray[i].transform.GetChild(0).gameObject.GetComponent<Text>().enabled = true;
			
			star = PlayerPrefs.GetInt(levelButtonArray[i].name);
			
			if(star > 0){
				for(int f = 1;f <= star;f++){
					levelButtonArray[i].transform.GetChild(f).GetComponent<Image>().enabled = true;
				}
				
				if(star == 3){
					levelButtonArray[i].transform.GetChild(4).gameObject.SetActive(true);
				}
			}
		}
		
		levelSelectBack.interactable = true;
		// Focus starts on the furthest unlocked level. With 40 buttons and count 45, index becomes
		// 39.
		index = Mathf.Min(int.Parse (count), levelButtonArray.Length - 1);
		levelButtonArray[index].GetComponent<Button>().Select();
		isReturnModel = true;
	}
	public void OnPlaneButtonClick(){//飞机界面
		for(int i = 0;i <= bgButtonArray.Length - 1;i++){
			bgButtonArray[i].GetComponent<Button>().interactable = false;
		}
		
		iTween.MoveTo(bg,leftPos.transform.position,0.2f);
		iTween.MoveTo(planeBg,centerPos.transform.position,0.2f);
		// Opens the first three plane-screen buttons. Focus goes to button 0 when plane 2 is on
		// show but unowned, to button 1 for plane 3 in the same state, and to button 2 otherwise.
		planeButtonArray[1].GetComponent<Button>().interactable = true;
		isReturnXMB = true;
		
		planeButtonArray[0].GetComponent<Button>().interactable = true;
		planeButtonArray[2].GetComponent<Button>().interactable = true;
		if(plane2ID == "0" && currentPlane.name == "100201"){
			index = 0;
			planeButtonArray[index].GetComponent<Button>().Select();
		}else if(plane3ID == "0" && currentPlane.name == "100301"){
			index = 1;
			planeButtonArray[index].GetComponent<Button>().Select();
		}else{
			index = 2;
			planeButtonArray[index].GetComponent<Button>().Select();
		}
		num = 0;
	}

	public void OnCombatButtonClick(){//用金币购买当前飞机
		// Acts only on an unowned plane. Id 100301 cannot be bought with gold and opens the
		// intensify prompt. Other planes are bought when the saved gold covers the shown price:
		// gold "2000" with price "1500" leaves "500". Ownership is saved only when the name is
		// 100201. With too little gold, the gold purchase prompt opens.
		if(!isBuy){
			if(int.Parse(currentPlane.name) == 100301){
				PlayerInformation._instance.IntensifyShoppingButton();
				AudioManager._instance.Mai("nuo");
			}else if(int.Parse(goldFlie) >= int.Parse(goldIconText.text)){
				int gold = int.Parse(goldFlie) - int.Parse(goldIconText.text);
				PlayerPrefs.SetString("gold",gold.ToString());
				PlayerPrefs.Save();
				if(currentPlane.name == "100201"){
					PlayerPrefs.SetString("plane2","100201");
					PlayerPrefs.Save();
				}
				index = 2;
				planeButtonArray[index].GetComponent<Button>().Select();
			}else{
				PlayerInformation._instance.BuyGoldPromptBg();
				AudioManager._instance.Mai("rou");
			}
		}
	}

	public void OnShoppingButtonClick(){//商店界面
		// Locks the bottom row, brings the shop to the centre and focuses item 0. isReturnInitial
		// lets ReturnInterface and Update treat the shop as entered.
		for(int i = 0;i < bgButtonArray.Length;i++){
			bgButtonArray[i].GetComponent<Button>().interactable = false;
		}
		iTween.MoveTo(bg,leftPos.transform.position,0.2f);
		iTween.MoveTo(shoppBg,centerPos.transform.position,0.2f);
		for(int i = 0;i < shopButtonArray.Length;i++){
			shopButtonArray[i].GetComponent<Button>().enabled = true;
		}
		isReturnInitial = true;
		shopButtonArray[0].GetComponent<Button>().Select();
		index = 0;
	}
	
	public void OnUpButtonClick(){

		
		// Up is ignored while any listed panel, the intensify or upgrade prompt, a gift popup or
		// the exit prompt is visible.
		if(isUpAndDown && PlayerInformation._instance.intensifyPrompt.transform.localScale == new Vector3(0,0,0) && PlayerInformation._instance.upgradeLevelBg.transform.localScale == new Vector3(0,0,0) && giftBuyBg.transform.localScale == new Vector3(0f,0f,0f) && giftBagBg.transform.localScale == new Vector3(0f,0f,0f) && exitPrompt.transform.localScale == new Vector3(0f,0f,0f)){
			// With the bomb box open, focus moves to its third button, and the screen branches
			// below still run.
			if(bomb.localScale == new Vector3(1f,1f,1f)){
				shopBombButtonArray[2].GetComponent<Button>().Select();
			}
			// On the plane screen, up shows the previous plane.
			if(planeBg.transform.position == centerPos.transform.position && secondaryConfirmationBg.transform.localScale == new Vector3(0,0,0)){
				PlayerInformation._instance.OnPlaneLeftButton();
				isCombat = false;
				
			}else if(bg.transform.position == centerPos.transform.position && giftBagBg.transform.localScale == new Vector3(0f,0f,0f) && secondaryConfirmationBg.transform.localScale == new Vector3(0,0,0)){
				// On the bottom row, up steps index forward and wraps from the last button to 0.
				// With three buttons: 0→1, 1→2, 2→0.
				if(index == 0){
					index += 1; 
					bgButtonArray[index].GetComponent<Button>().Select();
				}else if(index > 0 && index < bgButtonArray.Length - 1){
					index += 1;
					bgButtonArray[index].GetComponent<Button>().Select();
				}else if(index == bgButtonArray.Length - 1){
					index = 0;
					bgButtonArray[index].GetComponent<Button>().Select();
				}
			}else if(levelSelectBg.transform.position == centerPos.transform.position){				
				switch(nameInfo) {
				/**********************第一层按键从上往下顺序进行修改*************************/
				case "1005":
				case "1006":
				case "1007":
				case "1008":
				case "2005":
				case "2006":
				case "2007":
				case "2008":
				case "3005":
				case "3006":
				case "3007":
				case "3008":
				case "4005":
				case "4006":
				case "4007":
				case "4008":
				case "5005":
				case "5006":
				case "5007":
				case "5008":
				case "6005":
				case "6006":
				case "6007":
				case "6008":
				case "7005":
				case "7006":
				case "7007":
				case "7008":
				case "8005":
				case "8006":
				case "8007":
				case "8008":
				case "9005":
				case "9006":
				case "9007":
				case "9008":
				case "10005":
				case "10006":
				case "10007":
				case "10008":
					index = index - 4;
					levelButtonArray[index].GetComponent<Button>().Select();
					break;
				case "BackButton":
					levelButtonArray[index].GetComponent<Button>().Select();
					break;
				}
			}else if(shoppBg.transform.position == centerPos.transform.position && bomb.localScale == new Vector3(0f,0f,0f) && Prompt.localScale == new Vector3(0f,0f,0f)){
				shopButtonArray[index].GetComponent<Button>().Select();
			}
			AudioManager._instance.XuanKuang ();
		}
	}
	public void OnDownButtonClick(){
		// Uses the same panel gate as up.
		if(isUpAndDown && PlayerInformation._instance.intensifyPrompt.transform.localScale == new Vector3(0,0,0) && PlayerInformation._instance.upgradeLevelBg.transform.localScale == new Vector3(0,0,0) && giftBuyBg.transform.localScale == new Vector3(0f,0f,0f) && giftBagBg.transform.localScale == new Vector3(0f,0f,0f) && exitPrompt.transform.localScale == new Vector3(0f,0f,0f)){
			if(bomb.localScale == new Vector3(1f,1f,1f)){
				shopBombButtonArray[3].GetComponent<Button>().Select();
				
			}else if(planeBg.transform.position == centerPos.transform.position && secondaryConfirmationBg.transform.localScale == new Vector3(0,0,0)){
				PlayerInformation._instance.OnPlaneRightButton();
				isCombat = false;
				
			}else if(bg.transform.position == centerPos.transform.position && giftBagBg.transform.localScale == new Vector3(0f,0f,0f)){
				// On the bottom row, down steps index backward and wraps from 0 to the last
				// button. With three buttons: 0→2, 2→1, 1→0.
				if(index == 0){
					index = bgButtonArray.Length - 1;
					bgButtonArray[index].GetComponent<Button>().Select();
				}else if(index == bgButtonArray.Length - 1){
					index -= 1;
					bgButtonArray[index].GetComponent<Button>().Select();
				}else if(index < bgButtonArray.Length - 1 && index > 0){
					index -= 1;
					bgButtonArray[index].GetComponent<Button>().Select();
				}
			}else if(levelSelectBg.transform.position == centerPos.transform.position){	
				Debug.Log (12313);
				switch(nameInfo) {
				/***************第一层按键从上往下顺序进行修改*************************/
				case "1001":
				case "1002":
				case "1003":
				case "1004":
				case "2001":
				case "2002":
				case "2003":
				case "2004":
				case "3001":
				case "3002":
				case "3003":
				case "3004":		
				case "4001":
				case "4002":
				case "4003":
				case "4004":
				case "5001":
				case "5002":
				case "5003":
				case "5004":
				case "6001":
				case "6002":
				case "6003":
				case "6004":
				case "7001":
				case "7002":
				case "7003":
				case "7004":
				case "8001":
				case "8002":
				case "8003":
				case "8004":
				case "9001":
				case "9002":
				case "9003":
				case "9004":
				case "10001":
				case "10002":
				case "10003":
				case "10004":
					// Slots 1 to 4 move down a row when the level below is unlocked, otherwise
					// focus goes to the back button. index + 4 must be a valid array index.
					if(levelButtonArray[index + 4].GetComponent<Button>().interactable){						
						index = index + 4;
						levelButtonArray[index].GetComponent<Button>().Select();
					}else{
						levelSelectBack.Select();
					}
					break;					
				case "1005":
				case "1006":
				case "1007":
				case "1008":
				case "2005":
				case "2006":
				case "2007":
				case "2008":
				case "3005":
				case "3006":
				case "3007":
				case "3008":
				case "4005":
				case "4006":
				case "4007":
				case "4008":
				case "5005":
				case "5006":
				case "5007":
				case "5008":
				case "6005":
				case "6006":
				case "6007":
				case "6008":
				case "7005":
				case "7006":
				case "7007":
				case "7008":
				case "8005":
				case "8006":
				case "8007":
				case "8008":
				case "9005":
				case "9006":
				case "9007":
				case "9008":
				case "10005":
				case "10006":
				case "10007":
				case "10008":
					// The bottom row of a page always leads down to the back button.
					levelSelectBack.Select();
					break;
				}
			}else if(shoppBg.transform.position == centerPos.transform.position && bomb.localScale == new Vector3(0f,0f,0f) && Prompt.localScale == new Vector3(0f,0f,0f)){
				Debug.Log (15614);
				shoppingBackButton.Select ();
			}
			AudioManager._instance.XuanKuang ();
		}
	}

	public void OnExitPrompptConcelButton(){//取消退出
		iTween.ScaleTo(exitPrompt,new Vector3(0f,0f,0f),0.5f);
		bgCancelButton.interactable = false;
		bgConfirmButton.interactable = false;
		for(int i = 0;i <= bgButtonArray.Length - 1;i++){
			bgButtonArray[i].GetComponent<Button>().interactable = true;
		}
		bgButtonArray[index].GetComponent<Button>().Select();
	}

	public void OnLeftButtonCilck(){
		if(isDown){
			// Left first goes to the left-hand button of the open popup, checked in this order.
			// Only when no popup is open does it move within the centred screen.
			if(giftBagBg.transform.localScale != new Vector3(0,0,0)){
				giftBagGetArray[0].Select();
			}else if(secondaryConfirmationBg.transform.localScale != new Vector3(0,0,0)){
				secondaryConfirmationButtonArray[0].Select();
			}else if(PlayerInformation._instance.BuyGoldPrompt.transform.localScale != new Vector3(0,0,0)){
				PlayerInformation._instance.buyGoldPromptArray[0].Select();
			}else if(giftBuyBg.transform.localScale != new Vector3(0,0,0)){
				giftBagArray[0].Select();
			}else if(levelSelectBuyBomb.transform.localScale != new Vector3(0f,0f,0f)){
				getButton[0].Select();
			}else if(exitPrompt.transform.localScale != new Vector3(0f,0f,0f)){
				bgConfirmButton.Select();
			}else if(PlayerInformation._instance.upgradeLevelBg.transform.localScale == new Vector3(1f,1f,1f)){
				PlayerInformation._instance.upgradeLevelButtonArray[0].Select ();
			}else if(confirmBuyBombBg.transform.localScale != new Vector3(0f,0f,0f)){
				buyBombArray[0].Select();
			}else if(confirmBuyBg.transform.localScale != new Vector3(0f,0f,0f)){
				payButtonArray[0].Select();
			}else if(buyPlaneBg.transform.localScale == new Vector3(1f,1f,1f)){
				if(buyPlaneArray[1].transform.parent.localScale == new Vector3(1f,1f,1f)){
					if(nameInfo == "Plane2Button"){
						buyPlaneArray[0].Select();
					}else if(nameInfo == "Plane3Button"){
						buyPlaneArray[1].Select();
					}
				}else if(buyPlaneArray[1].transform.parent.localScale == new Vector3(0f,0f,0f)){
					buyPlaneArray[0].Select();
					
				}
			}else if(PlayerInformation._instance.intensifyPrompt.transform.localScale == new Vector3(1f,1f,1f)){
				PlayerInformation._instance.intensifyButtonArray[0].Select();
			}else if(bomb.localScale == new Vector3(1f,1f,1f) && shopButtonArray[0].GetComponent<RectTransform>().localScale == new Vector3(0f,0f,0f)){
				shopBombButtonArray[0].GetComponent<Button>().Select();
			}else if(Prompt.localScale == new Vector3(1f,1f,1f) && shopButtonArray[0].GetComponent<RectTransform>().localScale == new Vector3(0f,0f,0f)){
				shoppingButton.Select();
			}else if(promptBuy.transform.localScale == new Vector3(1f,1f,1f)){
				fightPlaneArray[0].Select();
			}else if(bg.transform.position == centerPos.transform.position && secondaryConfirmationBg.transform.localScale == new Vector3(0,0,0)){
				// With the bottom row centred, left changes the shown plane, except on the first
				// plane, which has none to its left.
				if(int.Parse (currentPlane.name) >= 100101 && int.Parse (currentPlane.name) <= 100110){
				}else{
					isCreat = true;

					PlayerInformation._instance.OnPlaneLeftButton();
					isCombat = false;
				}
				
			}else if(planeBg.GetComponent<RectTransform>().position == centerPos.GetComponent<RectTransform>().position && PlayerInformation._instance.intensifyPrompt.transform.localScale == new Vector3(0,0,0) && PlayerInformation._instance.BuyGoldPrompt.transform.localScale == new Vector3(0,0,0)){
				// Plane screen focus cycles: with plane 2 on show but unowned, left goes 0→3→2→0;
				// for plane 3 in the same state it goes 1→3→2→1; otherwise it only toggles between
				// 2 and 3.
				if(plane2ID == "0" && currentPlane.name == "100201"){
					if(index == 0){
						index = 3;
						planeButtonArray[index].GetComponent<Button>().Select();
					}else if(index == 3){
						index = 2;
						planeButtonArray[index].GetComponent<Button>().Select();
					}else if(index == 2){
						index = 0;
						planeButtonArray[index].GetComponent<Button>().Select();
					}
				}else if(plane3ID == "0" && currentPlane.name == "100301"){
					if(index == 1){
						index = 3;
						planeButtonArray[index].GetComponent<Button>().Select();
					}else if(index == 3){
						index = 2;
						planeButtonArray[index].GetComponent<Button>().Select();
					}else if(index == 2){
						index = 1;
						planeButtonArray[index].GetComponent<Button>().Select();
					}
				}else if(index == 3){
					index = 2;
					planeButtonArray[index].GetComponent<Button>().Select();
				}else if(index == 2){
					index = 3;
					planeButtonArray[index].GetComponent<Button>().Select();
				}
				
			}else if(shoppBg.GetComponent<RectTransform>().position == centerPos.GetComponent<RectTransform>().position){
				// In the shop, left steps index backward and wraps from 0 to the last item.
				if(index == 0){
					index = shopButtonArray.Length - 1;
					shopButtonArray[index].GetComponent<Button>().Select();
				}else if(index == shopButtonArray.Length - 1){
					index -= 1;
					shopButtonArray[index].GetComponent<Button>().Select();
				}else if(index < shopButtonArray.Length - 1 && index > 0){
					index -= 1;
					shopButtonArray[index].GetComponent<Button>().Select();
				}
			}else if(levelSelectBg.GetComponent<RectTransform>().position == centerPos.GetComponent<RectTransform>().position && promptBuy.transform.localScale == new Vector3(0f,0f,0f) && levelSelectBuyBomb.transform.localScale == new Vector3(0f,0f,0f)){
				// num caps focus at the last unlocked level so left/right wrap only among unlocked
				// levels; count is clamped to the last button.
				int num;
				if(int.Parse (count) < levelButtonArray.Length){
					num = int.Parse (count);
				}else{
					num = levelButtonArray.Length - 1;
				}
				// Left wraps among the unlocked levels. With count 3: 0→3, 3→2, 2→1, 1→0. With
				// count 0, focus stays on the first level.
				if(num == 0){
					levelButtonArray[num].GetComponent<Button>().Select();
				}else if(index == 0){
					index = num;
					levelButtonArray[index].GetComponent<Button>().Select();
				}else if(index == num){
					index -= 1;
					levelButtonArray[index].GetComponent<Button>().Select();
				}else if(index < num && index > 0){
					index -= 1;
					levelButtonArray[index].GetComponent<Button>().Select();
				}
				
			}

			AudioManager._instance.XuanKuang();
		}
		
	}
	public void OnRightButtonClick(){
		if(isDown){
			// Right mirrors left, moving to the right-hand button of the open popup in the same
			// order of checks.
			if(giftBagBg.transform.localScale != new Vector3(0,0,0)){
				giftBagGetArray[1].Select();
			}else if(secondaryConfirmationBg.transform.localScale != new Vector3(0,0,0)){
				secondaryConfirmationButtonArray[1].Select();
			}else if(PlayerInformation._instance.BuyGoldPrompt.transform.localScale != new Vector3(0,0,0)){
				PlayerInformation._instance.buyGoldPromptArray[1].Select();
			}else if(giftBuyBg.transform.localScale != new Vector3(0,0,0)){
				giftBagArray[1].Select();
			}else if(exitPrompt.transform.localScale != new Vector3(0f,0f,0f)){
				bgCancelButton.Select();
			}else if(levelSelectBuyBomb.transform.localScale != new Vector3(0f,0f,0f)){
				getButton[1].Select();
			}else if(PlayerInformation._instance.upgradeLevelBg.transform.localScale == new Vector3(1f,1f,1f)){
				PlayerInformation._instance.upgradeLevelButtonArray[1].Select ();
			}else if(confirmBuyBombBg.transform.localScale != new Vector3(0f,0f,0f)){
				buyBombArray[1].Select();
			}else if(confirmBuyBg.transform.localScale != new Vector3(0f,0f,0f)){
				payButtonArray[1].Select();
			}else if(buyPlaneBg.transform.localScale == new Vector3(1f,1f,1f)){
				if(buyPlaneArray[1].transform.parent.localScale == new Vector3(1f,1f,1f)){
					// In the plane offer, right moves from plane 2 to plane 3 when plane 3 shows,
					// and from the play button to plane 2. When plane 2 is hidden, it goes
					// straight to plane 3.
					if(nameInfo == "Plane2Button" && buyPlaneArray[2].transform.parent.localScale == new Vector3(1f,1f,1f)){
						buyPlaneArray[2].Select();
					}else if(nameInfo == "PlayGameButton"){
						buyPlaneArray[1].Select();
					}
				}else if(buyPlaneArray[1].transform.parent.localScale == new Vector3(0f,0f,0f)){
					
					
					buyPlaneArray[2].Select();
				}
			}else if(PlayerInformation._instance.intensifyPrompt.transform.localScale == new Vector3(1f,1f,1f)){
				PlayerInformation._instance.intensifyButtonArray[1].Select();
			}else if(bomb.localScale == new Vector3(1f,1f,1f) && shopButtonArray[0].GetComponent<RectTransform>().localScale == new Vector3(0f,0f,0f)){
				shopBombButtonArray[1].GetComponent<Button>().Select();
			}else if(Prompt.localScale == new Vector3(1f,1f,1f) && shopButtonArray[0].GetComponent<RectTransform>().localScale == new Vector3(0f,0f,0f)){
				cancelButton.Select();
			}else if(promptBuy.transform.localScale == new Vector3(1f,1f,1f)){
				fightPlaneArray[1].Select();
			}else if(bg.transform.position == centerPos.transform.position && secondaryConfirmationBg.transform.localScale == new Vector3(0,0,0)){
				// With the bottom row centred, right changes the shown plane, except on the third
				// plane, which is last.
				if(int.Parse (currentPlane.name) >= 100301 && int.Parse (currentPlane.name) <= 100310){
				}else{
					isCreat = true;
					PlayerInformation._instance.OnPlaneRightButton();
					isCombat = false;
				}
				
			}else if(planeBg.transform.position == centerPos.transform.position && PlayerInformation._instance.intensifyPrompt.transform.localScale == new Vector3(0,0,0) && secondaryConfirmationBg.transform.localScale == new Vector3(0,0,0) && PlayerInformation._instance.BuyGoldPrompt.transform.localScale == new Vector3(0,0,0)){
				// Right runs the plane focus cycles of left in reverse: 0→2→3→0 or 1→2→3→1,
				// otherwise toggling between 2 and 3.
				if(plane2ID == "0" && currentPlane.name == "100201"){
					if(index == 0){
						index = 2;
						planeButtonArray[index].GetComponent<Button>().Select();
					}else if(index == 2){
						index = 3;
						planeButtonArray[index].GetComponent<Button>().Select();
					}else if(index == 3){
						index = 0;
						planeButtonArray[index].GetComponent<Button>().Select();
					}
				}else if(plane3ID == "0" && currentPlane.name == "100301"){
					if(index == 1){
						index = 2;
						planeButtonArray[index].GetComponent<Button>().Select();
					}else if(index == 2){
						index = 3;
						planeButtonArray[index].GetComponent<Button>().Select();
					}else if(index == 3){
						index = 1;
						planeButtonArray[index].GetComponent<Button>().Select();
					}
				}else if(index == 3){
					index = 2;
					planeButtonArray[index].GetComponent<Button>().Select();
				}else if(index == 2){
					index = 3;
					planeButtonArray[index].GetComponent<Button>().Select();
				}
				
				
			}else if(shoppBg.GetComponent<RectTransform>().position == centerPos.GetComponent<RectTransform>().position && secondaryConfirmationBg.transform.localScale == new Vector3(0,0,0)){
				// In the shop, right steps index forward and wraps from the last item to 0.
				if(index == 0){
					index += 1;
					shopButtonArray[index].GetComponent<Button>().Select();
				}else if(index > 0  && index < shopButtonArray.Length - 1){
					index += 1;
					shopButtonArray[index].GetComponent<Button>().Select();
				}else if(index == shopButtonArray.Length - 1){
					index = 0;
					shopButtonArray[index].GetComponent<Button>().Select();
				}
			}else if(levelSelectBg.GetComponent<RectTransform>().position == centerPos.GetComponent<RectTransform>().position && promptBuy.transform.localScale == new Vector3(0f,0f,0f) && levelSelectBuyBomb.transform.localScale == new Vector3(0f,0f,0f) && secondaryConfirmationBg.transform.localScale == new Vector3(0,0,0)){
				int num;
				if(int.Parse (count) < levelButtonArray.Length){
					num = int.Parse (count);
				}else{
					num = levelButtonArray.Length - 1;
				}
				// Right wraps among the unlocked levels. With count 3: 0→1, 1→2, 2→3, 3→0.
				if(num == 0){
					levelButtonArray[num].GetComponent<Button>().Select();
				}else if(index == 0){
					index += 1;
					levelButtonArray[index].GetComponent<Button>().Select();
				}else if(index > 0 && index < num){
					index += 1;
					levelButtonArray[index].GetComponent<Button>().Select();
				}else if(index == num){
					index = 0;
					levelButtonArray[index].GetComponent<Button>().Select();
				}
			}
			AudioManager._instance.XuanKuang ();
		}
	}
	public void OnBackButtonClick(){
		ReturnInterface();
	}
	
	public void OnEscButton(){
		// Quits the application; this has no effect in the editor.
		Application.Quit ();
	}

	public void OnArticle1Button(){
		// Each gold pack sets the gold and price shown in Update, then starts payment at once
		// through OnShoppingButton.
		goldCount = 5000;
		moneyCount = 500;
		OnShoppingButton();
	}
	public void OnArticle2Button(){
		goldCount = 16000;
		moneyCount = 1500;
		OnShoppingButton();
	}
	public void OnArticle3Button(){
		goldCount = 32000;
		moneyCount = 3000;
		OnShoppingButton();
	}
	public void OnArticle4Button(){
		// Item 4 goes straight to the bomb payment.
		OnBombShoppingButton();
	}

	public void OnShoppingButton(){//按金币数量购买
		// goldCount picks the item code: 5000 gives 1, 16000 gives 2 and 32000 gives 3. Any other
		// value, such as 0 after OnCancelButton, starts no payment.
		switch(goldCount){
		case 5000:
			IGamePay._user.userBuy ("1");
			break;
		case 16000:
			IGamePay._user.userBuy ("2");
			break;
		case 32000:
			IGamePay._user.userBuy ("3");
			break;
		}
	}

	public void OnCancelButton(){
		// Clears the pending pack, restores every shop item, closes the prompt and returns focus
		// to index.
		goldCount = 0;
		for(int i = 0;i < shopButtonArray.Length;i++){
			shopButtonArray[i].GetComponent<Button>().interactable = true;
			shopButtonArray[i].GetComponent<RectTransform>().localScale = new Vector3(1f,1f,1f);
		}
		Prompt.localScale = new Vector3(0f,0f,0f);
		cancelButton.interactable = false;
		shoppingButton.interactable = false;
		goldCount = 0;
		moneyCount = 0;
		shopButtonArray[index].GetComponent<Button>().Select();
	}

	public void OnBombShoppingButton(){
		IGamePay._user.userBuy ("4");
	}

	public void OnBombCancelButton(){
		// Closes the bomb box and locks its buttons until it is opened again.
		for(int i = 0;i < shopButtonArray.Length;i++){
			shopButtonArray[i].GetComponent<Button>().interactable = true;
			shopButtonArray[i].GetComponent<RectTransform>().localScale = new Vector3(1f,1f,1f);
		}
		for(int i = 0;i < shopBombButtonArray.Length;i++){
			shopBombButtonArray[i].GetComponent<Button>().interactable = false;
		}
		bomb.localScale = new Vector3(0f,0f,0f);
		shopButtonArray[index].GetComponent<Button>().Select();
	}

	/// <summary>
	/// 关卡界面确认后执行才进入
	/// </summary>
	public void OnLevel1ButtonClick(){//判断直接进入关卡还是判断进入购买界面
		
		// For an owned plane with a nonzero fight plane, the level and a cleared "name" are saved.
		// If both extra planes are owned, the plane offer is skipped. The bomb offer comes next,
		// or the level loads once bombs are no longer offered and all planes are owned; a false
		// isBuyBomb loads the level at once. For an unowned plane, the level is saved and the
		// fight prompt opens.
		if(isBuy){
			if(int.Parse (fightPlane) != 0){
				
				PlayerPrefs.SetString("level",nameInfo);
				PlayerPrefs.SetString("name",string.Empty);
				PlayerPrefs.Save();
				
				if(plane2ID != "0" && plane3ID != "0"){
					isPopup = false;
				}
				if(isPopup){
					FightPlanePopup();
				}
				if(isBomb == true && isPopup == false){
					BuyBombBg();
				}else if(isBomb == false && isPopup == false){
					if(int.Parse (plane1ID) != 0 && int.Parse (plane2ID) != 0 && int.Parse (plane3ID) != 0){
						OnConFirmCancelPlaneButton ();
					}
				}
				if(isBuyBomb == false){
					OnConFirmCancelPlaneButton ();
				}
			}
			
		}else{
			
			PlayerPrefs.SetString("level",nameInfo);
			PlayerPrefs.Save();
			PlaneFightPrompt();
			
			
		}
		
		
		
	}
}
