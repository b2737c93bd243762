/*
 * Scrolls the object left at speed units per second, and when its x reaches -pictureSize, moves it
 * to +pictureSize at the same y so the layer loops. The wrap distance depends on the object's
 * name: 40.7 for LaterBg, 40.65 for AgoBg and 40.8 for CentreBg. Objects with any other name
 * scroll without ever wrapping.
 */
using UnityEngine;

public class BgMove : MonoBehaviour {
	public float speed;
	Vector2 startPosition;
	float pictureSize;
	float pictureHeight;
	string pictureName;
	// Use this for initialization
	void Start () {
		startPosition = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		pictureName = BackGroundPrint._instance.bgName;
		transform.Translate (new Vector2 (-1.0f, 0.0f) * speed * Time.deltaTime);
		if (transform.name == "LaterBg") {
			pictureSize = 40.7f;
			if (transform.position.x <= -pictureSize) {
					transform.position = new Vector2 (pictureSize, transform.position.y);
			}
		} else if (transform.name == "AgoBg") {
			// Every listed bgName gives the same size, and a bgName outside "1" to "10" leaves
			// pictureSize at its previous value, which is 0 on the first frame.
			switch (pictureName) {
			case "1":
			case "2":
			case "4":
				pictureSize = 40.65f;
					break;
				case "3":
					pictureSize = 40.65f;
					break;
				case "5":
					pictureSize = 40.65f;
					break;
				case "6":
				case "7":
				case "8":
				case "9":
				case "10":
					pictureSize = 40.65f;
					break;
				}
					if (transform.position.x <= -pictureSize) {
						transform.position = new Vector2 (pictureSize, transform.position.y);
				}
		} else if (transform.name == "CentreBg") {
			switch (pictureName) {
			case "1":
				pictureSize = 40.8f;
				break;
			case "2":
				pictureSize = 40.8f;
				break;
			case "4":
				pictureSize = 40.8f;
				break;
			case "3":
				pictureSize = 40.8f;
				break;
			case "5":
				pictureSize = 40.8f;
				break;
			case "6":
			case "7":
			case "8":
			case "9":
			case "10":
				pictureSize = 40.8f;
				break;
			}
			if (transform.position.x <= -pictureSize) {
				transform.position = new Vector2 (pictureSize, transform.position.y);
			}
		}

	}
}
