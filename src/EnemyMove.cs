/*
 * Moves one spawned object each frame, serving both dropped pickups (tag Drop) and enemies. Start
 * caches the Audio source for pickups. For enemies it reads luoji and yidongsudu from the
 * EnemyInfo whose id is GameContorller._instance.bossID. For both, it records the spawn point in
 * PosX and PosY and takes the attraction radius from the chosen plane's shiqufanwei. Update finds
 * the target, then runs pickup drift and attraction or the routine selected by luoji.
 * OnTriggerEnter2D applies a pickup's effect on contact with the player.
 */
using UnityEngine;

public class EnemyMove : MonoBehaviour
{
    /// <summary>
    /// Pickups use this as their initial drift rate and, once it is set to 12, as their attraction
    /// rate; several routines step at it, and Update uses it for the leftward velocity once isFace
    /// is false.
    /// </summary>
    public float speed = 10f;

    /// <summary>
    /// While true, the luoji routine steers alone; once cleared, Update sets velocity to -speed
    /// along tran.right after the routine every frame, overriding any velocity the routine set
    /// while its position writes still apply.
    /// </summary>
    public bool isFace = true;
    public bool isStartPos = true;
    public bool isClose = true;
    public bool isUp;
    public bool isDown;
    public bool isCenter;
    public bool isEnd;
    public bool isArc;
    public bool isSecond;
    public bool isStart;
    public bool isFrist = true;
    public bool isUpMove;
    public bool isDownMove;

	private float distance;
    /// <summary>
    /// Counted down by UpAndDownMove; at zero or below the pattern stops and isFace is cleared.
    /// </summary>
    public int period = 6;
    public float arcMoveSpeed = 20f;

    public float snakeLength = 3f;

    public float accelerateMovePosX = -2f;
    public float accelerateSpeed = 4f;

    public float directMoveSpeed = 1f;

    public int grades = 1;

    public float count;

    public float endlongMovePosX;
    public float endlongMovePosYRange;

    public float centerPosX;
    public float centerPosY;

    /// <summary>
    /// LSport decrements this at each arrival at y = 2 and ends once it goes below zero, so 3 gives
    /// four bounces.
    /// </summary>
    public  int lSportCount = 3;

    public float arcMovePosX;

    public float firstPosX ;

    public float secondPosX;
    public float secondPosY;

    private Rigidbody2D rig;
    private Transform tran;
    private Transform playerPos;

    private GameContorller gameContorller;

    private SpriteRenderer spriteRenderer;
    public Sprite[] spriteArray;
    public Sprite sprite;

    public Vector3 centerPos ;

    public float radius ;

    private float appearTime = 0f;
    private float startTime=0f;

    private bool isPeriod = false;

    /// <summary>
    /// Spawn coordinates from Start: routines hold PosY as their lane and measure arc and swing
    /// endpoints from it, and compare against PosX to tell a finished arc from its start.
    /// </summary>
    public float PosY;
    public float PosX;

    private float snakeCenterPosX;
    private float snakeCenterPosY;
    public float snakeSpeed;

    public int luoji;
    private float enemySpeed;
    private Vector3 player;

    private int gradesCount;

    private AudioSource audios;
    
    private void Awake()
    {
        rig = GetComponent<Rigidbody2D>();
        tran = GetComponent<Transform>();
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    void Start()
    {
        GameObject gcObj = GameObject.Find("Game Contorller");
        if (gcObj != null)
        {
            gameContorller = gcObj.GetComponent<GameContorller>(); 
        }

        if (this.tag == "Drop")
        {

            audios = GameObject.Find("Audio").GetComponent<AudioSource>();

        }
        else {

            // Enemy stats come from the id in bossID, so GameContorller._instance must exist
            // before Start and bossID must hold an integer, or the exception stops Start before
            // PosX and PosY are recorded.
            string key = GameContorller._instance.bossID;
            int id = int.Parse(key);
            EnemyInfo data = GameConfigure.enemyData.getEnemyInfoForID(id);
          
            luoji = data.luoji;
            enemySpeed = data.yidongsudu;
        }

        PosY = tran.position.y;
        PosX = tran.position.x;

        // The fightplane preference must parse as an integer; otherwise the exception leaves
        // distance and snakeCenterPosY unset.
        string NowPlayerPlaneID = PlayerPrefs.GetString("fightplane");
        PlayerInfo currData = GameConfigure.playerData.getPlayerInfoForID(int.Parse(NowPlayerPlaneID));
        distance = currData.shiqufanwei;
       snakeCenterPosY = PosY;
        
    }

    private void Update()
    {
        // The player is looked up by tag every frame; with none, the target becomes x = -15 on the
        // object's own row, so pickups and chasers leave by the left side.
        if (GameObject.FindGameObjectWithTag("Player")!=null) {
            playerPos = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
        }
        
        Quaternion quaternion = tran.rotation;
        quaternion.z = 0;
        if (GameObject.FindGameObjectWithTag("Player")==null)
        {

            player = new Vector3(-15, tran.position.y, 0);
           
        }
        else if (GameObject.FindGameObjectWithTag("Player") != null)
        {
            player = playerPos.position;
        }

        count += Time.deltaTime;

        if (this.tag == "Drop")
        {

            // Pickups move in two phases: for the first 0.8 seconds they are pushed left by
            // velocity, then they switch to direct position writes.
            if (startTime >= 0.8f)
            {

                isStart = true;
            }
            if (!isStart)
            {
                rig.velocity = tran.right * -speed;

                startTime += Time.deltaTime;
            }
            else
            {
                // At game over every pickup also slides toward the target at 8 units per second,
                // on top of the movement below.
                if (GameContorller._instance.isOver) {
                    tran.position = new Vector2(Mathf.MoveTowards(tran.position.x, player.x, 8f * Time.deltaTime), Mathf.MoveTowards(tran.position.y, player.y, 8f * Time.deltaTime));
                }


                if (GameObject.FindGameObjectWithTag("Player") != null)
                {

                    // Within 0.3 units gold is collected here even without a trigger contact, at
                    // normal time scale as the trigger collects it; AddGrade runs after Destroy
                    // because Destroy only takes effect at end of frame.
                    if (this.name == "1001(Clone)" && Time.timeScale == 1f && Vector2.Distance(tran.position, player) <= 0.3f)
                    {
                        audios.clip = (AudioClip)Resources.Load("Audio/jinbi");
                        audios.Play();

                        Destroy(gameObject);

                        gameContorller.AddGrade(grades);

                    }
                    // MoveTowards works per axis, so inside the radius each axis closes by up to
                    // 12 units per second and a diagonal gap by about 17; outside it the pickup
                    // keeps its row and heads to x = -15 at 4 per second.
                    if (Vector2.Distance(tran.position, player) <= distance)
                    {
                        speed = 12f;
                        tran.position = new Vector2(Mathf.MoveTowards(tran.position.x, player.x, speed * Time.deltaTime), Mathf.MoveTowards(tran.position.y, player.y, speed * Time.deltaTime));
                        
                    }
                    else
                    {

                        tran.position = new Vector2(Mathf.MoveTowards(tran.position.x, -15f, Time.deltaTime * 4), tran.position.y);
                      
                    }
                }
                else
                {

                    tran.position = new Vector2(Mathf.MoveTowards(tran.position.x, -15f, Time.deltaTime * 4), tran.position.y);
                 
                }



            }


        }

        if (this.tag != "Drop")
        {

            // A luoji outside 1 to 15 matches no case, so no routine runs for that enemy.
            switch (luoji)
            {
                case 1: //直线单个

                    rig.velocity = tran.right * -(enemySpeed);

                    break;
                case 2: //波浪单个

                    SnakeMove();

                    break;

                case 3: //曲线单个

                    ArcMove();

                    break;
                case 4: //直线单个(朝向角色)
                  
                    DirectMove();

                    break;
                case 5: //曲线单个(先下后上)

                    UpAndDownMove();

                    break;
                case 6: //加速单个


                    AccelerateMove();

                    break;
                case 7: //出其不意单个

                    LightningMove();

                    break;
                case 8: //弧行单个

                    ArchMove();

                    break;
                case 9: //虎口单个

                    VerticalMove();

                    break;
                case 10: //波浪单个

                    SnakeMove1();

                    break;
                case 11: //左右出现 单个

                    LSport();

                    break;
                case 12: //上弧单个

                    ArcMoveUp();

                    break;
                case 13: //下弧单个

                    ArcMoveDown();

                    break;
                case 14: //先上后下

                    ArcMoveUpAndDown();

                    break;
                case 15: //先下后上

                    ArcMoveDownAndUp();

                    break;

            }

            if (!isFace)
            {
                rig.velocity = tran.right * -speed;
            }
           

        }

    }

    /// <summary>
    /// Runs left along PosY to x = 8, then orbits a centre 10 units below the row (PosY &lt;= 0,
    /// counterclockwise) or above it (PosY &gt; 0, clockwise) at 15 degrees per second. It clears
    /// isFace once y is back at PosY at an x other than the spawn x. Example: PosY = -3 gives
    /// centre (0, -13) and radius about 12.8, so the enemy peaks near y = -0.2 above x = 0 and
    /// hands off near x = -8. The x == 8 test holds because MoveTowards returns the target exactly
    /// once it is within reach.
    /// </summary>
    private void ArcMove() {

        // Resetting rotation every frame undoes the spin RotateAround adds, keeping the sprite
        // upright and tran.right along +x for the leftward velocity Update applies later.
        tran.transform.rotation = Quaternion.Euler(0, 0, 0);

        if (isFace) {

            if (isStartPos) {

                tran.position = new Vector2(Mathf.MoveTowards(tran.position.x, 8, Time.deltaTime * enemySpeed), PosY);


            }

            if (tran.position.x == 8) {

                isStartPos = false;
                isArc = true;

            }

            if (isArc) {

                if (PosY <= 0)
                {

                    tran.RotateAround(new Vector3(0, PosY - 10, 0), new Vector3(0, 0, 60), 15f * Time.deltaTime);



                    if (tran.position.y <= PosY) {

                        if (tran.position.x != PosX)
                        {
                            isArc = false;
                            isFace = false;
                        }


                    }


                }
                if (PosY > 0)
                {
                    tran.RotateAround(new Vector3(0, PosY + 10, 0), new Vector3(0, 0, -60), 15f * Time.deltaTime);



                    if (tran.position.y >= PosY) {

                        if (tran.position.x != PosX)
                        {
                            isArc = false;
                            isFace = false;
                        }

                    }


                }

            }




        }

    }

    //上弧
    private void ArcMoveUp() {
        
        tran.transform.rotation = Quaternion.Euler(0, 0, 0);

        if (isStartPos)
        {

            tran.position = new Vector2(Mathf.MoveTowards(tran.position.x, 8, Time.deltaTime * enemySpeed), PosY);


        }

        if (tran.position.x == 8)
        {

            isStartPos = false;
            isArc = true;

        }

        if (isArc)
        {

            // Orbits (15, 45) clockwise at 8 degrees per second with no end condition, so isFace
            // stays set and this arc never hands off to Update's leftward velocity.
            tran.RotateAround(new Vector3(15, 45, 0), new Vector3(0, 0, -60), 8f * Time.deltaTime);

        }

    }

    //下弧
    private void ArcMoveDown()
    {

        tran.transform.rotation = Quaternion.Euler(0, 0, 0);

        if (isStartPos)
        {

            tran.position = new Vector2(Mathf.MoveTowards(tran.position.x, 8, Time.deltaTime * enemySpeed), PosY);


        }

        if (tran.position.x == 8)
        {

            isStartPos = false;

            isArc = true;

        }

        if (isArc) {

            // Mirror of the upward arc: counterclockwise around (15, -45), also without an end.
            tran.RotateAround(new Vector3(15, -45, 0), new Vector3(0, 0, 60), 8f * Time.deltaTime);
        }

    }

    //先上后下
    private void ArcMoveUpAndDown() {

        tran.transform.rotation = Quaternion.Euler(0, 0, 0);

        if (isStartPos)
        {

            // This variant first moves vertically at x = PosX to y = 5, then orbits (-15, 70)
            // clockwise without end.
            tran.position = new Vector2(PosX, Mathf.MoveTowards(tran.position.y, 5, Time.deltaTime * enemySpeed));


        }

        if (tran.position.y == 5)
        {

            isStartPos = false;
            isArc = true;

        }

        if (isArc)
        {

            tran.RotateAround(new Vector3(-15, 70, 0), new Vector3(0, 0, -60), 8f * Time.deltaTime);

        }

    }

    //先下后上
    private void ArcMoveDownAndUp()
    {

        tran.transform.rotation = Quaternion.Euler(0, 0, 0);

        if (isStartPos)
        {

            // Mirror of the previous pattern: down to y = -5, then counterclockwise around (-15,
            // -75).
            tran.position = new Vector2(PosX, Mathf.MoveTowards(tran.position.y, -5, Time.deltaTime * enemySpeed));


        }

        if (tran.position.y == -5)
        {

            isStartPos = false;
            isArc = true;

        }

        if (isArc)
        {

            tran.RotateAround(new Vector3(-15, -75, 0), new Vector3(0, 0, 60), 8f * Time.deltaTime);

        }

    }

    /// <summary>
    /// Velocity carries the enemy left while y is overwritten each frame with sin(x) * snakeLength,
    /// so the wave follows world x and not PosY: with snakeLength 3, x = 1.57 gives y of about 3
    /// and x = 0 gives y = 0.
    /// </summary>
    private void SnakeMove()
    {
        rig.velocity = tran.right * -snakeSpeed;
        snakeCenterPosX = transform.position.x;
        snakeCenterPosY = Mathf.Sin(snakeCenterPosX) * snakeLength;
        transform.position = new Vector3(snakeCenterPosX, snakeCenterPosY);
    }

    /// <summary>
    /// Same wave with a fixed amplitude of 0.5 instead of snakeLength.
    /// </summary>
    private void SnakeMove1()
    {
        
        rig.velocity = tran.right * -snakeSpeed;
        snakeCenterPosX = transform.position.x;
        snakeCenterPosY = Mathf.Sin(snakeCenterPosX) * 0.5f;
        transform.position = new Vector3(snakeCenterPosX, snakeCenterPosY);
    }

    /// <summary>
    /// Moves left along PosY to endlongMovePosX at speed, then swings vertically by
    /// endlongMovePosYRange about PosY. After the first top and bottom, the centre leg lasts one
    /// frame: it sets isClose, so the next frame's x test restarts the upward leg and the enemy
    /// oscillates between the two extremes. period drops by one whenever y comes within 0.1 of PosY
    /// with isPeriod set, in practice while rising; at zero isFace is cleared.
    /// </summary>
    private void UpAndDownMove()
    {

        

        if (isStartPos)
        {
            tran.position = new Vector2(Mathf.MoveTowards(tran.position.x, endlongMovePosX,
               Time.deltaTime * speed), PosY);

            
        }
        if (period > 0)
        {
            if (tran.position.x == endlongMovePosX && isClose == true)
            {
                isStartPos = false;
                isCenter = false;
                isUp = true;
            }
            if (Vector2.Distance(tran.position, new Vector2(tran.position.x, PosY)) <= 0.1f&&isPeriod)
            {
                period--;
                isPeriod=false;
         
            }
            if (tran.position.y == PosY + endlongMovePosYRange)
            {
                isClose = false;
                isStartPos = false;
                isUp = false;
                isDown = true;
            }
            if (transform.position.y== PosY - endlongMovePosYRange)
            {
                isDown = false;
                isCenter = true;
            }
            if (isUp)
            {

                tran.position = new Vector2(tran.position.x, Mathf.MoveTowards(tran.position.y, PosY + endlongMovePosYRange, speed * Time.deltaTime));
            }
            else if (isDown)
            {
                transform.position = new Vector2(tran.position.x, Mathf.MoveTowards(tran.position.y, PosY - endlongMovePosYRange, speed * Time.deltaTime));

            }
            else if (isCenter)
            {
                transform.position = new Vector2(tran.position.x, Mathf.MoveTowards(tran.position.y, PosY, speed * Time.deltaTime));
                isClose = true;
                isPeriod = true;
                
            }
        }
        else {

           isFace = false;
        }
    }

    /// <summary>
    /// While the enemy is right of the target, it closes on it at enemySpeed on each axis; once its
    /// x is at or left of the target's x, it clears isFace and Update sends it left at speed. With
    /// no player, the target is x = -15 on its own row, so it flies straight left.
    /// </summary>
    private void DirectMove()
    {

        if (GameObject.FindGameObjectsWithTag("Player") == null)
        {

            tran.position = new Vector2(Mathf.MoveTowards(tran.position.x, -15f,
            Time.deltaTime * enemySpeed), tran.position.y);

        }
        else {

            if (GameObject.FindGameObjectsWithTag("Player") != null)
            {

                if ((tran.position.x <= player.x))
                {

                    isFace = false;
           

                }
                else
                {

                    
                    if (GameObject.FindGameObjectsWithTag("Player") != null)
                    {
                        transform.position = new Vector2(Mathf.MoveTowards(tran.position.x, player.x,

                        Time.deltaTime * enemySpeed), Mathf.MoveTowards(transform.position.y, player.y,

                            Time.deltaTime * enemySpeed));
                    }
                        

                }

            }



        }

    }

    /// <summary>
    /// Moves left along PosY at enemySpeed until x equals accelerateMovePosX, and on that frame
    /// sets a leftward velocity of enemySpeed + 4, so enemySpeed 3 gives 7 units per second; isFace
    /// is not cleared.
    /// </summary>
    private void AccelerateMove()
    {

        if (isStartPos)
        {

            tran.position = new Vector2(Mathf.MoveTowards(tran.position.x, accelerateMovePosX,
                Time.deltaTime * enemySpeed), PosY);


        }

        if (tran.position.x == accelerateMovePosX)
        {
            isStartPos = false;

            rig.velocity = tran.right * -(enemySpeed + 4f);


        }

    }

    /// <summary>
    /// Three legs at speed: level to firstPosX, straight to (secondPosX, secondPosY), then level
    /// toward x = -20. MoveTowards lands exactly on each target, which lets the equality tests
    /// below switch legs.
    /// </summary>
    private void LightningMove()
    {

        if (isFrist)
        {

            transform.position = new Vector2(Mathf.MoveTowards(transform.position.x, firstPosX,
                  Time.deltaTime * speed), transform.position.y);
        }
        else if(!isSecond)
        {

            transform.position = new Vector2(Mathf.MoveTowards(transform.position.x, secondPosX,
           Time.deltaTime * speed), Mathf.MoveTowards(transform.position.y, secondPosY,
           Time.deltaTime * speed));

        }
        else {

            transform.position = new Vector2(Mathf.MoveTowards(transform.position.x, -20f,
           Time.deltaTime * speed), transform.position.y);
        }


        if (transform.position == new Vector3(firstPosX, transform.position.y, 0))
        {
            isFrist = false;

        }

        if (transform.position == new Vector3(secondPosX, secondPosY, 0)) {

            isSecond = true;
            

        }




    }

    /// <summary>
    /// Moves level to centerPos.x + radius, orbits centerPos counterclockwise at 15 degrees per
    /// second, and once y falls 0.2 below PosY at an x other than PosX it moves toward x = 20 at
    /// speed. The orbit radius is the distance to centerPos, which equals radius only when PosY
    /// equals centerPos.y.
    /// </summary>
    private void ArchMove() {


        transform.rotation = Quaternion.Euler(0, 0, 0);

        if (isFrist)
        {

            transform.position = new Vector2(Mathf.MoveTowards(tran.position.x, centerPos.x + radius,
               speed* Time.deltaTime), tran.position.y);
        }
        else if (!isSecond)
        {

            transform.RotateAround(centerPos, new Vector3(0, 0, 60), 15f * Time.deltaTime);



        }
        else {

            transform.position = new Vector2(Mathf.MoveTowards(tran.position.x, 20f,
                speed * Time.deltaTime), tran.position.y);

        }


       

        if (transform.position == new Vector3(centerPos.x + radius, transform.position.y, 0))
        {
            isFrist = false;

        }

        if (transform.position.y<=PosY-0.2f) {

            if (transform.position.x != PosX)
            {
                isSecond = true;
            }

     
        }
        


    }
    //G型
    private void VerticalMove() {

        // Direction comes from the spawn row: above y = 0 the velocity is enemySpeed against
        // tran.up, below it along tran.up. With PosY exactly 0 neither flag changes, so the
        // inspector values decide, and with both false no velocity is set here.
        if (PosY > 0)
        {

            isUpMove = false;
            isDownMove = true;

        }
        else if (PosY < 0) {

            isDownMove = false;
            isUpMove = true;

        }

        if (isUpMove)
        {
            rig.velocity = tran.up * enemySpeed;

        }
        else if (isDownMove)
        {
            rig.velocity = tran.up * -enemySpeed;
        }

       


    }
    
    //E型
    private void LSport()
    {
        // Moves vertically to y = 0, then bounces between y = 0 and y = 2 at enemySpeed. Each
        // arrival at 2 decrements lSportCount; once it is below zero, the next arrival at 0 stops
        // vertical motion and sets a leftward velocity.
        if (isFrist) {

            transform.position = new Vector3(transform.position.x, Mathf.MoveTowards(tran.position.y, 0, enemySpeed * Time.deltaTime), 0);

        }
        else {

            if (isUp) {

                transform.position = new Vector3(transform.position.x, Mathf.MoveTowards(transform.position.y, 2, enemySpeed * Time.deltaTime), 0);

            }

            if (isDown)
            {

                transform.position = new Vector3(transform.position.x, Mathf.MoveTowards(transform.position.y, 0, enemySpeed * Time.deltaTime), 0);
            }

            if (lSportCount < 0) {

                isEnd = true;

            }

        }

        if (transform.position.y == 0)
        {
            if (!isEnd)
            {
                isFrist = false;
                isUp = true;
                isDown = false;

            }
            else
            {

                isDown = false;
                rig.velocity = tran.right * -enemySpeed;

            }




        }

        if (transform.position.y == 2)
        {

            if (isFrist == false)
            {
                isUp = false;
                isDown = true;
                lSportCount--;
            }

        }



    }

    /// <summary>
    /// Only pickups react, and only to the Player tag at time scale 1. The effect is chosen by
    /// clone name, and each effect plays its clip through the shared Audio source, replacing
    /// whatever clip it held. Every pickup that gets this far is deactivated rather than destroyed,
    /// including names that match no branch.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (this.tag == "Drop") {

            if (other.tag == "Player" && Time.timeScale == 1f)
            {

                if (this.name == "1001(Clone)")
                {

                    gameContorller.AddGrade(grades);

                    audios.clip = (AudioClip)Resources.Load("Audio/jinbi");
                    audios.Play();

                }
                else if (this.name == "1003(Clone)")
                {

                    PlayerContorller._instance.BloodReturn();


                    audios.clip = (AudioClip)Resources.Load("Audio/hp");
                    audios.Play();

                }
                else if (this.name == "1002(Clone)")
                {

                    GameObject.FindGameObjectWithTag("Player").GetComponent<BulletsFire>().UpgradeDanDao();

                    audios.clip = (AudioClip)Resources.Load("Audio/huoli");
                    audios.Play();

                }
                else if (this.name == "1004(Clone)") {

                    PlayerContorller._instance.Invincible();

                    audios.clip = (AudioClip)Resources.Load("Audio/hudun");
                    audios.Play();

                }



                this.gameObject.SetActive(false);





            }





        } 
    }
}
