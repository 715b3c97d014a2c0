// The example host: loads the scene, runs its frames and clicks the objects named on standard input,
// one a line, printing each sprite that appears, disappears or changes as "path: sprite".
using System;
using System.Collections.Generic;
using UnityEngine;

static class Program {
	const double FrameSeconds = 0.25;
	static readonly Dictionary<string, string> shown = new Dictionary<string, string>();

	static void Main() {
		Scene.Load();
		Frame();
		string line;
		while ((line = Console.ReadLine()) != null) {
			line = line.Trim();
			if (line.Length == 0) {
				continue;
			}
			Console.WriteLine("> " + line);
			if (!Engine.Click(line)) {
				Console.WriteLine("nothing named " + line + " is on the screen");
				continue;
			}
			do {
				Frame();
			} while (Engine.Waiting);
		}
	}

	static void Frame() {
		Engine.Frame(FrameSeconds);
		foreach (GameObject go in Engine.Objects) {
			SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
			if (renderer == null) {
				continue;
			}
			string path = go.name;
			for (Transform parent = go.transform.parent; parent != null; parent = parent.parent) {
				path = parent.name + "/" + path;
			}
			string now = go.activeInHierarchy && renderer.enabled && renderer.sprite != null ? renderer.sprite.name : "hidden";
			string before;
			if ((shown.TryGetValue(path, out before) ? before : "hidden") != now) {
				shown[path] = now;
				Console.WriteLine(path + ": " + now);
			}
		}
	}
}
