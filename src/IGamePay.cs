/*
 * Sends purchase requests to the Android activity and grants the bought goods once a payment
 * result comes back. Awake makes the first instance the static _user. Start keeps the object alive
 * across scene loads and, on Android only, fetches UnityPlayer's currentActivity. userBuy stores
 * the product id in goodID and passes a price and description to the activity's onPay method
 * through pay. PayOk ignores its argument and runs changeInfo on the stored goodID, so the reward
 * always matches the most recent userBuy call.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System;
using System.Text;


public class IGamePay : MonoBehaviour
{

    private AndroidJavaObject activity;
    public string itemCoode;
    private Action payBack;
    public bool isBuy;
    public static IGamePay _user; //实例化static（静态项）

    public bool isSuccess;
    public int goldNum;
    public int bombGold;

    string goodID;

    private int bombNum;
    private int glodNum;

    static Dictionary<string, int> t;
    static Dictionary<string, int> u;

    void Start()
    {
        // Keeps this object, and with it _user and goodID, alive when scenes change.
        GameObject.DontDestroyOnLoad(gameObject);
        if (Application.platform == RuntimePlatform.Android) //判断安卓系统
        { 
            //根据游戏主包名获得主线程(Activity),判断是否为空
            AndroidJavaClass ajc1 = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            // Only Android sets activity; on other platforms it keeps its default null.
            activity = ajc1.GetStatic<AndroidJavaObject>("currentActivity");
        }
    }

    //获取用户信息
    public void getUserInfo()
    {
        //向Java执行传参
        activity.Call("UserInfo");

    }
    /// <summary>
    /// The first instance to wake becomes _user; later instances leave it unchanged.
    /// </summary>
    void Awake()
    {
        if (_user == null)
        {
            _user = this;
        }
    }

    public void userBuy(string id)
    {

        // Stored for PayOk, which reads goodID rather than its own argument to decide what to
        // grant.
        goodID = id;
        // Ids "1" to "17" each map to one price and description; any other id sends nothing but
        // still overwrites goodID.
        switch (id)
        {
            case "1":
                pay(5, "金币5000");
                break;
            case "2":
                pay(15, "金币16000");
                break;
            case "3":
                pay(30, "金币32000");
                break;
            case "4":
                pay(6, "超能力量3吨");
                break;
            case "5":
                pay(9.9, "礼包(内含5吨超能力量和20000金币)");
                break;
            case "6":
                pay(30, "人物诺诺购买");
                break;
            case "7":
                pay(15, "人物柔柔购买");
                break;
            case "8":
                pay(10, "战斗死亡复活");
                break;
            case "9":
                pay(3, "人物诺诺升级到2级");
                break;
            case "10":
                pay(5, "人物诺诺升级到3级");
                break;
            case "11":
                pay(7, "人物诺诺升级到4级");
                break;
            case "12":
                pay(9, "人物诺诺升级到5级");
                break;
            case "13":
                pay(11, "人物诺诺升级到6级");
                break;
            case "14":
                pay(13, "人物诺诺升级到7级");
                break;
            case "15":
                pay(15, "人物诺诺升级到8级");
                break;
            case "16":
                pay(17, "人物诺诺升级到9级");
                break;
            case "17":
                pay(19, "人物诺诺升级到10级");
                break;
        }
    }
    //购物
    void pay(double price, string name)
    {
        // Passes the price as a double and the description string to the activity's onPay method.
        activity.Call("onPay", price, name);
    }

    //调用支付
    public void PayOk(string str)
    { 
        // str is not read; the goodID from the last userBuy chooses the reward.
        changeInfo(goodID);
    
    }
    
    public void changeInfo(string num)
    {
        // Gold and bomb counts are kept in PlayerPrefs as decimal strings, so each grant parses,
        // adds and writes back. For example, gold "1200" with pack "1" becomes "6200". The UI is
        // then refreshed and PlayerPrefs saved.
        switch (num)
        { 
            case "1":
                PlayerPrefs.SetString("gold", (int.Parse(PlayerPrefs.GetString("gold")) + 5000).ToString());
                ButtonSelect._instance.BuyGoldInfo();
                PlayerPrefs.Save();
                break;
            case "2":
                PlayerPrefs.SetString("gold", (int.Parse(PlayerPrefs.GetString("gold")) + 16000).ToString());
                ButtonSelect._instance.BuyGoldInfo();
                PlayerPrefs.Save();
                break;
            case "3":
                PlayerPrefs.SetString("gold", (int.Parse(PlayerPrefs.GetString("gold")) + 32000).ToString());
                ButtonSelect._instance.BuyGoldInfo();
                PlayerInformation._instance.ShoppingGold();
                PlayerPrefs.Save();
                break;
            case "4":
                PlayerPrefs.SetString("bomb", (int.Parse(PlayerPrefs.GetString("bomb")) + 3).ToString());
                // The same bomb grant refreshes a different object depending on
                // ButtonSelect.isFight: the shop UI outside a fight, GameContorller during one.
                if (!ButtonSelect.isFight)
                {
                    ButtonSelect._instance.BuyBombInfo();
                }
                else
                {
                    GameContorller._instance.BuyBomb();
                }
                PlayerPrefs.Save();
                break;
            case "5":
                // This pack adds 20000 gold and 5 bomb under a single save.
                PlayerPrefs.SetString("gold", (int.Parse(PlayerPrefs.GetString("gold")) + 20000).ToString());
                PlayerPrefs.SetString("bomb", (int.Parse(PlayerPrefs.GetString("bomb")) + 5).ToString());
                    ButtonSelect._instance.BuyBombInfo();
                    PlayerPrefs.Save();
                break;
            case "6":
            // Ids 6 and 7 share one handler, and ids 9 through 17 all call PlaneUpgrade; none of
            // these change PlayerPrefs here.
            case "7":
                ButtonSelect._instance.BuyPlane();
                break;
            case "8":
                GameContorller._instance.BuyHp();
                break;
            case "9":
            case "10":
            case "11":
            case "12":
            case "13":
            case "14":
            case "15":
            case "16":
            case "17":
                PlayerInformation._instance.PlaneUpgrade();
                break;
        }
    }
    void Update()
    {

    }

}
