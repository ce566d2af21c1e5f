// The host's part of each scene. Engine scenes and prefabs are not written as Unity files: this
// builds in code the named objects that the scripts look up. The tests build their scenes here too.
using System;
using Sevens;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	// Empties the engine's scene and builds the one named by args; false for a name it doesn't know.
	public static bool Build(string[] args) {
		PlayerLoop.Reset();
		switch (args.Length > 0 ? args[0] : string.Empty) {
		case "sprite":
			new GameObject("SP", typeof(SpriteRenderer));
			new GameObject("SpriteSwapper", typeof(SpriteSwapper));
			return true;
		case "sevens":
			BuildSevens();
			return true;
		case "http" when args.Length > 1:
			new GameObject("HttpTextLoader", typeof(HttpTextLoader)).GetComponent<HttpTextLoader>().url = args[1];
			return true;
		}
		return false;
	}

	static GameObject Make(string name, Transform parent, Vector3 position, params Type[] components) {
		GameObject o = new GameObject(name, components);
		o.transform.SetParent(parent);
		o.transform.position = position;
		return o;
	}

	// Main places the cards, hand slots and table slots itself; the rest is a plain layout.
	static void BuildSevens() {
		Make("Main Camera", null, new Vector3(0, 10, -8), typeof(Camera));
		Transform canvas = Make("Canvas", null, Vector3.up).transform;
		Make("PassButton", canvas, Vector3.up, typeof(Button));
		foreach (string panel in new[] { "Panel", "Panel2", "PanelE", "Panel2E" }) {
			Transform p = Make(panel, canvas, Vector3.up).transform;
			Make("Start", p, Vector3.up, typeof(Button));
			Make("End", p, Vector3.up, typeof(Button));
			if (!panel.StartsWith("Panel2"))
				Make("Text", p, Vector3.up, typeof(Text));
		}
		string[] characters = { "unitychan", "halfup_sailor", "Alicia_solid" };
		Vector3[] seats = { new Vector3(0, 0, -7), new Vector3(-7, 0, 0), new Vector3(0, 0, 6), new Vector3(7, 0, 0) };
		for (int i = 0; i < 4; i++) {
			Make("Text" + i, canvas, Vector3.up, typeof(Text));
			Make(i == 0 ? "Cube" : "Cube" + i, null, seats[i] + Vector3.up);
			Make("Active" + i, null, seats[i] * 0.8f, typeof(Renderer));
			if (i > 0)
				Make(characters[i - 1], null, seats[i], typeof(Animator), typeof(Player)).transform.rotation = Quaternion.Euler(0, 90 * i, 0);
		}
		Make("Cards", null, Vector3.up);
		Make("Yama", null, new Vector3(3, 0, 2));
		Main main = Make("Main", null, Vector3.up, typeof(Main), typeof(AudioSource)).GetComponent<Main>();
		main.seClip1 = new AudioClip();
		main.seClip2 = new AudioClip();
		main.seClip3 = new AudioClip();
		main.seClip4 = new AudioClip();
		main.seClip5 = new AudioClip();
		PlayerLoop.Prefab("Card", typeof(Renderer));
		PlayerLoop.Prefab("CardPos", typeof(Collider));
		PlayerLoop.Prefab("baCardPos");
		PlayerLoop.Prefab("Text", typeof(TextMesh));
	}
}
