/*
 * Runs the start screen. Three objects are scaled up with iTween. After a one-second wait the
 * start button is selected and input is accepted. Starting plays a sound, silences the AudioSource
 * on the iGamePay object and loads scene 2 about 1.5 seconds later. Keyboard codes in OnGUI move
 * the selection between start and exit or trigger those actions, and index records which one is
 * highlighted.
 */
using UnityEngine;
using UnityEngine.UI;


//开始界面UI界面
public class StartInterface : MonoBehaviour
{
    public GameObject xImage;
    public Button startGame;

    Transform leftPos;
    Transform rightPos;
    Transform centerPos;
    public static bool isStartGame = true;

    float timer;
    public GameObject iGamePay;

    public GameObject pink;
    public GameObject green;
    public GameObject yellow;

    bool isStart = true;

    AudioSource audio;
    public AudioSource lightAudio;
    bool isPlay;
    float time;
    bool isPlayGame;

    void Start()
    {
        leftPos = GameObject.Find("Canvas/Bg/LeftPos").transform;
        rightPos = GameObject.Find("Canvas/Bg/RightPos").transform;
        centerPos = GameObject.Find("Canvas/Bg/CenterPos").transform;
        audio = GetComponent<AudioSource>();
    }

    public Image bg;
    bool isShake;
    bool isRest;
    int index;
    public Button exitButton;
    float awaitTime = 0;
    void Update()
    {
        awaitTime += Time.deltaTime;

        // Called every frame, each call aims the object at unit scale over two seconds.
        iTween.ScaleTo(pink, new Vector3(1, 1, 1), 2f);
        iTween.ScaleTo(green, new Vector3(1, 1, 1), 2f);
        iTween.ScaleTo(yellow, new Vector3(1, 1, 1), 2f);

        // Until one second has passed, isPlayGame stays false and OnStratGameButton does nothing.
        if ( awaitTime >= 1)
        {
            // The start button is selected only on the frame the wait ends, not on every later
            // frame.
            if (!isPlayGame)
            {
                startGame.Select();
                index = 0;
            }
            isPlayGame = true;
        }

        if (isPlay)
        {
            time += Time.deltaTime;
            // time only grows after isPlay is set, so scene 2 loads about 1.5 seconds after the
            // start press.
            if (time >= 1.5f)
            {
                Application.LoadLevel(2);
            }
        }
    }

    public void OnStratGameButton()
    {
        if (isPlayGame)
        {
            // 0 means the start button is highlighted and 1 the exit button, as set in OnGUI.
            if (index == 0)
            {
                lightAudio.clip = (AudioClip)Resources.Load("Audio/kaishiyouxi");
                lightAudio.Play();
                // The iGamePay object's AudioSource is stopped and disabled so that only the start
                // sound plays.
                iGamePay.GetComponent<AudioSource>().Stop();
                iGamePay.GetComponent<AudioSource>().enabled = false;
                isPlay = true;
            }
            else if (index == 1)
            {
                OnEscGameButton();
            } 
        }
    }

    public void OnEscGameButton()
    {
        Application.Quit();
    }

    void OnGUI()
    {
        Event curEvent = Event.current;
        if (curEvent.isKey && curEvent.type == EventType.KeyDown)
        {
            // An enum's GetHashCode returns its underlying integer, so the cases compare raw
            // KeyCode values.
            switch (curEvent.keyCode.GetHashCode())
            {
                case 273:
                    // Once the start sequence has begun, the two selection keys no longer move the
                    // highlight.
                    if (!isPlay)
                    {
                        audio.clip = (AudioClip)Resources.Load("Audio/xuankuang");
                        audio.Play();
                        startGame.Select(); 
                        index = 0;
                    }
                    break;
                case 274:
                    if (!isPlay)
                    {
                        audio.clip = (AudioClip)Resources.Load("Audio/xuankuang");
                        audio.Play();
                        exitButton.Select();
                        index = 1;
                    }
                    break;
                // These codes start or quit directly; starting still depends on isPlayGame and on
                // which button index holds.
                case 330:
                    OnStratGameButton();
                    break;
                case 331:
                    OnEscGameButton();
                    break;
                case 8:
                    OnEscGameButton();
                    break;
                case 10:
                    OnStratGameButton();
                    break;
                case 27:
                    OnEscGameButton();
                    break;
                case 13:
                    OnStratGameButton();
                    break;
            }
        }
    }
}
