/*
 * Plays sound effects by loading a clip by name from Resources/Audio into one of four AudioSources
 * and calling Play, which replaces whatever that source was playing. Start publishes the instance
 * through the static _instance. Update finds the PlayerIcon object again every frame, so the
 * plane-dependent effects use whichever one exists now. For Shengji, ShengjiShiBai and Chuji, the
 * clip depends on which of three numeric ranges an object name falls in.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {
	public AudioSource cameraAudio;
	public AudioSource light;
	public AudioSource audio;
	public AudioSource playAudio;
	/// <summary>
	/// Assigned in Start, so it is null until this component's Start has run.
	/// </summary>
	public static AudioManager _instance;
	/// <summary>
	/// Refreshed every frame by Update; it is null when no PlayerIcon-tagged object exists.
	/// </summary>
	GameObject currentPlane;
	string fightName;
	// Use this for initialization
	void Start () {
		currentPlane = GameObject.FindGameObjectWithTag ("PlayerIcon");
		_instance = this;

	}
	
	// Update is called once per frame
	void Update () {
		currentPlane = GameObject.FindGameObjectWithTag ("PlayerIcon");
	}
	public void OnButtonClickAudio(){
		audio.clip = Resources.Load ("Audio/anniu")as AudioClip;
		audio.Play ();
	}
	public void OnEsxButtonClickAudio(){
		cameraAudio.clip = Resources.Load ("Audio/fanhui")as AudioClip;
		cameraAudio.Play ();
	}
	public void TanChuang(){
		cameraAudio.clip = Resources.Load ("Audio/tanchuang")as AudioClip;
		cameraAudio.Play ();
	}
	public void XuanKuang(){
		cameraAudio.clip = Resources.Load ("Audio/xuankuang")as AudioClip;
		cameraAudio.Play ();
	}
	public void Shengji(){
		// The PlayerIcon object's name must be a decimal integer string, or int.Parse throws. For
		// example, "100205" lies in 100201–100210 and plays sheng2, while a name outside all three
		// ranges plays nothing.
		if (int.Parse (currentPlane.name) >= 100101 && int.Parse (currentPlane.name) <= 100110) {
			playAudio.clip = Resources.Load ("Audio/sheng1") as AudioClip;
			playAudio.Play ();
		} else if (int.Parse (currentPlane.name) >= 100201 && int.Parse (currentPlane.name) <= 100210) {
			playAudio.clip = Resources.Load ("Audio/sheng2") as AudioClip;
			playAudio.Play ();
		} else if (int.Parse (currentPlane.name) >= 100301 && int.Parse (currentPlane.name) <= 100310) {
			playAudio.clip = Resources.Load ("Audio/sheng3") as AudioClip;
			playAudio.Play ();
		}
	}
	public void ShengjiShiBai(){
		// Uses the same three ranges as Shengji, with the shengjishibai clips in place of the
		// sheng clips.
		if (int.Parse (currentPlane.name) >= 100101 && int.Parse (currentPlane.name) <= 100110) {
			playAudio.clip = Resources.Load ("Audio/shengjishibai1") as AudioClip;
			playAudio.Play ();
		} else if (int.Parse (currentPlane.name) >= 100201 && int.Parse (currentPlane.name) <= 100210) {
			playAudio.clip = Resources.Load ("Audio/shengjishibai2") as AudioClip;
			playAudio.Play ();
		} else if (int.Parse (currentPlane.name) >= 100301 && int.Parse (currentPlane.name) <= 100310) {
			playAudio.clip = Resources.Load ("Audio/shengjishibai3") as AudioClip;
			playAudio.Play ();
		}
	}
	public void QieHuanPlane1(){
		light.clip = Resources.Load ("Audio/qie1")as AudioClip;
		light.Play ();
	}
	public void QieHuanPlane2(){
		light.clip = Resources.Load ("Audio/qie2")as AudioClip;
		light.Play ();
	}
	public void QieHuanPlane3(){
		light.clip = Resources.Load ("Audio/qie3")as AudioClip;
		light.Play ();
	}
	public void Mai(string mai){
		// Only the three literal keys play anything; any other string leaves cameraAudio
		// untouched.
		switch (mai) {
		case "mai":
			cameraAudio.clip = Resources.Load ("Audio/mai1")as AudioClip;
			cameraAudio.Play ();
			break;
		case "rou":
			cameraAudio.clip = Resources.Load ("Audio/mairourou")as AudioClip;
			cameraAudio.Play ();
			break;
		case "nuo":
			cameraAudio.clip = Resources.Load ("Audio/mainuonuo")as AudioClip;
			cameraAudio.Play ();
			break;

		}
	}
	/// <summary>
	/// Uses the same range test as Shengji, but on the name passed in rather than on currentPlane.
	/// </summary>
	public void Chuji(string name){
		if (int.Parse (name) >= 100101 && int.Parse (name) <= 100110) {
			playAudio.clip = Resources.Load ("Audio/chuji1") as AudioClip;
			playAudio.Play ();
		} else if (int.Parse (name) >= 100201 && int.Parse (name) <= 100210) {
			playAudio.clip = Resources.Load ("Audio/chuji2") as AudioClip;
			playAudio.Play ();
		} else if (int.Parse (name) >= 100301 && int.Parse (name) <= 100310) {
			playAudio.clip = Resources.Load ("Audio/chuji3") as AudioClip;
			playAudio.Play ();
		}
	}
}
