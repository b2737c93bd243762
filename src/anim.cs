/*
 * Moves a Rigidbody2D forward every frame by setting its velocity to the transform's up direction
 * times speed, so it travels wherever the object points.
 */
using UnityEngine;

public class anim : MonoBehaviour
{
    Animator anima;

    int timer;

    float count;

    float timeCount;


    public Rigidbody2D rig;

    public Transform tran;

    public float snakeSpeed;

    public float snakeCenterPosX;

    public float snakeCenterPosY;

    public float snakeLength;



    public GameObject go;

    public bool isStart = false;

    public int[] numArray;

    public float speed;
	// Use this for initialization
    void Start()
    {
        // Start replaces any Rigidbody2D assigned in the inspector with this object's own
        // component.
        rig = GetComponent<Rigidbody2D>();
    }
	// Update is called once per frame
	void Update ()
    {

        // Velocity is set each frame rather than added, so turning the transform changes direction
        // at once and speed stays constant.
        rig.velocity = transform.up * speed;
    }

    void Attack1()
    {
        Debug.Log(3141);
    }
}
