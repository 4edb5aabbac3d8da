using UnityEngine;

/// <summary>
/// Base of BribeviaReadXML: the more-games and exit page links that the config sets.
/// </summary>
public class BribeviaMoreGames : MonoBehaviour {
	[HideInInspector]public string MoreGamesURL;
	[HideInInspector]public string ExitPageURL;
}
