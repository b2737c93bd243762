using UnityEngine;

public class AudioPlayer : MonoBehaviour {
	AudioSource audio;
	// Use this for initialization
	void Start () {
		audio = GetComponent <AudioSource> ();
		// The upper bound is exclusive, so this picks clip 1, 2 or 3.
		int audi = Random.Range (1, 4);
		audio.clip = Resources.Load ("EnemyAudio/diren" + audi, typeof(AudioClip))as AudioClip;
		audio.Play ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
