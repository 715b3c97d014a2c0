// The tests load the scene, click and run frames through the engine stand-in as the example does,
// and check what the scripts in src/ computed.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class GameTests {
	const double Step = 0.25;

	/// <summary>Loads the scene afresh, with the scripts' static fields as a new run has them.</summary>
	static void Load() {
		typeof(elementSelect).GetField("selectedElement", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		elementSelect.boxOneElement = elementSelect.boxTwoElement = elementSelect.boxThreeElement = null;
		Scene.Load();
		Engine.Frame(Step);
	}

	/// <summary>Clicks each object in turn, running one frame after each click.</summary>
	static void Click(params string[] names) {
		foreach (string name in names) {
			Assert.True(Engine.Click(name), name);
			Engine.Frame(Step);
		}
	}

	static void RunUntilIdle() {
		while (Engine.Waiting) {
			Engine.Frame(Step);
		}
	}

	static GameObject[] Tiles() {
		return Enumerable.Range(1, 4).Select(i => GameObject.Find("tile" + i)).ToArray();
	}

	static string Shown(string name) {
		Sprite sprite = GameObject.Find(name).GetComponent<SpriteRenderer>().sprite;
		return sprite == null ? null : sprite.name;
	}

	static string[] Wings(Transform wing) {
		return Enumerable.Range(1, 3).Select(i => wing.FindChild("butterfly_" + i).GetComponent<SpriteRenderer>().sprite.name).ToArray();
	}

	/// <summary>
	/// Runs the reveal to its end, checking that one tile shows at a time and none can be clicked,
	/// and returns the tile shown in each frame.
	/// </summary>
	static List<string> Reveal() {
		List<string> frames = new List<string>();
		do {
			GameObject[] visible = Tiles().Where(tile => tile.GetComponent<SpriteRenderer>().enabled).ToArray();
			Assert.Single(visible);
			Assert.All(Tiles(), tile => Assert.False(tile.GetComponent<Collider2D>().enabled));
			frames.Add(visible[0].name);
			Engine.Frame(Step);
		} while (Engine.Waiting);
		return frames;
	}

	[Fact]
	public void PlacingElementsFillsTheBoxAndHighlightsItsBackground() {
		Load();
		Click("boxOne");
		Assert.Null(Shown("boxOne"));
		Assert.Equal("regular", Shown("bgOne"));

		Click("Fire", "boxOne");
		Assert.Equal("Fire", Shown("boxOne"));
		Assert.Equal("highlight", Shown("bgOne"));
		Assert.Equal("regular", Shown("bgTwo"));
		Assert.Equal("Fire", elementSelect.boxOneElement);
	}

	[Fact]
	public void ThreePlacementsShowTheTilesOneAtATimeThenMakeThemClickable() {
		Load();
		// A box filled again counts once: all three boxes are needed.
		Click("Earth", "boxOne", "boxOne", "Fire", "boxOne", "boxTwo", "Spirit");
		Assert.False(Engine.Waiting);
		Click("boxThree");
		Assert.True(Engine.Waiting);

		GameObject hidden = Tiles().First(tile => !tile.GetComponent<SpriteRenderer>().enabled);
		Click(hidden.name);
		Assert.False(hidden.GetComponent<SpriteRenderer>().enabled);

		List<string> frames = Reveal();
		// One frame was used by the click above; speed 1 is four frames of 0.25 s for each tile.
		Assert.Equal(15, frames.Count);
		Assert.Equal(4, frames.Distinct().Count());
		Assert.All(frames.GroupBy(tile => tile).Skip(1), group => Assert.Equal(4, group.Count()));
		Assert.All(Tiles(), tile => Assert.True(tile.GetComponent<Collider2D>().enabled));
		Assert.All(Tiles(), tile => Assert.False(tile.GetComponent<SpriteRenderer>().enabled));
	}

	[Fact]
	public void WinningSummonsAButterflyInTheNextSlotAndUnlocksItsPicker() {
		Load();
		Assert.Null(GameObject.Find("Magma"));
		Click("Earth", "boxOne", "Fire", "boxTwo", "Spirit", "boxThree");
		Click(Reveal().Distinct().ToArray());
		RunUntilIdle();

		Transform slot = GameObject.Find("slot1").transform;
		Assert.Equal(1, slot.childCount);
		Transform summoned = slot.GetChild(0);
		Assert.Equal(new[] { "Earth wing 1", "Fire wing 2", "Spirit wing 3" }, Wings(summoned.FindChild("right")));
		Assert.Equal(new[] { "Earth wing 1", "Fire wing 2", "Spirit wing 3" }, Wings(summoned.FindChild("left").GetChild(0)));
		Assert.NotNull(GameObject.Find("Magma"));
		Assert.Null(GameObject.Find("Nature"));
		Assert.Null(Shown("boxOne"));
		Assert.Equal("regular", Shown("bgThree"));
		Assert.All(Tiles(), tile => Assert.False(tile.GetComponent<SpriteRenderer>().enabled));

		Click("Water", "boxOne", "Earth", "boxTwo", "Spirit", "boxThree");
		Click(Reveal().Distinct().ToArray());
		RunUntilIdle();
		Assert.Equal(1, slot.childCount);
		Assert.Equal(new[] { "Water wing 1", "Earth wing 2", "Spirit wing 3" }, Wings(GameObject.Find("slot2").transform.GetChild(0).FindChild("right")));
		Assert.NotNull(GameObject.Find("Nature"));

		// Winning with all four slots taken shows no unplaced butterfly, resets the boxes and brings
		// the dead butterfly back.
		for (int round = 3; round <= 5; round++) {
			Click("Earth", "boxOne", "Fire", "boxTwo", "Spirit", "boxThree");
			Click(Reveal().Distinct().ToArray());
			RunUntilIdle();
		}
		Assert.Equal("regular", Shown("bgOne"));
		Assert.NotNull(GameObject.Find("dead_butterfly"));
		Assert.DoesNotContain(Engine.Objects, go => go.name == "butterfly(Clone)" && go.transform.parent == null && go.activeInHierarchy);
	}

	[Fact]
	public void AWrongTileLosesResetsTheBoxesAndSummonsNothing() {
		Load();
		Click("Earth", "boxOne", "Fire", "boxTwo", "Spirit", "boxThree");
		List<string> order = Reveal().Distinct().ToList();
		Click(order[0]);
		Assert.True(Engine.Click(order[2]));

		Assert.All(Tiles(), tile => Assert.False(tile.GetComponent<Collider2D>().enabled));
		Assert.Equal("regular", Shown("bgOne"));
		Assert.Equal("regular", Shown("bgThree"));
		Assert.Null(Shown("boxTwo"));
		for (int frame = 0; frame < 3; frame++) {
			Engine.Frame(Step);
		}
		Assert.True(GameObject.Find(order[2]).GetComponent<SpriteRenderer>().enabled);
		Engine.Frame(Step);
		Assert.All(Tiles(), tile => Assert.False(tile.GetComponent<SpriteRenderer>().enabled));
		Assert.Equal(0, GameObject.Find("slot1").transform.childCount);
		Assert.Null(GameObject.Find("Magma"));
	}

	[Fact]
	public void CombiningElementsNeedsThreeDifferentKnownOnes() {
		Load();
		butterfly b = GameObject.Find("dead_butterfly").GetComponent<butterfly>();
		Assert.Equal("Magma", b.GetCombinedElement("Earth", "Fire", "Spirit"));
		Assert.Equal("Magma", b.GetCombinedElement("Spirit", "Earth", "Fire"));
		Assert.Equal("Nature", b.GetCombinedElement("Water", "Spirit", "Earth"));
		Assert.Equal("Mist", b.GetCombinedElement("Spirit", "Fire", "Water"));
		Assert.Equal("no element", b.GetCombinedElement("Fire", "Fire", "Spirit"));
		Assert.Equal("no element", b.GetCombinedElement(null, "Fire", "Spirit"));
		Assert.Equal("no element", b.GetCombinedElement("Earth", "Air", "Spirit"));
	}
}
