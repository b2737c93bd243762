using UnityEngine;
using System.IO;
using UnityEngine.UI;

/// <summary>
/// Shows the chapter and stage from the saved level id for 2 seconds, then loads scene 2.
/// </summary>
public class LevelName : MonoBehaviour
{
    private string nameInfo;
    private float timer;
    public Text collyText;
    public Text levelText;
    public Text levelID;
    private int i;
    private int j;
    private int xuhao;
	// Use this for initialization
    void Awake()
    {
        // This runs in Awake so nameInfo is filled before Start parses it.
        ReadFileName("level.txt");
    }
	void Start ()
    {
        LevelInfo info = GameConfigure.levelData.getLevelInfoForID(int.Parse(nameInfo));
        xuhao = info.xuhao;
	}
	
	// Update is called once per frame
	void Update () 
    {
        // This maps xuhao to a chapter of eight, as the level ids 1001-1008 are. For example, xuhao
        // 11 gives chapter 2, stage 3, and xuhao 8 gives chapter 1, stage 8.
        i = (xuhao - 1) / 8 + 1;
        j = (xuhao - 1) % 8 + 1;
        collyText.text = i.ToString();
        levelText.text = j.ToString();
        timer += Time.deltaTime;
        if (timer >= 2f)
        {
            // The scene loads every frame from 2 s onward until the switch happens.
            PlayerPrefs.SetString("name", string.Empty);
            PlayerPrefs.Save();
            Application.LoadLevel(2);
        }
	}

    /// <summary>
    /// Reads the first line of a file in persistentDataPath, creating it with "1001" first if it is
    /// absent. An empty file leaves nameInfo null, which then fails in Start.
    /// </summary>
    public void ReadFileName(string name)
    {
        //文件路径
        FileInfo gameFile = new FileInfo(Application.persistentDataPath + "//" + name);
        if (!gameFile.Exists)
        {
            //新建文件
            StreamWriter test = gameFile.CreateText();
            test.WriteLine("1001");
            test.Close();
            test.Dispose();
        }
        StreamReader read = File.OpenText(Application.persistentDataPath + "//" + name);
        nameInfo = read.ReadLine();
        read.Close();
        read.Dispose();
    }
}
