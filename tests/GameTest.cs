using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene and builds the objects its scene would hold. An error that a
/// script logs fails the test. Tests run in a locale that writes decimals with a comma.
/// </summary>
public abstract class GameTest : IDisposable {
	StringWriter errors = new StringWriter();
	TextWriter console = Console.Error;

	protected GameTest() {
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
		Console.SetError(errors);
	}

	public void Dispose() {
		Console.SetError(console);
		Assert.Equal("", errors.ToString());
	}

	protected static T Make<T>(string name) where T : Component, new() {
		return new GameObject(name).AddComponent<T>();
	}

	protected static void Frames(float seconds) {
		for (int i = 0; i < Math.Round(seconds * 10); i++) Engine.Step(0.1f);
	}

	/// <summary>Taps a button of that name, as the scene's OnbtnClick buttons are tapped.</summary>
	protected static void Tap(string name) {
		Make<OnbtnClick>(name).gameObject.SendMessage("OnMouseDown");
	}

	/// <summary>The first scene, offline, run until it moves on to the menu.</summary>
	protected static BribeviaAdsManager StartGame() {
		Application.internetReachability = NetworkReachability.NotReachable;
		BribeviaAdsManager ads = Make<BribeviaAdsManager>("BribeviaAdsManager");
		Frames(2);
		Assert.Equal("Menu", Application.loadedLevelName);
		return ads;
	}

	/// <summary>A copy of Resources/ as dataPath, with the config links saved into its settings.</summary>
	protected static void Settings(string xmlUrl, string backupXmlUrl) {
		string dir = Directory.CreateTempSubdirectory().FullName;
		Directory.CreateDirectory(Path.Combine(dir, "Resources"));
		foreach (string file in Directory.GetFiles(Path.Combine(Application.dataPath, "Resources"))) {
			File.Copy(file, Path.Combine(dir, "Resources", Path.GetFileName(file)));
		}
		Application.dataPath = dir;
		BribeviaReadXML.GetAdDetails();
		AdIDs.XML_Url = xmlUrl;
		AdIDs.Backup_XML_Url = backupXmlUrl;
		BribeviaReadXML.SaveAdDetails();
	}

	/// <summary>A file holding the shipped config with one text replaced; its file:// link.</summary>
	protected static string Config(string oldText, string newText) {
		string file = Path.GetTempFileName();
		File.WriteAllText(file, File.ReadAllText(Path.Combine(Application.dataPath, "Resources", "ads.xml")).Replace(oldText, newText));
		return new Uri(file).AbsoluteUri;
	}
}
