/*
 * Steps a SpriteRenderer through spriteArray, one frame every intervalTime seconds. When the
 * object also has a BossLaser, Start first loads a look by its moxing value: a base sprite plus
 * two frames for 300117 and 300118, or six frames for 300120 and 300121. Start then records in
 * spriteCount the last filled slot before the first empty one. Update picks one of three playback
 * rules: other BossLaser effects bounded by spriteCount, the two six-frame lasers with a timed
 * loop, and plain effects over the whole array. Objects tagged PlayerLaser or Laser loop; other
 * effects end after one pass.
 */
using UnityEngine;

public class ExplodeEffect : MonoBehaviour
{

    public Sprite[] spriteArray;

    private SpriteRenderer spriteRenderer;
    private Sprite sprite;
    private float count;
    private int index;
    public float intervalTime;
    private float timer;

    private int spriteCount;


    void Start()
    {
       
            spriteRenderer = GetComponent<SpriteRenderer>();

             

        if (GetComponent<BossLaser>() !=null ) {

            if (GetComponent<BossLaser>().moxing == 300117)
            {

                spriteRenderer.sprite = (Sprite)Resources.Load("EnemyBulletMoXing/" + GetComponent<BossLaser>().moxing, typeof(Sprite));

                // spriteArray must already hold at least two slots (six for the later models),
                // since these writes index it directly.
                spriteArray[0] = (Sprite)Resources.Load("laser1/" + 1, typeof(Sprite));
                spriteArray[1] = (Sprite)Resources.Load("laser1/" + 2, typeof(Sprite));


            }
            else if (GetComponent<BossLaser>().moxing == 300118)
            {
                spriteRenderer.sprite = (Sprite)Resources.Load("EnemyBulletMoXing/" + GetComponent<BossLaser>().moxing, typeof(Sprite));
                spriteArray[0] = (Sprite)Resources.Load("laser2/" + 1, typeof(Sprite));
                spriteArray[1] = (Sprite)Resources.Load("laser2/" + 2, typeof(Sprite));

            }
            else if (GetComponent<BossLaser>().moxing == 300120)
            {
                
                spriteRenderer.sprite = (Sprite)Resources.Load("EnemyBulletMoXing/" + GetComponent<BossLaser>().moxing, typeof(Sprite));
                for (int i = 0; i <= 5; i++)
                {

                    // i runs 0 to 5, loading files 2 to 7 of the folder.
                    spriteArray[i] = (Sprite)Resources.Load("laser3/" + (i + 2), typeof(Sprite));



                }


            }
            else if (GetComponent<BossLaser>().moxing == 300121)
            {
                spriteRenderer.sprite = (Sprite)Resources.Load("EnemyBulletMoXing/" + GetComponent<BossLaser>().moxing, typeof(Sprite));
                for (int i = 0; i <= 5; i++)
                {

                    spriteArray[i] = (Sprite)Resources.Load("laser4/" + (i + 2), typeof(Sprite));

                }


            }



            // Example: slots 0 and 1 filled and slot 2 empty give spriteCount 1; an empty slot 0
            // leaves it at 0, and Update then plays nothing because it checks slot 0.
            for (int j = 0; j < spriteArray.Length; j++)
            {
                if (spriteArray[j] != null)
                {
                    spriteCount = j;
                }
                else if (spriteArray[j] == null)
                {
                    break;
                }

            }

        }
              


    }

    void Update()
    {
        count += Time.deltaTime;
        timer += Time.deltaTime;

        if (GetComponent<BossLaser>() != null)
        {
            if (GetComponent<BossLaser>().moxing != 300120 && GetComponent<BossLaser>().moxing != 300121)
            {

                if (count >= intervalTime)
                {

                    if (spriteArray[0] != null)
                    {

                        sprite = spriteArray[index];

                        spriteRenderer.sprite = sprite;

                        count = 0;

                        index++;

                        // Frames 0 to spriteCount play; past the last one, laser tags wrap to 0,
                        // while other effects clear the sprite and destroy the object.
                        if (index > spriteCount)
                        {

                            if (tag == "PlayerLaser" || tag == "Laser")
                            {

                                index = 0;
                            }
                            else {

                                spriteRenderer.sprite = null;

                                Destroy(gameObject);
                            }
                            
                        }

                    }

                }

            }
            else if (GetComponent<BossLaser>().moxing == 300120 || GetComponent<BossLaser>().moxing == 300121)
            {

                if (count >= intervalTime)
                {

                    if (spriteArray[0] != null)
                    {

                        sprite = spriteArray[index];

                        spriteRenderer.sprite = sprite;

                        count = 0;

                        index++;

                        // For the first 7.5 seconds the index wraps after frame 2, so frames 0 to
                        // 2 loop; after that it runs on through the rest of the array, and with
                        // six slots the object is destroyed once index reaches 6.
                        if (timer <= 7.5f)
                        {

                            if (index == 3)
                            {

                                index = 0;

                            }

                        }

                        if (index >= spriteArray.LongLength)
                        {

                            Destroy(this.gameObject);

                        }

                    }

                }

            }


        }
        else
        {


            // Without a BossLaser, spriteCount is never set, so the full array length bounds
            // playback.
            if (count >= intervalTime)
            {

                if (spriteArray[0] != null)
                {

                    sprite = spriteArray[index];
                    spriteRenderer.sprite = sprite;
                    count = 0;
                    index++;

                    if (index >= spriteArray.Length)
                    {

                        if (tag == "PlayerLaser" || tag == "Laser")
                        {

                            index = 0;
                        }
                        else {

                            // Non-looping effects reset to frame 1 (frame 0 when it is the only
                            // one) and deactivate, ready for reuse without replaying frame 0.
                            index = Mathf.Min(1, spriteArray.Length - 1);

                            spriteRenderer.sprite = spriteArray[index];

                            gameObject.SetActive(false);
                        }

                    }

                }

            }


        }





    }

}
