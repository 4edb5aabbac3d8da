/*
 * Covers start-up: BribeviaAdsManager reads its ad configuration from a primary URL, a backup URL
 * or the bundled Resources/ads.xml. It also covers the menu ad overlay, saving and reading ad
 * settings, the share buttons and the remove-ads purchase. Settings receives the primary and
 * backup locations, and each Config call pairs a piece of the config with the text the test wants
 * in its place. Tests then step Frames and check the manager's properties, AdIDs and the loaded
 * scene.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests : GameTest {
	[Fact]
	public void StartReadsTheConfigFromXmlUrlThenLoadsNextLevel() {
		// The served config has lcDelay changed to 2.5, which LCAdDelay must reflect. The backup
		// URL names a file the test never writes.
		Settings(Config("lcDelay=\"2\"", "lcDelay=\"2.5\""), "file:///missing/backup.xml");
		BribeviaAdsManager ads = Make<BribeviaAdsManager>("BribeviaAdsManager");
		Frames(0.5f);
		Assert.True(ads.IsMenuAdOn);
		Assert.Equal("0", ads.AppodealData);
		Assert.True(ads.IsNoAdsButton);
		Assert.Equal(2.5f, ads.LCAdDelay);
		Assert.Equal("http://localhost:8000/moregames", ads.MoreGamesURL);
		Assert.Equal("http://localhost:8000/exit", ads.ExitPageURL);
		Assert.Equal("localhost.moregames", ads.MoreGamesPackageName);
		Assert.Equal("LOCAL", ads.PromoCode);
		Assert.Equal("http://localhost:8000/left", ads.LevelFailPopup.LeftIconURL);
		// The next level waits: nothing at 0.5 s, Menu by 1.5 s, and the manager survives the
		// scene change.
		Assert.Equal("", Application.loadedLevelName);
		Frames(1);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.True(ads);
	}

	[Theory]
	[InlineData(true, true, false)]
	[InlineData(false, true, false)]
	[InlineData(true, false, false)]
	[InlineData(true, true, true)]
	[InlineData(true, false, true)]
	public void StartFallsBackToTheBackupThenTheLocalCopy(bool reachable, bool backupServed, bool malformed) {
		// GUID suffixes make each source's publisher name unique, so the assertion shows which
		// copy was read.
		string backup = "Backup " + System.Guid.NewGuid(), local = "Local " + System.Guid.NewGuid();
		string broken = malformed ? Config("</gameconfigs>", "") : null;
		// The primary is either a file URL that is never written or, when malformed, a config with
		// its closing tag removed. When no backup is served, the backup is the same broken or
		// unwritten location.
		Settings(broken ?? "file:///missing/ads.xml", backupServed ? Config("Local publisher", backup) : broken ?? "file:///missing/backup.xml");
		string localFile = Path.Combine(Application.dataPath, "Resources", "ads.xml");
		File.WriteAllText(localFile, File.ReadAllText(localFile).Replace("Local publisher", local));
		// When the network is unreachable, even a served backup must be skipped in favour of the
		// local copy.
		if (!reachable) Application.internetReachability = NetworkReachability.NotReachable;
		BribeviaAdsManager ads = Make<BribeviaAdsManager>("BribeviaAdsManager");
		Frames(2);
		Assert.Equal(reachable && backupServed ? backup : local, ads.PublisherName);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void OptionalTagsKeepTheirDefaultsAndPortraitGamesReadMg1() {
		// Swapping the Promo tag for AdDelay shows that PromoCode keeps its default while
		// AdDelayTime takes 7.5.
		Settings(Config("<Promo code=\"LOCAL\" />", "<AdDelay seconds=\"7.5\" />"), "");
		AdIDs.IsPortraitGame = true;
		// Saving before the manager starts lets it read the portrait flag, which selects the
		// portrait more-games URL.
		BribeviaReadXML.SaveAdDetails();
		BribeviaAdsManager ads = Make<BribeviaAdsManager>("BribeviaAdsManager");
		Frames(0.5f);
		Assert.Equal("PROMO2015", ads.PromoCode);
		Assert.Equal(7.5f, AdIDs.AdDelayTime);
		Assert.Equal("http://localhost:8000/moregames/portrait", ads.MoreGamesURL);
	}

	/// <summary>The MenuAd prefab, an engine asset: an image and a close button on the overlay.</summary>
	static BribeviaAdsManager ShowMenuAd() {
		GameObject prefab = new GameObject("MenuAd");
		foreach (string name in new[] { "image", "close" }) {
			GameObject child = new GameObject(name);
			child.AddComponent<Renderer>();
			child.AddComponent<MenuAdButtonHandler>();
			child.transform.parent = prefab.transform;
		}
		// The overlay prefab is registered under Prefabs/MenuAd.
		Resources.Add("Prefabs/MenuAd", prefab);
		Make<Camera>("Main Camera");
		// A three-byte temp file is served as the ad image in place of the localhost image URL.
		string image = Path.GetTempFileName();
		File.WriteAllBytes(image, new byte[] { 1, 2, 3 });
		Settings(Config("http://localhost:8000/menuad.png", new System.Uri(image).AbsoluteUri), "");
		BribeviaAdsManager ads = Make<BribeviaAdsManager>("BribeviaAdsManager");
		// While the ad shows, no scene loads even after 3 s.
		Frames(3);
		Assert.Equal("", Application.loadedLevelName);
		return ads;
	}

	[Fact]
	public void MenuAdIsBuiltToTheCameraAndItsTapOpensTheAdLink() {
		BribeviaAdsManager ads = ShowMenuAd();
		Renderer[] overlay = Object.FindObjectOfType<MenuAdButtonHandler>().transform.parent.gameObject.GetComponentsInChildren<Renderer>();
		// The image should be 10 units high and 160/9 ≈ 17.78 wide, a 16:9 area. The close button
		// sits at 80/9 - 1 ≈ 7.89, one unit in from the right edge.
		Assert.Equal(10f, overlay[0].transform.localScale.y);
		Assert.Equal(160f / 9, overlay[0].transform.localScale.x, 3);
		Assert.Same(ads.MenuAdTexture, overlay[0].material.mainTexture);
		Assert.Equal(80f / 9 - 1, overlay[1].transform.position.x, 3);
		// Tapping the image opens the market link and removes the overlay, and Menu loads on the
		// next frame.
		overlay[0].gameObject.SendMessage("OnMouseDown");
		Assert.Equal("http://localhost:8000/market", Application.openedURL);
		Assert.False(Object.FindObjectOfType<MenuAdButtonHandler>());
		Frames(0.1f);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void MenuAdCloseMovesOnAfterHalfASecond() {
		ShowMenuAd();
		// Close opens no URL and delays the scene change: nothing at 0.3 s, Menu by 0.6 s.
		GameObject.Find("close").SendMessage("OnMouseDown");
		Frames(0.3f);
		Assert.Equal("", Application.loadedLevelName);
		Assert.Null(Application.openedURL);
		Frames(0.3f);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void SaveAdDetailsWritesTheSettingsThatGetAdDetailsReads() {
		// These URLs are only stored and read back, never fetched.
		Settings("http://localhost:9/ads.xml", "http://localhost:9/backup.xml");
		AdIDs.Xml_ID = 7;
		AdIDs.IsPortraitGame = true;
		AdIDs.NextLevelLoadTime = 3.5f;
		AdIDs.GameCaption = "Caption";
		BribeviaReadXML.SaveAdDetails();
		// The saved fields are cleared before reading, so the asserts prove the values came from
		// storage.
		AdIDs.Xml_ID = 0;
		AdIDs.IsPortraitGame = false;
		AdIDs.GameCaption = AdIDs.XML_Url = null;
		// Read back on a device with another locale.
		System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
		BribeviaReadXML.GetAdDetails();
		Assert.Equal(7, AdIDs.Xml_ID);
		Assert.True(AdIDs.IsPortraitGame);
		Assert.Equal(3.5f, AdIDs.NextLevelLoadTime);
		Assert.Equal("Caption", AdIDs.GameCaption);
		Assert.Equal("http://localhost:9/ads.xml", AdIDs.XML_Url);
		Assert.Equal("Menu", AdIDs.NextLevel);
	}

	[Fact]
	public void ShareButtonsShareTheCaptionAndLink() {
		StartGame();
		// fb_Share and SHARE_ALL open the same share: text, and openedURL is cleared in between to
		// show SHARE_ALL sets its own.
		Tap("fb_Share");
		Assert.Equal("share:?text=Can%20you%20get%20through%20all%20thirty%20levels%3F%20http%3A%2F%2Flocalhost%3A8000%2Fgame", Application.openedURL);
		Application.openedURL = null;
		Tap("SHARE_ALL");
		Assert.StartsWith("share:?text=Can%20you", Application.openedURL);
		// WhatsApp uses its own scheme, with different text and a link that ends in the game's
		// share path.
		Tap("Whatsappbtn");
		Assert.StartsWith("whatsapp://send?text=It%27s%20hard%20to%20forget", Application.openedURL);
		Assert.EndsWith("http%3A%2F%2Fshare.example%2Fgame%2Fwa%2F", Application.openedURL);
	}

	[Fact]
	public void RemoveAdsReachesTheStoreWhichAnswersUnpaid() {
		BribeviaAdsManager ads = StartGame();
		Make<Store>("Store");
		Frames(0.1f);
		StringWriter output = new StringWriter();
		TextWriter console = System.Console.Out;
		// Console output is captured so the Store's purchase message can be checked, and the
		// original writer is put back before asserting.
		System.Console.SetOut(output);
		Tap("removeads");
		System.Console.SetOut(console);
		Assert.Contains("Store: the purchase did not complete", output.ToString());
		// After the unpaid answer, ads remain allowed and the no-ads button stays shown.
		Assert.True(ads.CanShowAd);
		Assert.True(ads.IsNoAdsButton);
	}
}
