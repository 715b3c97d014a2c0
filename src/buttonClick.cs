/*
 * Reports a click to the parent's memory game, then blocks further clicks and shows the button.
 */
using UnityEngine;

public class buttonClick : MonoBehaviour {

	
	void OnMouseDown() {
		transform.parent.gameObject.GetComponent<memoryGame>().OnButtonClick(this.gameObject);
		GetComponent<Collider2D>().enabled = false;
		GetComponent<SpriteRenderer>().enabled = true;
	}
}
