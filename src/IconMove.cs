using UnityEngine;

/// <summary>
/// Pickup icon that is launched once and, for "Skill" tags, is replaced by the go prefab when it
/// reaches a set x or a point ahead of the player.
/// </summary>
public class IconMove : MonoBehaviour {

    private Rigidbody2D rig;
    private Transform tran;
    private Transform player;
    public GameObject go;
    public float speed = 20;
    public float distance = 4;

	// Use this for initialization
    void Awake()
    {
        rig = GetComponent<Rigidbody2D>();
        tran = GetComponent<Transform>();
        // The player may be missing when this spawns, so player can stay null. Update then skips
        // the check ahead of the player.
        if (GameObject.FindGameObjectWithTag("Player") != null)
        {
            player = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();    
        }
        
    }

    void Start()
    {
        // "Skill" icons fly along local right, and every other tag flies along local up.
        if (this.tag == "Skill")
        {
            rig.velocity = tran.right * speed;
        }
        else
        {
            rig.velocity = tran.up * speed;
        }
        
    }

	void Update () {

        if (this.tag == "Skill")
        {
            // The first check swaps the icon at the right edge at x 7.8. The second swaps it when
            // it reaches the point distance units ahead of the player. For example, with the
            // player at x 1 and distance 4, that point is x 5.
            if (tran.position.x >= 7.8)
            {
                // Destroy is deferred to the end of the frame, so tran is still readable by the
                // Instantiate below.
                Destroy(this.gameObject);
                Instantiate(go, new Vector3(tran.position.x, tran.position.y, 0), Quaternion.identity);
            }
            else if (player != null && tran.position.x >= player.position.x + distance)
            {
                Destroy(this.gameObject);
                Instantiate(go, new Vector3(tran.position.x, tran.position.y, 0), Quaternion.identity);
            }
        }
	    
	}
}
