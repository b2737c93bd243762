/*
 * Moves a horizontal ScrollRect between two pages and swaps two indicator images to show which
 * page is targeted. MoveToPage1 and MoveToPage2 set the target to 0 or 1, and each Update eases
 * horizontalNormalizedPosition toward it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShoppingBgSlide : MonoBehaviour {

	ScrollRect scrollRect;

	public static ShoppingBgSlide _instance;

	public Image pos1;
	public Image pos2;

	public Sprite[] spriteArray;

	float targetHorizontalPsition;

	private float[] pageArray = new float[] { 0f, 1f };

	public float Speed = 4f;

	bool isDaging;

	void Start ()
	{

		scrollRect = GetComponent<ScrollRect>();
		_instance = this;
	}

	// Update is called once per frame
	void Update () {

		// On page 1 (target 0), pos1 shows spriteArray[1]; on page 2, the two sprites swap.
		if (targetHorizontalPsition == 0)
		{
			pos1.sprite = spriteArray[1];
			pos2.sprite = spriteArray[0];
		}
		else if(targetHorizontalPsition == 1)
		{
			pos1.sprite = spriteArray[0];
			pos2.sprite = spriteArray[1];
		}

		// Lerp covers Time.deltaTime * Speed of the remaining gap each frame. At 0.02 seconds and
		// Speed 4, that is 8%, so the view approaches the page without ever landing on it exactly.
		if (!isDaging)
			scrollRect.horizontalNormalizedPosition = Mathf.Lerp(scrollRect.horizontalNormalizedPosition, targetHorizontalPsition, Time.deltaTime * Speed);
	}

	public void MoveToPage1()
	{
		targetHorizontalPsition = pageArray[0];
	}

	public void MoveToPage2()
	{
		targetHorizontalPsition = pageArray[1];
	}
}
