/*
 * Turns the three element names picked in the element boxes into a new butterfly. Start builds a
 * lookup from element bitmasks to combined-element names, and another from those names to
 * indicator objects. CreateButterfly reads the static picks on elementSelect and shows the
 * matching indicator. It then clones the template, has summonButterfly dress the clone and moves
 * it onto the first free slot from locations. Finally it resets the sprites of the three boxes,
 * and deadButterfly stays hidden until that is done.
 */
using System.Collections.Generic;
using UnityEngine;

public class butterfly : MonoBehaviour {
	/// <summary>
	/// Each value is a single bit, so any set of elements ORs into one distinct number.
	/// </summary>
	public enum Element
	{
		Earth = 1,
		Fire  = 2,
		Water = 4,
		Spirit = 8,
		Magma = 16
	}

	private string leftbox;
	private string rightbox;

	public GameObject defaultButterfly;
	public GameObject magmaBox;
	public GameObject natureBox;
	public GameObject earthBox;
	public GameObject fireBox;
	public GameObject spiritBox;
	public GameObject waterBox;
	public GameObject mistBox;
	public GameObject deadButterfly;


	/// <summary>
	/// Keys are element bitmasks, and only the three sets built in Start have entries.
	/// </summary>
	private Dictionary<uint, string> elementMap;
	private Dictionary<string, GameObject> boxElements; 

	// Use this for initialization
	void Start () {
		elementMap = new Dictionary<uint, string>();
		boxElements = new Dictionary<string, GameObject>();
		uint i;
		// Earth 1 | Fire 2 | Spirit 8 gives 11; Nature below is 13 and Mist is 14.
		i = (uint) Element.Earth | (uint) Element.Fire | (uint) Element.Spirit;
		elementMap[i] = "Magma";
		i = (uint) Element.Earth | (uint) Element.Water | (uint) Element.Spirit;
		elementMap[i] = "Nature";
		i = (uint) Element.Fire | (uint) Element.Water | (uint) Element.Spirit;
		elementMap[i] = "Mist";

		boxElements["Magma"] = magmaBox;
		boxElements["Mist"] = mistBox;
		boxElements["Nature"] = natureBox;

		defaultButterfly.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Order and repeats do not matter: Fire, Spirit, Earth also gives 11 and "Magma", while Earth,
	/// Earth, Spirit gives 9, which has no entry, so the result is "no element".
	/// </summary>
	public string GetCombinedElement(string one, string two, string three) {
		uint i = 0;
		if (one == "Earth" || two == "Earth" || three == "Earth") {
			i |= (uint)Element.Earth;
		}
		if (one == "Fire" || two == "Fire" || three == "Fire") {
			i |= (uint)Element.Fire;
		}
		if (one == "Water" || two == "Water" || three == "Water") {
			i |= (uint)Element.Water;
		}
		if (one == "Spirit" || two == "Spirit" || three == "Spirit") {
			i |= (uint)Element.Spirit;
		}

		print("this element thing = "+i);
		if (elementMap.ContainsKey(i)) {
			return elementMap[i];
		}
		return "no element";

	}


	/// <summary>
	/// Each call uses buttLocation[0], the next free location, while one remains.
	/// </summary>
	public void CreateButterfly() {
		deadButterfly.SetActive(false);
		// Start deactivated defaultButterfly, so the clone starts inactive and must be activated
		// for summonButterfly's Awake to run before makeButterfly is called.
		GameObject newButterfly = Instantiate(defaultButterfly);
		newButterfly.SetActive(true);

		string element = GetCombinedElement(elementSelect.boxOneElement, elementSelect.boxTwoElement, elementSelect.boxThreeElement);
		print(element);
		// "no element" is not a key, so a set with no match shows no indicator.
		if (boxElements.ContainsKey(element)) {
			Debug.Log("Making active: " + element);
			Debug.Log(boxElements[element]);
			boxElements[element].SetActive(true);
		}

		newButterfly.GetComponent<summonButterfly>().makeButterfly(elementSelect.boxOneElement,elementSelect.boxTwoElement,elementSelect.boxThreeElement);

		GameObject loc = GameObject.Find("locations");
		locations locScript = loc.GetComponent<locations>();
		if (locScript.buttLocation.Count > 0) {
			newButterfly.transform.position = locScript.buttLocation[0].transform.position;
			newButterfly.transform.localScale = locScript.buttLocation[0].transform.localScale;
			newButterfly.transform.rotation = locScript.buttLocation[0].transform.rotation;
			// Setting parent keeps the world transform just copied, and removing the slot
			// afterwards keeps the next butterfly from landing on the same spot.
			newButterfly.transform.parent = locScript.buttLocation[0].transform;
			locScript.buttLocation.RemoveAt(0);
		} else {
			// No free location is left, so the new butterfly is not shown.
			newButterfly.SetActive(false);
		}

		GameObject selectOne = GameObject.Find("boxOne");
		elementSelect resetOne = selectOne.GetComponent<elementSelect>();
		// Putting the backgrounds back to the regular sprite lets elementSelect count each box
		// again on its next pick.
		resetOne.reset();

		GameObject selectTwo = GameObject.Find("boxTwo");
		elementSelect resetTwo = selectTwo.GetComponent<elementSelect>();
		resetTwo.reset();
        
        GameObject selectThree = GameObject.Find("boxThree");
        elementSelect resetThree = selectThree.GetComponent<elementSelect>();
		resetThree.reset();

		deadButterfly.SetActive(true);
	}

}
