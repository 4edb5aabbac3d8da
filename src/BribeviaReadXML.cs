/*
 * Loads a remote XML config at startup and copies its values into public fields that other scripts
 * read, then either shows a full-screen menu ad or loads the next scene. LoadXMLData fills the
 * static xmlDoc, and readDataToVariables reads it. ReadPopupData fills three AdDetails and starts
 * one download coroutine per popup. showMenuAd and LoadMarketURL read xmlDoc again later, so they
 * need it loaded first. The static SaveAdDetails and GetAdDetails write and read a separate
 * settings file of static AdIDs values, and IsInternetAvailable gates the network paths.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
using System.Globalization;

public class BribeviaReadXML : BribeviaMoreGames {

	[HideInInspector]public string AdmobXmlData = string.Empty;
	[HideInInspector]public string AppodealData = string.Empty;

	/// <summary>
	/// Static, so all instances share it; set by LoadXMLData or LoadLocalXML and read by every
	/// lookup on the downloaded config in this class.
	/// </summary>
	internal static  XmlDocument xmlDoc;
	[HideInInspector]public bool CanShowAd = true;
	/// <summary>
	/// Set once the menu ad image has downloaded; showMenuAd returns at once when it is true, so
	/// one instance builds the ad at most once.
	/// </summary>
	bool isMenuAdShown;

	/// <summary>
	/// The raw st attribute of this game's node; readDataToVariables splits it on underscores into
	/// the menu ad flag, the two ad data strings and the no-ads flag.
	/// </summary>
	[HideInInspector]public string CurrentIDInfo;

	/// <summary>
	/// Copied verbatim from the popupst, popupstLeft and popupstRight attributes; nothing in this
	/// class parses them.
	/// </summary>
	[HideInInspector]public string CurrentIDPopupInfo;
	[HideInInspector]public string CurrentIDLeftPopupInfo;
	[HideInInspector]public string CurrentIDRightPopupInfo;

	[HideInInspector]public string MenuAdImageURL;

	[HideInInspector]public bool IsMenuAdOn;

	[HideInInspector]public bool IsChartboostOn;

	[HideInInspector] public bool IsNoAdsButton;

	[HideInInspector] public Texture2D MenuAdTexture;

	[HideInInspector] public Texture2D MoreGamesPopupTexture;

	[HideInInspector]public string MoreGamesPackageName;

	/// <summary>
	/// Default kept only until readDataToVariables overwrites it from the publisher node.
	/// </summary>
	[HideInInspector] public string PublisherName = "Bribevia";

	/// <summary>
	/// Stays at this default when the config has no Promo node, since that read is optional.
	/// </summary>
	[HideInInspector]public string PromoCode = "PROMO2015";

	[HideInInspector]public bool NeedMoreGames;

	/// <summary>
	/// Replaced by a new instance on each ReadPopupData call; its textures stay null until the
	/// matching download coroutine succeeds.
	/// </summary>
	public AdDetails MenuPopup;

	public AdDetails LevelFailPopup;

	public AdDetails LevelCompletePopup;


	/// <summary>
	/// Parsed from lcDelay and lfDelay on this game's node; a missing attribute throws before the
	/// later fields are read.
	/// </summary>
	[HideInInspector]public float LCAdDelay;
	[HideInInspector]public float LFAdDelay;

	/// <summary>
	/// Coroutine run at startup. It fetches the config from the main URL, falls back to the backup
	/// URL on an error or a body that is not XML, and uses the bundled copy when offline or when
	/// both fail. readDataToVariables then runs on the parsed document; without one, the next scene
	/// loads after NextLevelLoadTime.
	/// </summary>
	public IEnumerator LoadXMLData()
	{
		// Yields once, so the rest of the work runs on a later frame rather than inside the
		// caller's frame.
		yield return new WaitForSeconds(0);
		if (IsInternetAvailable())
		{		
			WWW www = new WWW (AdIDs.XML_Url);
			yield return www;
			// An HTTP success alone is not enough: the body must also parse, or the backup URL is
			// tried next.
			if(www.error == null && IsWellFormed(www.text))
			{
				xmlDoc = new XmlDocument();
				// With no resolver, LoadXml does not fetch external resources such as a DTD named
				// in the downloaded text.
				xmlDoc.XmlResolver = null;
				xmlDoc.LoadXml(www.text);
			}
			else
			{
				www = new WWW(AdIDs.Backup_XML_Url);
				yield return www;
				if(www.error == null && IsWellFormed(www.text))
				{
					xmlDoc = new XmlDocument();
					xmlDoc.XmlResolver = null;
					xmlDoc.LoadXml(www.text);
				}
				else
				{
					LoadLocalXML();
				}
			}
		}
		else 
		{
			LoadLocalXML();
		}

		// LoadLocalXML sets xmlDoc to a new empty document before loading, so if that load failed,
		// DocumentElement is null here and the scene loads without reading any fields.
		if(xmlDoc.DocumentElement == null)
		{
			StartCoroutine(LoadNextLevel(AdIDs.NextLevelLoadTime));
			yield break;
		}
		readDataToVariables();	
	}

	/// <summary>
	/// Parses the text into a throwaway document only as a test; the caller then parses the same
	/// text again into xmlDoc.
	/// </summary>
	static bool IsWellFormed(string text)
	{
		try
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.LoadXml(text);
			return true;
		}
		catch(XmlException)
		{
			return false;
		}
	}
	
	/// <summary>
	/// Reads from the node named g followed by AdIDs.Xml_ID under gameconfigs; for example, Xml_ID
	/// 7 selects gameconfigs/g7. Every node and attribute read here without a Count check must
	/// exist, or [0] or .Value throws and the method stops before the menu ad or scene load is
	/// started.
	/// </summary>
	void readDataToVariables()
	{
		CurrentIDInfo = xmlDoc.SelectNodes("gameconfigs/g"+AdIDs.Xml_ID)[0].Attributes.GetNamedItem("st").Value;
		CurrentIDPopupInfo = xmlDoc.SelectNodes("gameconfigs/g"+AdIDs.Xml_ID)[0].Attributes.GetNamedItem("popupst").Value;
		CurrentIDLeftPopupInfo = xmlDoc.SelectNodes("gameconfigs/g"+AdIDs.Xml_ID)[0].Attributes.GetNamedItem("popupstLeft").Value;
		CurrentIDRightPopupInfo = xmlDoc.SelectNodes("gameconfigs/g"+AdIDs.Xml_ID)[0].Attributes.GetNamedItem("popupstRight").Value;
		
		// Decimals are written with a dot, whatever the device's locale.
		LCAdDelay = float.Parse(xmlDoc.SelectNodes("gameconfigs/g"+AdIDs.Xml_ID)[0].Attributes.GetNamedItem("lcDelay").Value, CultureInfo.InvariantCulture);
		LFAdDelay = float.Parse(xmlDoc.SelectNodes("gameconfigs/g"+AdIDs.Xml_ID)[0].Attributes.GetNamedItem("lfDelay").Value, CultureInfo.InvariantCulture);
		
		PublisherName = xmlDoc.SelectNodes("gameconfigs/publisher")[0].Attributes.GetNamedItem("name").Value;
		MoreGamesPackageName = xmlDoc.SelectNodes("gameconfigs/MoreGames")[0].Attributes.GetNamedItem("url").Value;
		// bool.Parse accepts only true or false, ignoring case, so need must hold one of those
		// words.
		NeedMoreGames = bool.Parse(xmlDoc.SelectNodes("gameconfigs/MoreGames")[0].Attributes.GetNamedItem("need").Value);
		
		// Promo is optional; without the node, PromoCode keeps its default.
		if(xmlDoc.SelectNodes("gameconfigs/Promo").Count > 0)
		PromoCode = xmlDoc.SelectNodes("gameconfigs/Promo")[0].Attributes.GetNamedItem("code").Value;

		Debug.Log("current id info : " + CurrentIDInfo + " :: "+ PromoCode);

		// st must hold at least four underscore-separated parts, or IDInfoParts[3] throws. For
		// example, "1_a_b_0" turns the menu ad on, sets AppodealData to "a" and AdmobXmlData to "b",
		// and leaves the no-ads button off.
		string[] IDInfoParts = CurrentIDInfo.Split('_');
		if (IDInfoParts[0] == "1")
		{
			BribeviaDebug.Log ("Menu Ad true");
			IsMenuAdOn = true;
		}
		AppodealData = IDInfoParts[1];	
		AdmobXmlData = IDInfoParts[2];
		if (IDInfoParts[3] == "1") {
						IsNoAdsButton = true;	
		}

		// Portrait games read the mg1 node and landscape games read the mg2 node; both must have
		// linkto and exitlinkto.
		if (AdIDs.IsPortraitGame)
		{
			MoreGamesURL = xmlDoc.SelectNodes("gameconfigs/mg1")[0].Attributes.GetNamedItem("linkto").Value;
			ExitPageURL = xmlDoc.SelectNodes("gameconfigs/mg1")[0].Attributes.GetNamedItem("exitlinkto").Value;
		}
		else
		{
			MoreGamesURL = xmlDoc.SelectNodes("gameconfigs/mg2")[0].Attributes.GetNamedItem("linkto").Value;
			ExitPageURL = xmlDoc.SelectNodes("gameconfigs/mg2")[0].Attributes.GetNamedItem("exitlinkto").Value;
		}
		// AdDelay is optional and, when present, overwrites the static AdIDs.AdDelayTime; for
		// example, seconds="2.5" gives 2.5 on any locale.
		if(xmlDoc.SelectNodes("gameconfigs/AdDelay").Count > 0)
		{
			string timeString = xmlDoc.SelectNodes("gameconfigs/AdDelay")[0].Attributes.GetNamedItem("seconds").Value;
			AdIDs.AdDelayTime = float.Parse(timeString, CultureInfo.InvariantCulture);
		}
		// Starts the three icon downloads; they run alongside the menu ad and scene load below and
		// are not awaited.
		ReadPopupData();

		// With the ad on and a connection, the scene change is left to showMenuAd, LoadMarketURL
		// or CloseMenuAd; otherwise the next scene loads after NextLevelLoadTime.
		if (IsMenuAdOn && IsInternetAvailable()) 
		{
			StartCoroutine(showMenuAd());
		}
		else
		{
			StartCoroutine(LoadNextLevel(AdIDs.NextLevelLoadTime));
		}

		// Runs once the coroutines above have been started, not once they finish.
		GPlus.Instance.Create();	
	}

	/// <summary>
	/// Each of the three popup nodes must exist with all four attributes. Each texture coroutine
	/// starts right after its popup's URLs are set, because a coroutine runs up to its first yield
	/// at once and so creates its WWW from those URLs immediately.
	/// </summary>
	public void ReadPopupData()
	{
		MenuPopup = new AdDetails();
		LevelCompletePopup = new AdDetails();
		LevelFailPopup = new AdDetails();

		MenuPopup.LeftIconURL = xmlDoc.SelectNodes("gameconfigs/menupopup")[0].Attributes.GetNamedItem("leftlinkto").Value;
		MenuPopup.RightIconURL = xmlDoc.SelectNodes("gameconfigs/menupopup")[0].Attributes.GetNamedItem("rightlinkto").Value;
		MenuPopup.LeftIconTextureURL = xmlDoc.SelectNodes("gameconfigs/menupopup")[0].Attributes.GetNamedItem("lefticonlinkto").Value;
		MenuPopup.RightIconTextureURL = xmlDoc.SelectNodes("gameconfigs/menupopup")[0].Attributes.GetNamedItem("righticonlinkto").Value;
		StartCoroutine(saveMenuTextures());

		LevelCompletePopup.LeftIconURL = xmlDoc.SelectNodes("gameconfigs/levelcompletepopup")[0].Attributes.GetNamedItem("leftlinkto").Value;
		LevelCompletePopup.RightIconURL = xmlDoc.SelectNodes("gameconfigs/levelcompletepopup")[0].Attributes.GetNamedItem("rightlinkto").Value;
		LevelCompletePopup.LeftIconTextureURL = xmlDoc.SelectNodes("gameconfigs/levelcompletepopup")[0].Attributes.GetNamedItem("lefticonlinkto").Value;
		LevelCompletePopup.RightIconTextureURL = xmlDoc.SelectNodes("gameconfigs/levelcompletepopup")[0].Attributes.GetNamedItem("righticonlinkto").Value;
		StartCoroutine(saveLevelCompleteTextures());

		LevelFailPopup.LeftIconURL = xmlDoc.SelectNodes("gameconfigs/levelfailpopup")[0].Attributes.GetNamedItem("leftlinkto").Value;
		LevelFailPopup.RightIconURL = xmlDoc.SelectNodes("gameconfigs/levelfailpopup")[0].Attributes.GetNamedItem("rightlinkto").Value;
		LevelFailPopup.LeftIconTextureURL = xmlDoc.SelectNodes("gameconfigs/levelfailpopup")[0].Attributes.GetNamedItem("lefticonlinkto").Value;
		LevelFailPopup.RightIconTextureURL = xmlDoc.SelectNodes("gameconfigs/levelfailpopup")[0].Attributes.GetNamedItem("righticonlinkto").Value;
		StartCoroutine(saveLevelFailTextures());
	}

	

	/// <summary>
	/// Downloads the left icon and then the right icon, one after the other; a failed download
	/// leaves that texture null and does not stop the other.
	/// </summary>
	public IEnumerator saveMenuTextures()
	{
		WWW www = new WWW (MenuPopup.LeftIconTextureURL);
		yield return www;
		if(www.error == null)
		{
			MenuPopup.LeftIconTexture = www.texture;
		}

		www = new WWW (MenuPopup.RightIconTextureURL);
		yield return www;
		if(www.error == null)
		{
			MenuPopup.RightIconTexture = www.texture;
		}
	}

	/// <summary>
	/// Same sequence as saveMenuTextures, applied to LevelCompletePopup.
	/// </summary>
	public IEnumerator saveLevelCompleteTextures()
	{
		WWW www = new WWW (LevelCompletePopup.LeftIconTextureURL);
		yield return www;
		if(www.error == null)
		{
			LevelCompletePopup.LeftIconTexture = www.texture;
		}
		
		www = new WWW (LevelCompletePopup.RightIconTextureURL);
		yield return www;
		if(www.error == null)
		{
			LevelCompletePopup.RightIconTexture = www.texture;
		}
	}

	/// <summary>
	/// Same sequence as saveMenuTextures, applied to LevelFailPopup.
	/// </summary>
	public IEnumerator saveLevelFailTextures()
	{
		WWW www = new WWW (LevelFailPopup.LeftIconTextureURL);
		yield return www;
		if(www.error == null)
		{
			LevelFailPopup.LeftIconTexture = www.texture;
		}
		
		www = new WWW (LevelFailPopup.RightIconTextureURL);
		yield return www;
		if(www.error == null)
		{
			LevelFailPopup.RightIconTexture = www.texture;
		}
	}


	/// <summary>
	/// Waits waitTime seconds, then loads the scene named by AdIDs.NextLevel; it only works when
	/// started with StartCoroutine.
	/// </summary>
	public IEnumerator LoadNextLevel(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		Application.LoadLevel(AdIDs.NextLevel);
	}
	
	
	/// <summary>
	/// Picks img1 for portrait or img2 for landscape from the mpad node, downloads that image and
	/// builds the ad object; on a download error it loads the next scene after NextLevelLoadTime
	/// instead.
	/// </summary>
	IEnumerator showMenuAd()
	{
		if(isMenuAdShown) yield break;
		if (AdIDs.IsPortraitGame)
		{
			MenuAdImageURL  = xmlDoc.SelectNodes("gameconfigs/mpad")[0].Attributes.GetNamedItem("img1").Value;
		}
		else
		{
			MenuAdImageURL  = xmlDoc.SelectNodes("gameconfigs/mpad")[0].Attributes.GetNamedItem("img2").Value;
		}
		
		WWW www = new WWW(MenuAdImageURL);
		yield return www;
		if (www.error == null) 
		{			
			MenuAdTexture = www.texture;			
			isMenuAdShown = true;
			createObj();
		}
		else
		{
			StartCoroutine(LoadNextLevel(AdIDs.NextLevelLoadTime));
		}
	}

	/// <summary>
	/// Starts the scene load with zero delay and then opens the mpad linkto URL; the load itself
	/// happens on a later frame, after OpenURL has run.
	/// </summary>
	public void LoadMarketURL()
	{
		string targetURL = xmlDoc.SelectNodes("gameconfigs/mpad")[0].Attributes.GetNamedItem("linkto").Value;
		StartCoroutine(LoadNextLevel(0));
		Application.OpenURL(targetURL);
	}

	public void CloseMenuAd()
	{
		// Leaves half a second before the next scene loads.
		StartCoroutine(LoadNextLevel(0.5f));
	}
	
	/// <summary>
	/// Does nothing if a MenuAdButtonHandler already exists. Otherwise it instantiates the MenuAd
	/// prefab and expects at least two renderers among its children: the first fills the main
	/// camera's view and shows MenuAdTexture, and the second is moved to the right side.
	/// </summary>
	void createObj()
	{
		if(FindObjectOfType<MenuAdButtonHandler>()){return;}
		GameObject adObj = Instantiate(Resources.Load("Prefabs/MenuAd")) as GameObject;
		Renderer[] adObjRen = adObj.GetComponentsInChildren<Renderer>();

		// An orthographic camera sees 2 × orthographicSize world units vertically and aspect times
		// that horizontally; for example, size 5 at 16:9 gives h 10 and w about 17.78.
		float h = Camera.main.orthographicSize * 2f;
		float w = Camera.main.aspect * h;
		adObjRen[0].transform.localScale = new Vector3 (w, h, 1);

		adObjRen[0].material.mainTexture = MenuAdTexture;
		// Puts the second renderer one of its own x-scale widths in from the right edge of the
		// view, measured from world x 0; with w 17.78 and scale 1, it lands at 7.89.
		adObjRen[1].transform.position =  new Vector3 (w / 2 - adObjRen[1].transform.localScale.x, adObjRen[1].transform.position.y, adObjRen[1].transform.position.z);
	}

	void LoadLocalXML()
	{		
		try
		{
			xmlDoc = new XmlDocument();
			// Resources.Load takes a path without its extension, so a trailing .xml is cut off and
			// the shortened name is written back to AdIDs; for example, config.xml becomes config.
			if(AdIDs.Resources_XML_FileName.EndsWith(".xml"))
			{
				AdIDs.Resources_XML_FileName = AdIDs.Resources_XML_FileName.Substring(0, AdIDs.Resources_XML_FileName.Length-4);
			}
			// If no asset has that name, the result is null and reading .text throws, which the
			// general handler catches, leaving xmlDoc as an empty document.
			TextAsset XMLObj = (TextAsset) Resources.Load (AdIDs.Resources_XML_FileName);
			xmlDoc.LoadXml(XMLObj.text);
		}
		catch(XmlException e)
		{
			BribeviaDebug.LogError("Bribevia XML reading error please check resources xml file name with the name you have given " + e.Message);
		}catch(System.Exception e)
		{
			Debug.Log ("Exception " + e.Message);
		}

	}


	/// <summary>
	/// Loads EditorDetails.xml from the Resources folder under Application.dataPath, replaces the
	/// text of each matching adsetup child with the current AdIDs value and saves the file back. An
	/// element missing from the file is skipped, because its empty node list loops zero times.
	/// </summary>
	public static void SaveAdDetails()
	{		
		string FilePath = Application.dataPath + "/Resources/EditorDetails.xml";
		XmlDocument AdDetailXMLDoc = new XmlDocument();
		AdDetailXMLDoc.Load(FilePath);

		// The // prefix matches adsetup at any depth, unlike the root-relative paths in
		// GetAdDetails.
		XmlNodeList elemList = AdDetailXMLDoc.SelectNodes ("//adsetup/AdmobID");
		foreach(XmlNode node in elemList)
		{
			node.InnerText=AdIDs.Admob_ID;
		}

		elemList = AdDetailXMLDoc.SelectNodes ("//adsetup/AppodealKey");
		foreach(XmlNode node in elemList)
		{
			node.InnerText=AdIDs.AppodealKey ;		
		}
		
		elemList = AdDetailXMLDoc.SelectNodes ("//adsetup/XmlUrl");
		foreach(XmlNode node in elemList)
		{
			node.InnerText=AdIDs.XML_Url ;		
		}

		elemList = AdDetailXMLDoc.SelectNodes ("//adsetup/BackUpXmlUrl");
		foreach(XmlNode node in elemList)
		{
			node.InnerText=AdIDs.Backup_XML_Url ;		
		}

		elemList = AdDetailXMLDoc.SelectNodes ("//adsetup/LocalXmlFileName");
		foreach(XmlNode node in elemList)
		{
			node.InnerText=AdIDs.Resources_XML_FileName ;		
		}

		elemList = AdDetailXMLDoc.SelectNodes ("//adsetup/XmlID");
		foreach(XmlNode node in elemList)
		{
			node.InnerText=AdIDs.Xml_ID.ToString() ;		
		}

		elemList = AdDetailXMLDoc.SelectNodes ("//adsetup/IsPortraitGame");
		foreach(XmlNode node in elemList)
		{
			// bool.ToString writes True or False, which bool.Parse in GetAdDetails reads back.
			node.InnerText=AdIDs.IsPortraitGame.ToString();		
		}
		elemList = AdDetailXMLDoc.SelectNodes ("//adsetup/NextLevel");
		foreach(XmlNode node in elemList)
		{
			node.InnerText=AdIDs.NextLevel;		
		}
		elemList = AdDetailXMLDoc.SelectNodes ("//adsetup/LevelLoadTime");
		foreach(XmlNode node in elemList)
		{
			// Floats are written with the invariant culture, and GetAdDetails parses them the same
			// way, so 1.5 is stored as 1.5 and read back correctly on any locale.
			node.InnerText=AdIDs.NextLevelLoadTime.ToString(CultureInfo.InvariantCulture);		
		}
		elemList = AdDetailXMLDoc.SelectNodes ("//adsetup/AdDelayTime");
		foreach(XmlNode node in elemList)
		{
			node.InnerText=AdIDs.AdDelayTime.ToString(CultureInfo.InvariantCulture);		
		}
		elemList = AdDetailXMLDoc.SelectNodes ("//adsetup/ClientID");
		foreach(XmlNode node in elemList)
		{
			node.InnerText=AdIDs.ClientID;		
		}
		elemList = AdDetailXMLDoc.SelectNodes ("//adsetup/LeaderBoardID");
		foreach(XmlNode node in elemList)
		{
			node.InnerText=AdIDs.LeaderBoardID;		
		}
		elemList = AdDetailXMLDoc.SelectNodes ("//adsetup/MarketLink");
		foreach(XmlNode node in elemList)
		{
			node.InnerText=AdIDs.GameUrl;		
		}
		elemList = AdDetailXMLDoc.SelectNodes ("//adsetup/GameName");
		foreach(XmlNode node in elemList)
		{
			node.InnerText=AdIDs.GameName;		
		}
		elemList = AdDetailXMLDoc.SelectNodes ("//adsetup/GameCaption");
		foreach(XmlNode node in elemList)
		{
			node.InnerText=AdIDs.GameCaption;		
		}
		elemList = AdDetailXMLDoc.SelectNodes ("//adsetup/GameIconURL");
		foreach(XmlNode node in elemList)
		{
			node.InnerText=AdIDs.IconURL;		
		}
		elemList = AdDetailXMLDoc.SelectNodes ("//adsetup/GameDescription");
		foreach(XmlNode node in elemList)
		{
			node.InnerText=AdIDs.Description;		
		}
		elemList = AdDetailXMLDoc.SelectNodes ("//adsetup/GamePackageName");
		foreach(XmlNode node in elemList)
		{
			node.InnerText=AdIDs.GamePackageName;		
		}
		elemList = AdDetailXMLDoc.SelectNodes ("//adsetup/GoogleIABKey");
		foreach(XmlNode node in elemList)
		{
			node.InnerText=AdIDs.GoogleIABKey;		
		}
		AdDetailXMLDoc.Save (FilePath);	
	}
	
	/// <summary>
	/// Reads the EditorDetails asset through Resources and fills the static AdIDs fields from it.
	/// The paths are relative to the document, so adsetup must be the root element, and every
	/// listed child must exist or [0] throws.
	/// </summary>
	public static void GetAdDetails()
	{
		XmlDocument AdDetailXMLDoc = new XmlDocument();
		string xmlString = ((TextAsset)Resources.Load("EditorDetails")).text;
		AdDetailXMLDoc.LoadXml(xmlString);
		
		AdIDs.Admob_ID = AdDetailXMLDoc.SelectNodes ("adsetup/AdmobID")[0].InnerText;
		AdIDs.AppodealKey = AdDetailXMLDoc.SelectNodes ("adsetup/AppodealKey")[0].InnerText;
		AdIDs.XML_Url = AdDetailXMLDoc.SelectNodes ("adsetup/XmlUrl")[0].InnerText;
		AdIDs.Backup_XML_Url = AdDetailXMLDoc.SelectNodes ("adsetup/BackUpXmlUrl")[0].InnerText;
		AdIDs.Resources_XML_FileName = AdDetailXMLDoc.SelectNodes ("adsetup/LocalXmlFileName")[0].InnerText;
		// Must be a whole number; readDataToVariables later uses it to build the node name, such
		// as g7.
		AdIDs.Xml_ID = int.Parse (AdDetailXMLDoc.SelectNodes ("adsetup/XmlID")[0].InnerText);
		AdIDs.IsPortraitGame = bool.Parse (AdDetailXMLDoc.SelectNodes ("adsetup/IsPortraitGame")[0].InnerText);	
		AdIDs.NextLevel = AdDetailXMLDoc.SelectNodes ("adsetup/NextLevel")[0].InnerText;
		AdIDs.NextLevelLoadTime = float.Parse (AdDetailXMLDoc.SelectNodes ("adsetup/LevelLoadTime")[0].InnerText, CultureInfo.InvariantCulture);
		AdIDs.AdDelayTime = float.Parse (AdDetailXMLDoc.SelectNodes ("adsetup/AdDelayTime")[0].InnerText, CultureInfo.InvariantCulture);
		AdIDs.ClientID = AdDetailXMLDoc.SelectNodes ("adsetup/ClientID")[0].InnerText;
		AdIDs.LeaderBoardID = AdDetailXMLDoc.SelectNodes ("adsetup/LeaderBoardID")[0].InnerText;
		AdIDs.GameUrl = AdDetailXMLDoc.SelectNodes ("adsetup/MarketLink")[0].InnerText;
		AdIDs.GameName = AdDetailXMLDoc.SelectNodes ("adsetup/GameName")[0].InnerText;
		AdIDs.GameCaption = AdDetailXMLDoc.SelectNodes ("adsetup/GameCaption")[0].InnerText;
		AdIDs.IconURL = AdDetailXMLDoc.SelectNodes ("adsetup/GameIconURL")[0].InnerText;
		AdIDs.Description = AdDetailXMLDoc.SelectNodes ("adsetup/GameDescription")[0].InnerText;
		AdIDs.GamePackageName = AdDetailXMLDoc.SelectNodes ("adsetup/GamePackageName")[0].InnerText;
		AdIDs.GoogleIABKey = AdDetailXMLDoc.SelectNodes ("adsetup/GoogleIABKey")[0].InnerText;
	}
	
	/// <summary>
	/// Only carrier data and local network reachability count. This reports whether a network is
	/// reachable, not whether a server answers, so downloads can still fail.
	/// </summary>
	public static bool IsInternetAvailable()
	{
		if(Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork ||
		   Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
		{
			return true;
		}
		
		return false;
	}
}

/// <summary>
/// Holds one popup's two link URLs, its two icon image URLs and the textures downloaded from them;
/// ReadPopupData fills the URLs and the save coroutines fill the textures.
/// </summary>
public class AdDetails
{
	public string LeftIconURL;
	public string RightIconURL;
	
	public string LeftIconTextureURL;
	public string RightIconTextureURL;
	
	public Texture2D LeftIconTexture;
	public Texture2D RightIconTexture;

}
