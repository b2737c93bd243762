/*
 * Eases a ScrollRect's horizontal position toward one of ten stops, spaced in ninths from 0 to 1,
 * chosen by the public MoveToPage methods. Update closes a fraction of the remaining gap each
 * frame. The first five methods also set the chapter label.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 关卡背景的滑动
/// </summary>
public class LevelBgSelect : MonoBehaviour 
{
    //特效移动速度
    public float Speed = 4;
    //滑动组件
    private ScrollRect scrollRect = null;
    //显示选择背景背景
    public Text levelName;

    //滑动的距离定义为10份
    private float[] pageArray = new float[] { 0, 0.1111f, 0.2222f, 0.3333f, 0.4444f, 0.5555f, 0.6666f, 0.7777f, 0.8888f, 1f };
    //每一页的目标值
    private float targetHorizontalPsition = 0;
    private bool isDaging = false;
    public static LevelBgSelect _instance;

    // Use this for initialization
    void Start()
    {
        scrollRect = GetComponent<ScrollRect>();
        // Assigned in Start, so it is null until then.
        _instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        if (!isDaging)
        {
            // Lerp uses t = Time.deltaTime * Speed. At Speed 4 with 0.02 second frames, t is 0.08,
            // so each frame covers 8% of the remaining distance to the stop.
            scrollRect.horizontalNormalizedPosition = Mathf.Lerp(scrollRect.horizontalNormalizedPosition, targetHorizontalPsition, Time.deltaTime * Speed);
        }
    }

    public void MoveToPage1()
    {
        targetHorizontalPsition = pageArray[0];
        levelName.text = "第一章";
    }
    public void MoveToPage2()
    {
        targetHorizontalPsition = pageArray[1];
        levelName.text = "第二章";
    }
    public void MoveToPage3()
    {
        targetHorizontalPsition = pageArray[2];
        levelName.text = "第三章";
    }
    public void MoveToPage4()
    {
        targetHorizontalPsition = pageArray[3];
        levelName.text = "第四章";
    }
    public void MoveToPage5()
    {
        targetHorizontalPsition = pageArray[4];
        levelName.text = "第五章";
    }
    public void MoveToPage6()
    {
        // Pages 6 to 10 move the view but leave levelName's text as it was.
        targetHorizontalPsition = pageArray[5];
    }
    public void MoveToPage7()
    {
        targetHorizontalPsition = pageArray[6];
    }
    public void MoveToPage8()
    {
        targetHorizontalPsition = pageArray[7];
    }
    public void MoveToPage9()
    {
        targetHorizontalPsition = pageArray[8];
    }
    public void MoveToPage10()
    {
        targetHorizontalPsition = pageArray[9];
    }

    
}
