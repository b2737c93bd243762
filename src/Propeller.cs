/*
 * Animates a SpriteRenderer by stepping through spriteArray whenever at least 0.01 seconds have
 * built up, wrapping back to the first sprite.
 */
using UnityEngine;

public class Propeller : MonoBehaviour
{
    public Sprite[] spriteArray;
    private SpriteRenderer spriteRenderer;
    private Sprite sprite;

    private float count;
    private int index;

    public float time;
	// Use this for initialization
	void Start ()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        count += Time.deltaTime;
        // Any frame longer than 0.01 seconds advances exactly one sprite, so at normal frame rates
        // the animation rate follows the frame rate.
        if (count >= 0.01f)
        {
            sprite = spriteArray[index];
            spriteRenderer.sprite = sprite;
            // count is reset rather than reduced by 0.01, so leftover time is dropped.
            count = 0;

            index++;

            if (index >= spriteArray.Length)
            {
                index = 0;
            }
        }
	}
}
