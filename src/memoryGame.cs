using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Its children are the tiles. The shuffled list is both the reveal order and the order the player
/// must click.
/// </summary>
public class memoryGame : MonoBehaviour {
	// list of buttons we can select
	private List<GameObject> buttons;
	public float speed = 1f;

	// shuffles the buttons around so they can appear in different orders
	public void Shuffle(List<GameObject> list) {
		// if no items in list, exit
		int n = list.Count;
		while (n > 1) {
			n--;
			// picks random
			int k = Random.Range(0, n + 1);
			// swaps the random mode with nth item  
			GameObject value = list[k];
			list[k] = list[n];
			list[n] = value;
		}
	}

	// start the game and are preparing for the game
	public void StartGame() {
		// store all children (buttons) into a list
		buttons = new List<GameObject>();
		// Rebuilt from all children each game, so tiles removed in the last round come back.
		for (int i = 0; i < transform.childCount; i++) {
			buttons.Add(transform.GetChild(i).gameObject);
		}
		//call shuffle
		Shuffle(buttons);
		// start with all buttons hidden
		foreach (GameObject button in buttons) {
			// Colliders stay as they are here, so tiles can't be clicked while the order is shown.
			button.GetComponent<SpriteRenderer>().enabled = false;
		} 
		//start showing order
		StartCoroutine(showButtonOrder());
	}

	// shows the order of buttons to click
	IEnumerator showButtonOrder() { 
		// Showing takes Count × speed seconds, for example 4 tiles at speed 1 take 4 s.
		int currentButton = 0;
		// while the buttons havent all been shown
		while (currentButton < buttons.Count) { 
			// show current button
			buttons[currentButton].GetComponent<SpriteRenderer>().enabled = true;
			// wait for speed seconds
			yield return new WaitForSeconds(speed);
			// hide current button
			buttons[currentButton].GetComponent<SpriteRenderer>().enabled = false;
			// move to next button
			currentButton++;
		}
		//after all buttons have been shown, we can now select all the buttons
		foreach (GameObject button in buttons) {
			// This re-enables colliders that buttonClick disabled in the previous round.
			button.GetComponent<Collider2D>().enabled = true;
		}
	}

	IEnumerator HideButtons() {
		yield return new WaitForSeconds(1);
		// Loops over all children because the list has been emptied or cleared by now. The
		// one-second wait keeps the last clicked tile visible.
		for (int i = 0; i < transform.childCount; i++)
		{
			transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().enabled = false;
		}
	}

	// called if we are making this button selection
	public void OnButtonClick(GameObject button) {
		// if this is the right button, remove it from list, continue game
		if (buttons[0] == button) {
			buttons.RemoveAt(0);
			if (buttons.Count == 0) {
				OnGameWin();
			}
		} else {	// else it is the wrong button and player loses
			OnGameLose();
		}
	}

	// if game won
	void OnGameWin() {
		print("you win");
		StartCoroutine(HideButtons());
		GameObject deadButterfly = GameObject.Find("dead_butterfly");
		deadButterfly.GetComponent<butterfly>().CreateButterfly();
	}

	// if game lost, make button selections unclickable
	void OnGameLose() {
		print("you lose");
		// Only unclicked tiles remain in the list; clicked ones already disabled themselves.
		foreach (GameObject button in buttons) {
			button.GetComponent<Collider2D>().enabled = false;
		}

		GameObject selectOne = GameObject.Find("boxOne");
		elementSelect resetOne = selectOne.GetComponent<elementSelect>();
		resetOne.reset();

		GameObject selectTwo = GameObject.Find("boxTwo");
		elementSelect resetTwo = selectTwo.GetComponent<elementSelect>();
		resetTwo.reset();
        
        GameObject selectThree = GameObject.Find("boxThree");
        elementSelect resetThree = selectThree.GetComponent<elementSelect>();
		resetThree.reset();
		StartCoroutine(HideButtons());
		buttons.Clear();
	}

}
