using UnityEngine;

/// <summary>
/// On the menu ad overlay's image and its close button, the children of the MenuAd prefab. A tap on
/// the button named "close" closes the ad, a tap on the image opens the advertised link; either
/// removes the overlay.
/// </summary>
public class MenuAdButtonHandler : MonoBehaviour {

	void OnMouseDown() {
		if(gameObject.name == "close"){
			BribeviaAdsManager.Instance.CloseMenuAd();
		}else{
			BribeviaAdsManager.Instance.LoadMarketURL();
		}
		Destroy(transform.parent.gameObject);
	}
}
