/*
 * Shows a loading screen while a scene loads in the background, then switches to it. Start picks
 * the target scene from two static flags: scene 3 on a first entry, scene 1 when returning or
 * starting a game. On a first entry it also plays music chosen by the saved fightplane number.
 * LoadGame gives a caller the same scene-3 load. StartLoading drives a percentage that
 * SetLoadingPercentage shows on a text, a fill bar and a slider.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Login : MonoBehaviour
{
	public Text count;
	public Image loadingBar;
	public Slider loadingSlider;
	private string fightPlane;
	void Start ()
	{
		fightPlane = PlayerPrefs.GetString ("fightplane");
		if (GameContorller.isReturn == false && StartInterface.isStartGame == false) {
			if (ButtonSelect.isPlayMusic) {
				// Ranges: up to 100110 plays chuji1, 100201 to 100210 plays chuji2, and from
				// 100301 plays chuji3. For example, 100205 plays chuji2, while 100150 or 100250
				// play nothing.
				if (int.Parse (fightPlane) <= 100110) {
					GetComponent<AudioSource> ().clip = Resources.Load ("Audio/chuji1") as AudioClip;
					GetComponent<AudioSource> ().Play ();
				} else if (int.Parse (fightPlane) >= 100201 && int.Parse (fightPlane) <= 100210) {
					GetComponent<AudioSource> ().clip = Resources.Load ("Audio/chuji2") as AudioClip;
					GetComponent<AudioSource> ().Play ();
				} else if (int.Parse (fightPlane) >= 100301) {
					GetComponent<AudioSource> ().clip = Resources.Load ("Audio/chuji3") as AudioClip;
					GetComponent<AudioSource> ().Play ();
				}
			}
			StartCoroutine (StartLoading (3));
		} else if (GameContorller.isReturn == true) {
			StartCoroutine (StartLoading (1));
		} else if (StartInterface.isStartGame) {
			StartCoroutine (StartLoading (1));
		}		
		Resources.UnloadUnusedAssets ();
		System.GC.Collect ();
	}

	void Update ()
	{
		
	}

	public void LoadGame ()
	{
		StartCoroutine (StartLoading (3));
	}

	IEnumerator StartLoading (int scene)
	{
		int displayProgress = 0;
		int toProgress = 0;
		AsyncOperation op = Application.LoadLevelAsync (scene);
		// Holding activation keeps progress at most 0.9 and the old scene on screen until the
		// displayed counter reaches 100.
		op.allowSceneActivation = false;

		while (op.progress < 0.9f) {
			toProgress = (int)(op.progress * 100);
			while (displayProgress < toProgress) {
				++displayProgress;
				SetLoadingPercentage (displayProgress);
				yield return new WaitForEndOfFrame ();
			}
			yield return new WaitForEndOfFrame ();
		}

		toProgress = 100;
		while (displayProgress < toProgress) {
			++displayProgress;
			SetLoadingPercentage (displayProgress);
			yield return new WaitForEndOfFrame ();
		}
        GameContorller.isReturn  = false;
        op.allowSceneActivation = true;
	}

	public void SetLoadingPercentage (int i)
	{		
		count.text = i + "%";//百分比数
		loadingBar.fillAmount = i / 100.0f;//loadingBar进度
		loadingSlider.value=i/100.0f;
	}
}
