using UnityEngine;
/// <summary>
/// 玩家发光效果
/// </summary>
public class PlayerEffect : MonoBehaviour 
{
    /// <summary>
    /// 玩家图片
    /// </summary>
    private UnityEngine.UI.RawImage playerImage;
    /// <summary>
    /// 纹理数组
    /// </summary>
    public Texture[] spriteArray;
    /// <summary>
    /// 播放间隔
    /// </summary>
    private float count;
    /// <summary>
    /// 时间间隔
    /// </summary>
    public float intervalTime;
    /// <summary>
    /// 索引
    /// </summary>
    private int index;

    void Start () 
    {
        //得到玩家图片
	    playerImage = GetComponent<UnityEngine.UI.RawImage>();
	}
	
	void Update () 
    {
        //播放背光
        count += Time.deltaTime;
        // Textures change once every intervalTime seconds; an empty spriteArray throws at the
        // first change.
        if (count >= intervalTime)
        {
            playerImage.texture = spriteArray[index];
            count = 0;
            index++;
            // The index wraps after the last texture, so the textures play in order and loop.
            if (index > spriteArray.Length - 1)
            {
                index = 0;
            }
        }
	}

    
}
