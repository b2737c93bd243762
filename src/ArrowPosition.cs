using UnityEngine;

/// <summary>
/// Pins this object's z to 90 every physics step while leaving x and y to whatever moves it.
/// </summary>
public class ArrowPosition : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		transform.position = new Vector3 (transform.position.x, transform.position.y, 90.0f);
	}
}
