using UnityEngine;

/// <summary>
/// The game's start, held by its first scene. It stays across scenes, reads the ad settings and
/// the config, then moves on to AdIDs.NextLevel.
/// </summary>
public class BribeviaAdsManager : BribeviaReadXML {

	public static BribeviaAdsManager Instance;

	void Awake () {
		Instance = this;
		DontDestroyOnLoad(gameObject);
		GetAdDetails();
		StartCoroutine(LoadXMLData());
	}

	public void ShowAd(GameState state) {
		if(CanShowAd){
			AdNetwork.Show(state.ToString());
		}
	}

	public void ShowMoreGames() {
		Application.OpenURL(MoreGamesURL);
	}

	/// <summary>
	/// Hands the game's caption and link to the device's share sheet.
	/// </summary>
	public void Share() {
		Application.OpenURL("share:?text=" + System.Uri.EscapeDataString(AdIDs.GameCaption + " " + AdIDs.GameUrl));
	}

	public void WhatsappShare(string text, string url) {
		Application.OpenURL("whatsapp://send?text=" + System.Uri.EscapeDataString(text + " " + url));
	}
}
