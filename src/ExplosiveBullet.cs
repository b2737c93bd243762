/*
 * Fires BulletCount copies of go in a ring: InvokeRepeating calls Fire after one second and then
 * every second, giving three volleys, hiding the sprite on the third and deactivating the object
 * on the fourth call. Update stops its Rigidbody2D within 0.1 of ExplosivePos, or once its x is
 * less than 0.1 beyond that point's x.
 */
using UnityEngine;

public class ExplosiveBullet : MonoBehaviour
{
    public int BulletCount = 0;
    public GameObject go;
    private float range;
    private int count = 0;
    private Transform explosivePos;

    private SpriteRenderer sprite;

    void Start()
    {

        sprite = GetComponent<SpriteRenderer>();

        explosivePos = GameObject.Find("ExplosivePos").GetComponent<Transform>();

        // 360 over 7 gives 51.43, so every ring is even. A BulletCount of 0 fires no bullets.
        range = 360f/BulletCount;

        OpenFire();

    }

    void Update()
    {

        if (Vector2.Distance(transform.position,explosivePos.position)<=0.1f) {

            gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0) * 0;
        }

        if ((transform.position.x- explosivePos.position.x) <= 0.1f) {

            gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0) * 0;

        }



    }

    private void OpenFire() {

        InvokeRepeating("Fire", 1f, 1f);

    }

    private void Fire() {

        if (count < 3)
        {

            if (count == 2) {

                sprite.sprite = null;

               

            }

            for (int i = 1; i <= BulletCount; i++)
            {

                // Angles run from range up to 360 degrees: BulletCount 8 gives 45, 90, and so on
                // to 360.
                Quaternion quaternion = Quaternion.Euler(new Vector3(0, 0, i * range));
                Instantiate(go, transform.position, transform.rotation * quaternion);



            }
            count++;


        }
        else {

           gameObject.SetActive(false);
        }
        
       

    }
}
