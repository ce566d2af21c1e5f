// The host's part of each scene. Engine scenes and prefabs are not written as Unity files: this
// builds in code the named objects that the scripts look up. The tests build their scenes here too.
using UnityEngine;

public static class Scenes {
	// Empties the engine's scene and builds the one named by args; false for a name it doesn't know.
	public static bool Build(string[] args) {
		PlayerLoop.Reset();
		switch (args.Length > 0 ? args[0] : string.Empty) {
		case "sprite":
			new GameObject("SP", typeof(SpriteRenderer));
			new GameObject("SpriteSwapper", typeof(SpriteSwapper));
			return true;
		case "http" when args.Length > 1:
			new GameObject("HttpTextLoader", typeof(HttpTextLoader)).GetComponent<HttpTextLoader>().url = args[1];
			return true;
		}
		return false;
	}
}
