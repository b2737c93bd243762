/*
 * Marks the selected UI button. On select it shows a Hand image held as the button's first child,
 * moves an Arrow marker onto level buttons, and saves the button's name to PlayerPrefs under
 * "name". Deselect hides them again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class OnButtonSelect : MonoBehaviour,IDeselectHandler,ISelectHandler
{
	private Image arrows;

	void Start ()
	{
		// The arrow is looked up only in a scene containing Canvas/LevelSelectBg, so arrows stays
		// unset elsewhere.
		if (GameObject.Find ("Canvas/LevelSelectBg") != null) {
			arrows = GameObject.FindGameObjectWithTag ("Arrow").GetComponent<Image> ();
		}
	}

	public void OnSelect (BaseEventData eventData)
	{
		if (this.transform.parent.name == "LevelButton") {
			arrows.enabled = true;
			arrows.transform.parent.GetComponent<RectTransform> ().position = new Vector2 (this.transform.position.x, this.transform.position.y);	
			arrows.transform.parent.parent = this.transform.parent.parent;
		}
		if (this.transform.GetChild (0).gameObject != null) {	
			if (this.transform.GetChild (0).gameObject.name == "Hand") {
				this.transform.GetChild (0).gameObject.GetComponent<Image> ().enabled = true;	
			}
		}
		PlayerPrefs.SetString ("name", this.name);
		PlayerPrefs.Save ();
	}

	public void OnDeselect (BaseEventData eventData)
	{
		if (this.transform.GetChild (0).gameObject != null) {
			if (this.transform.GetChild (0).gameObject.name == "Hand") {
				this.transform.GetChild (0).gameObject.GetComponent<Image> ().enabled = false;	
			}
		}
		if (this.transform.parent.name == "LevelButton") {
			arrows.enabled = false;
		}
	}
}
