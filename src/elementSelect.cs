using UnityEngine;

/// <summary>
/// The same script runs on element pickers (isABox false) and on the three boxes (isABox true).
/// Static fields are shared by all of them.
/// </summary>
public class elementSelect : MonoBehaviour {

	public string element;
	// storing what element we selected for
	static private string selectedElement;
	//storing which elements for update purposes
	//selectElement only needed for one element, but here I am naming them uniquely
	static public string boxOneElement;
	static public string boxTwoElement;
	static public string boxThreeElement;
	// if this is a box for an element (true) or an element (false)
	public bool isABox;
	//sprites of elements
	private SpriteRenderer[] elementSprites;
	private GameObject theElements;
	public GameObject butterfly;
	public Sprite highlight, regular;
	public GameObject bgOne, bgTwo, bgThree;
	/// <summary>
	/// Only a box that is still empty adds one, so it takes all three boxes to reach 3.
	/// </summary>
	private static int elementCount = 0;
	private SpriteRenderer boxSprite;

	private GameObject deadButterfly;
	private butterfly b;

	// Use this for initialization
	void Start () {
		theElements = GameObject.Find("theElements");
		elementSprites = theElements.GetComponentsInChildren<SpriteRenderer>();
		boxSprite = GetComponent<SpriteRenderer>();
		// Every instance's Start sets the shared counter back to zero.
		elementCount = 0;

		deadButterfly = GameObject.Find("dead_butterfly");
		b = deadButterfly.GetComponent<butterfly>();
		b.magmaBox.SetActive(false);
		b.mistBox.SetActive(false);
		b.natureBox.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		// Every instance checks this. The first one to see 3 starts the game and zeroes the
		// counter, so it fires once per three placements.
		if (elementCount == 3) {
			GameObject memoryGame = GameObject.Find("MemoryGame");
			memoryGame.GetComponent<memoryGame>().StartGame();
			elementCount = 0;
		}
	}

	void OnMouseDown() {
		if ((element != null) && (!isABox)) {
			selectedElement = element;
		}
		// A box click does nothing until an element has been picked, and the pick stays for later
		// boxes.
		if (isABox && selectedElement != null) {
			// reset() uses boxSprite too, so Start assigns it as well.
			boxSprite = GetComponent<SpriteRenderer>();
			if (name == "boxOne") {
				boxOneElement = selectedElement;
				SpriteRenderer bgOneSprite = bgOne.GetComponent<SpriteRenderer>();
				if (bgOneSprite.sprite != highlight) {
					elementCount+=1;
				}
				bgOneSprite.sprite = highlight;
			}
			if (name == "boxTwo") {
				boxTwoElement = selectedElement;
				SpriteRenderer bgTwoSprite = bgTwo.GetComponent<SpriteRenderer>();
				if (bgTwoSprite.sprite != highlight) {
					elementCount+=1;
				}
				bgTwoSprite.sprite = highlight;
			}
			if (name == "boxThree") {
				boxThreeElement = selectedElement;
				SpriteRenderer bgThreeSprite = bgThree.GetComponent<SpriteRenderer>();
				if (bgThreeSprite.sprite != highlight) {
					elementCount+=1;
				}
				bgThreeSprite.sprite = highlight;
			}
			foreach (SpriteRenderer sprite in elementSprites) {
				// The picker's GameObject name must equal its element string for the sprite to be
				// copied.
				if (sprite.name == selectedElement) {
					boxSprite.sprite = sprite.sprite;
				}
			}
		}
	}

	/// <summary>
	/// Clears only this box's sprite but resets all three backgrounds. The static names and
	/// elementCount are unchanged.
	/// </summary>
	public void reset() {
		boxSprite.sprite = null;
		SpriteRenderer bgOneSprite = bgOne.GetComponent<SpriteRenderer>();
		bgOneSprite.sprite = regular;
		SpriteRenderer bgTwoSprite = bgTwo.GetComponent<SpriteRenderer>();
		bgTwoSprite.sprite = regular;
		SpriteRenderer bgThreeSprite = bgThree.GetComponent<SpriteRenderer>();
		bgThreeSprite.sprite = regular;
	}
}
