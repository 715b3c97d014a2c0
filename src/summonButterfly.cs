/*
 * Dresses a butterfly in three sprite layers taken from per-element source butterflies. Awake
 * caches the three layer renderers under this object's right wing, so it has to run before
 * makeButterfly. The public makeButterfly turns each element name into its source object. The
 * private overload then copies one layer from each source and duplicates the finished right wing
 * under the left wing.
 */
using System.Collections.Generic;
using UnityEngine;

public class summonButterfly : MonoBehaviour {

	private GameObject rightWing, butterflyOne, butterflyTwo, butterflyThree;
	private SpriteRenderer butterflyOneSprite, butterflyTwoSprite, butterflyThreeSprite;
	public RuntimeAnimatorController butterflyAnimator;

	public GameObject fireButterfly;
	public GameObject waterButterfly;
	public GameObject earthButterfly;
	public GameObject spiritButterfly;
	public GameObject magmaButterfly;
	public GameObject natureButterfly;
    public GameObject mistButterfly;

	private void Awake () {
		rightWing = transform.FindChild("right").gameObject;
		butterflyOne = rightWing.transform.FindChild("butterfly_1").gameObject;
		butterflyOneSprite = butterflyOne.GetComponent<SpriteRenderer>();
		butterflyTwo = rightWing.transform.FindChild("butterfly_2").gameObject;
		butterflyTwoSprite = butterflyTwo.GetComponent<SpriteRenderer>();
		butterflyThree = rightWing.transform.FindChild("butterfly_3").gameObject;
		butterflyThreeSprite = butterflyThree.GetComponent<SpriteRenderer>();
	}


	private static Dictionary<string, int> layerOneValues;

	private static Dictionary<string, int> layerTwoValues;

	private static Dictionary<string, int> layerThreeValues;

	/// <summary>
	/// Layer one comes only from the first source, layer two from the second and layer three from
	/// the third. So Earth, Fire, Water takes Earth's butterfly_1, Fire's butterfly_2 and Water's
	/// butterfly_3. Each argument must be non-null, since each one is dereferenced.
	/// </summary>
	private void makeButterfly(GameObject butterflyBG, GameObject butterflyDeco, GameObject butterflyEdge) {
		GameObject right_wing = butterflyBG.transform.FindChild("right").gameObject;
		GameObject butterfly_1 = right_wing.transform.FindChild("butterfly_1").gameObject;
		SpriteRenderer butter_1 = butterfly_1.GetComponent<SpriteRenderer>();

		right_wing = butterflyDeco.transform.FindChild("right").gameObject;
		GameObject butterfly_2 = right_wing.transform.FindChild("butterfly_2").gameObject;
		SpriteRenderer butter_2 = butterfly_2.GetComponent<SpriteRenderer>();

		right_wing = butterflyEdge.transform.FindChild("right").gameObject;
		GameObject butterfly_3 = right_wing.transform.FindChild("butterfly_3").gameObject;
		SpriteRenderer butter_3 = butterfly_3.GetComponent<SpriteRenderer>();

		butterflyOneSprite.sprite = butter_1.sprite;
		butterflyTwoSprite.sprite = butter_2.sprite;
		butterflyThreeSprite.sprite = butter_3.sprite;
		// The clone is made after the sprites are copied, so it carries the new layers. It appears
		// at world point (0, -0.93, 0) with no rotation, and SetParent keeps that world position
		// under the left wing.
		GameObject child = Instantiate(gameObject.transform.FindChild("right").gameObject
		     ,new Vector3(0, -.93f, 0), Quaternion.identity);
		     GameObject otherWing = gameObject.transform.FindChild("left").gameObject;
		     child.transform.SetParent(otherWing.transform);
	}

	/// <summary>
	/// Matching is exact and case-sensitive, and a name not listed here leaves its slot null.
	/// </summary>
	public void makeButterfly(string elementOne, string elementTwo, string elementThree) {
		GameObject one = null;
		GameObject two = null;
		GameObject three = null;

		switch(elementOne) {
			case "Fire":
				one = fireButterfly;
				break;
			case "Water":
				one = waterButterfly;
				break;
			case "Earth":
				one = earthButterfly;
				break;
			case "Spirit":
				one = spiritButterfly;
				break;
			case "Magma":
				one = magmaButterfly;
				break;
			case "Nature":
				one = natureButterfly;
				break;
			case "Mist":
				one = mistButterfly;
				break;	
		}
		switch(elementTwo) {
			case "Fire":
				two = fireButterfly;
				break;
			case "Water":
				two = waterButterfly;
				break;
			case "Earth":
				two = earthButterfly;
				break;
			case "Spirit":
				two = spiritButterfly;
				break;
			case "Magma":
				two = magmaButterfly;
				break;
			case "Nature":
				two = natureButterfly;
				break;
			case "Mist":
				two = mistButterfly;
				break;	
		}
		switch(elementThree) {
			case "Fire":
				three = fireButterfly;
				break;
			case "Water":
				three = waterButterfly;
				break;
			case "Earth":
				three = earthButterfly;
				break;
			case "Spirit":
				three = spiritButterfly;
				break;
			case "Magma":
				three = magmaButterfly;
				break;
			case "Nature":
				three = natureButterfly;
				break;
			case "Mist":
				three = mistButterfly;
				break;	
		}

		makeButterfly(one, two, three);
	}
}
