// Stand-ins for the outside services that the game's scripts reach: the Google sign-in service
// (GPlus), the billing side of "removeads" (Store) and the ad network (AdNetwork). None of them
// signs in, bills or shows anything here.
using UnityEngine;

/// <summary>Stand-in for the Google sign-in service: nobody is signed in.</summary>
public class GPlus {
	public static GPlus Instance = new GPlus();
	public void Create() { Debug.Log("GPlus: sign-in is not available here; nobody is signed in"); }
}

/// <summary>Stand-in for the store's billing: every purchase answers unpaid.</summary>
public class Store : MonoBehaviour {
	public static Store obj;
	void Start () { obj = this; }
	public void callNoAds() { Debug.Log("Store: the purchase did not complete; ads stay on"); }
}

/// <summary>Stand-in for the ad network: it logs the request and shows nothing.</summary>
public static class AdNetwork {
	public static void Show(string placement) { Debug.Log("AdNetwork: no ad shown for " + placement); }
}
