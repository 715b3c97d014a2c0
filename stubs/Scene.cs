// A stand-in for the game's scene file, which Unity would load: it creates, through the engine
// stand-in, the objects that the scripts find by name and the references their public fields hold.
// The art is blank placeholder sprites named after what they show.
using UnityEngine;

public static class Scene {
	static readonly string[] elements = { "Earth", "Fire", "Water", "Spirit", "Magma", "Nature", "Mist" };

	/// <summary>Empties the engine's scene and loads this one.</summary>
	public static void Load() {
		GameObject theElements = new GameObject("theElements");
		foreach (string element in elements) {
			GameObject picker = Make(element, theElements, element);
			elementSelect select = picker.AddComponent<elementSelect>();
			select.element = element;
			picker.AddComponent<Collider2D>();
		}

		Sprite highlight = new Sprite("highlight"), regular = new Sprite("regular");
		GameObject[] backgrounds = { Make("bgOne", null, "regular"), Make("bgTwo", null, "regular"), Make("bgThree", null, "regular") };
		GameObject[] boxes = { Make("boxOne", null, null), Make("boxTwo", null, null), Make("boxThree", null, null) };
		foreach (GameObject box in boxes) {
			elementSelect select = box.AddComponent<elementSelect>();
			select.isABox = true;
			select.highlight = highlight;
			select.regular = regular;
			select.bgOne = backgrounds[0];
			select.bgTwo = backgrounds[1];
			select.bgThree = backgrounds[2];
			box.AddComponent<Collider2D>();
		}

		GameObject defaultButterfly = Wings("butterfly", null);
		new GameObject("left").transform.SetParent(defaultButterfly.transform);
		summonButterfly summon = defaultButterfly.AddComponent<summonButterfly>();
		summon.earthButterfly = Wings("Earth butterfly", "Earth");
		summon.fireButterfly = Wings("Fire butterfly", "Fire");
		summon.waterButterfly = Wings("Water butterfly", "Water");
		summon.spiritButterfly = Wings("Spirit butterfly", "Spirit");
		summon.magmaButterfly = Wings("Magma butterfly", "Magma");
		summon.natureButterfly = Wings("Nature butterfly", "Nature");
		summon.mistButterfly = Wings("Mist butterfly", "Mist");

		GameObject deadButterfly = Make("dead_butterfly", null, "dead butterfly");
		butterfly dead = deadButterfly.AddComponent<butterfly>();
		dead.deadButterfly = deadButterfly;
		dead.defaultButterfly = defaultButterfly;
		dead.earthBox = Picker(theElements, "Earth");
		dead.fireBox = Picker(theElements, "Fire");
		dead.waterBox = Picker(theElements, "Water");
		dead.spiritBox = Picker(theElements, "Spirit");
		dead.magmaBox = Picker(theElements, "Magma");
		dead.natureBox = Picker(theElements, "Nature");
		dead.mistBox = Picker(theElements, "Mist");

		GameObject tiles = new GameObject("MemoryGame");
		tiles.AddComponent<memoryGame>().speed = 1;
		for (int i = 1; i <= 4; i++) {
			// Tiles stay hidden but while the order is shown or after a click.
			GameObject tile = Make("tile" + i, tiles, "tile" + i);
			tile.GetComponent<SpriteRenderer>().enabled = false;
			tile.AddComponent<Collider2D>().enabled = false;
			tile.AddComponent<buttonClick>();
		}

		GameObject slots = new GameObject("locations");
		slots.AddComponent<locations>();
		for (int i = 1; i <= 4; i++) {
			GameObject slot = new GameObject("slot" + i);
			slot.transform.SetParent(slots.transform);
			slot.transform.position = new Vector3(2 * i - 5, 3, 0);
		}

		Engine.Load(theElements, backgrounds[0], backgrounds[1], backgrounds[2], boxes[0], boxes[1], boxes[2],
			deadButterfly, defaultButterfly, tiles, slots);
	}

	/// <summary>An object under parent with a SpriteRenderer showing sprite (none when null).</summary>
	static GameObject Make(string name, GameObject parent, string sprite) {
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent == null ? null : parent.transform);
		go.AddComponent<SpriteRenderer>().sprite = sprite == null ? null : new Sprite(sprite);
		return go;
	}

	/// <summary>An object whose child "right" holds butterfly_1 to butterfly_3, showing element's wing layers.</summary>
	static GameObject Wings(string name, string element) {
		GameObject go = new GameObject(name);
		GameObject right = new GameObject("right");
		right.transform.SetParent(go.transform);
		for (int layer = 1; layer <= 3; layer++) {
			Make("butterfly_" + layer, right, element == null ? null : element + " wing " + layer);
		}
		return go;
	}

	static GameObject Picker(GameObject theElements, string element) {
		return theElements.transform.FindChild(element).gameObject;
	}
}
