// Does the engine's part for the game's first scene: builds its objects, then steps the player
// loop until the game loads its next scene.
using System;
using UnityEngine;

static class Program {
	static int Main() {
		new GameObject("Main Camera").AddComponent<Camera>();
		new GameObject("BribeviaAdsManager").AddComponent<BribeviaAdsManager>();
		for (int frame = 0; frame < 600 && Application.loadedLevelName == ""; frame++) Engine.Step(0.1f);
		if (Application.loadedLevelName == "") {
			Console.Error.WriteLine("No scene was loaded.");
			return 1;
		}
		BribeviaAdsManager ads = BribeviaAdsManager.Instance;
		Console.WriteLine("Loaded scene: " + Application.loadedLevelName);
		Console.WriteLine("Publisher: " + ads.PublisherName);
		Console.WriteLine("More games: " + ads.MoreGamesURL);
		Console.WriteLine("Menu ad: " + (ads.IsMenuAdOn ? "on" : "off"));
		Console.WriteLine("Promo code: " + ads.PromoCode);
		return 0;
	}
}
