/*
 * Covers the menu-side scripts: the animated main menu, the mute toggle and its saved preference,
 * the sound player, world and level selection, and the intro. Each test builds the objects a
 * script finds by name and moves time with Frames. It presses buttons with Tap or OnMouseDown
 * messages, then reads transforms, renderer alpha, PlayerPrefs, the volume and the loaded scene
 * name.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest {
	/// <summary>
	/// Each menu object gets a Renderer so Alpha can read its material colour.
	/// </summary>
	static GameObject Shown(string name) {
		GameObject go = new GameObject(name);
		go.AddComponent<Renderer>();
		return go;
	}

	static float Alpha(GameObject go) { return go.GetComponent<Renderer>().material.color.a; }

	[Fact]
	public void MainMenuOpensItsButtonsAndPages() {
		// StartGame's ads manager supplies the MoreGamesURL that moregamesbtn must open.
		BribeviaAdsManager ads = StartGame();
		Menu_Script menu = Make<Menu_Script>("Menu");
		menu.rwheel = Shown("rwheel"); menu.rwheel2 = Shown("rwheel2"); menu.blackbg = Shown("blackbg");
		menu.playbtn = Shown("playbtn"); menu.infobtn = Shown("infobtn"); menu.settingsbtn = Shown("settingbtn");
		menu.moregamesbtn = Shown("moregamesbtn"); menu.manchar = Shown("manchar"); menu.title = Shown("title");
		menu.helpobj = Shown("helpobj"); menu.infobg = Shown("infobg"); menu.settings_page = Shown("settings_page");
		menu.settings_bg = Shown("settings_bg"); menu.removeads = Shown("removeads");
		// At 0.1 s the intro animation has just begun: infobtn is at scale 0.1, playbtn at alpha
		// 0, the title at x = -5 and rwheel turned 1 degree.
		Frames(0.1f);
		Assert.Equal(0.1f, menu.infobtn.transform.localScale.x, 3);
		Assert.Equal(0f, Alpha(menu.playbtn));
		Assert.Equal(-5f, menu.title.transform.localPosition.x);
		Assert.Equal(1f, menu.rwheel.transform.rotation.eulerAngles.z);
		// By about 3.1 s the entrance is done: blackbg is hidden, the buttons are at full size and
		// alpha, removeads is 0.4 tall and the title rests at -1.1.
		Frames(3);
		Assert.False(menu.blackbg.activeSelf);
		Assert.Equal(1f, menu.playbtn.transform.localScale.x, 3);
		Assert.Equal(0.4f, menu.removeads.transform.localScale.y, 3);
		Assert.Equal(1f, Alpha(menu.settingsbtn), 3);
		Assert.Equal(-1.1f, menu.title.transform.localPosition.x, 3);
		// Both panels slide up to y = 1 within a second, and infobg reaches alpha 0.8.
		Tap("infobtn");
		Tap("settingbtn");
		Frames(1);
		Assert.Equal(1f, menu.helpobj.transform.localPosition.y, 3);
		Assert.Equal(1f, menu.settings_page.transform.localPosition.y, 3);
		Assert.Equal(0.8f, Alpha(menu.infobg), 3);
		// The close buttons send both panels back to y = -5 within 0.3 s and clear settings_bg to
		// alpha 0.
		Tap("infoclosebtn");
		Tap("settclosebtn");
		Frames(0.3f);
		Assert.Equal(-5f, menu.helpobj.transform.localPosition.y, 3);
		Assert.Equal(-5f, menu.settings_page.transform.localPosition.y, 3);
		Assert.Equal(0f, Alpha(menu.settings_bg));
		Tap("moregamesbtn");
		Assert.Equal(ads.MoreGamesURL, Application.openedURL);
		Tap("playbtn");
		Assert.Equal("worldselection", Application.loadedLevelName);
	}

	[Fact]
	public void SoundButtonTogglesMuteAndANewMenuStartsMuted() {
		Sprite on = new Sprite(), off = new Sprite();
		mute_sprite mute = Make<SpriteRenderer>("sound").gameObject.AddComponent<mute_sprite>();
		mute.sprite1 = on;
		mute.sprite2 = off;
		Frames(0.1f);
		// The first tap sets volume to 0, shows sprite2 and saves "true" under muteon.
		Tap("soundbtn");
		Assert.Equal(0f, AudioListener.volume);
		Assert.Same(off, mute.spriteRenderer.sprite);
		Assert.Equal("true", PlayerPrefs.GetString("muteon"));
		// After a reload the volume is set back to 1, but the new mute_sprite reads the saved flag
		// and mutes again.
		Application.LoadLevel("Menu");
		AudioListener.volume = 1;
		mute = Make<SpriteRenderer>("sound").gameObject.AddComponent<mute_sprite>();
		mute.sprite1 = on;
		mute.sprite2 = off;
		Frames(0.1f);
		Assert.Equal(0f, AudioListener.volume);
		Assert.Same(off, mute.spriteRenderer.sprite);
		// A second tap restores volume 1, shows sprite1 and saves "false".
		Tap("soundbtn");
		Assert.Equal(1f, AudioListener.volume);
		Assert.Same(on, mute.spriteRenderer.sprite);
		Assert.Equal("false", PlayerPrefs.GetString("muteon"));
	}

	[Fact]
	public void SoundsPlayTheirClipOnceLoopTheBackgroundAndSkipMissingClips() {
		Menusounds sounds = Make<AudioSource>("sounds").gameObject.AddComponent<Menusounds>();
		sounds.playbg = new AudioClip();
		sounds.opensnd = new AudioClip();
		AudioSource source = sounds.audio;
		// The background clip loops, while a one-shot clip replaces it, plays and turns looping
		// off.
		sounds.playbg_Play();
		Assert.True(source.loop);
		sounds.opensnd_Play();
		Assert.Same(sounds.opensnd, source.clip);
		Assert.True(source.isPlaying);
		Assert.False(source.loop);
		// hitsnd has no clip assigned, so playing it leaves opensnd as the current clip.
		sounds.hitsnd_Play();
		Assert.Same(sounds.opensnd, source.clip);
		// Stopping the background puts its clip back on the source without playing it.
		sounds.playbg_Stop();
		Assert.Same(sounds.playbg, source.clip);
		Assert.False(source.isPlaying);
	}

	[Fact]
	public void WorldSelectionScrollsAndOpensUnlockedWorlds() {
		SelectWorld worlds = Make<SelectWorld>("worldselection");
		worlds.worldpanel = new GameObject("worlds");
		Frames(0.1f);
		// Three right taps end at x = -20 rather than -30, and one left tap steps back by 10.
		Tap("arrowleft");
		Tap("arrowright");
		Frames(1);
		Tap("arrowright");
		Frames(1);
		Tap("arrowright");
		Frames(1);
		Assert.Equal(-20f, worlds.worldpanel.transform.localPosition.x, 3);
		Tap("arrowleft");
		Frames(1);
		Assert.Equal(-10f, worlds.worldpanel.transform.localPosition.x, 3);
		// With nothing unlocked yet, worlds 2 and 3 load no scene, while world 1 does.
		Tap("world2");
		Tap("world3");
		Assert.Equal("", Application.loadedLevelName);
		Tap("world1");
		Assert.Equal(1, SelectWorld.SEL_WORLD);
		Assert.Equal("levelselection", Application.loadedLevelName);
		// World n opens once UNLOCK_LEVELNUM reaches (n - 1) * 10 + 1: 11 opens world 2 and 21
		// opens world 3.
		SelectWorld.UNLOCK_LEVELNUM = 11;
		Tap("world3");
		Assert.Equal(1, SelectWorld.SEL_WORLD);
		Tap("world2");
		Assert.Equal(2, SelectWorld.SEL_WORLD);
		SelectWorld.UNLOCK_LEVELNUM = 21;
		Tap("world3");
		Assert.Equal(3, SelectWorld.SEL_WORLD);
		Tap("backtowsel");
		Assert.Equal("worldselection", Application.loadedLevelName);
		Tap("backtomenu");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectionLocksLevelsAboveTheUnlockedOneAndOpensTheOthers() {
		SelectWorld.SEL_WORLD = 2;
		// The unlock count comes from PlayerPrefs, so it is set before the SelectWorld starts.
		PlayerPrefs.SetInt("UNLOCK_LEVELNUM", 12);
		Make<SelectWorld>("levelselection");
		for (int i = 1; i <= 3; i++) new GameObject("lockimg").transform.parent = Make<OnbtnClick>("lv" + i).transform;
		Frames(0.1f);
		// In world 2, lv2 is level 12 and stays open, while lv3 is level 13 and shows its lock.
		Assert.False(GameObject.Find("lv2").transform.FindChild("lockimg").gameObject.activeSelf);
		Assert.True(GameObject.Find("lv3").transform.FindChild("lockimg").gameObject.activeSelf);
		GameObject.Find("lv3").SendMessage("OnMouseDown");
		Assert.Equal("", Application.loadedLevelName);
		// Opening lv2 loads level12_u and records CURRENT_LEVEL 12 with index 2.
		GameObject.Find("lv2").SendMessage("OnMouseDown");
		Assert.Equal("level12_u", Application.loadedLevelName);
		Assert.Equal(12, SelectWorld.CURRENT_LEVEL);
		Assert.Equal(2, SelectWorld.LVL_inum);
	}

	[Fact]
	public void IntroHidesAScreenATapThenLoadsTheMenu() {
		Menusounds sounds = Make<AudioSource>("sounds").gameObject.AddComponent<Menusounds>();
		sounds.introsnd = new AudioClip();
		for (int i = 1; i <= 12; i++) new GameObject("scn" + i);
		GameObject next = Make<OnbtnClick>("intronext").gameObject;
		Frames(0.1f);
		// Tapping the warning plays the intro clip and removes warningbg.
		Tap("warningbg");
		Assert.True(sounds.audio.isPlaying);
		Assert.False(GameObject.Find("warningbg"));
		// Twelve taps take away scn1 to scn12, and only the thirteenth loads Menu.
		for (int i = 1; i <= 12; i++) next.SendMessage("OnMouseDown");
		Assert.False(GameObject.Find("scn12"));
		Assert.Equal("", Application.loadedLevelName);
		next.SendMessage("OnMouseDown");
		Assert.Equal("Menu", Application.loadedLevelName);
		Application.loadedLevelName = "";
		// skipbtn goes straight to Menu.
		Tap("skipbtn");
		Assert.Equal("Menu", Application.loadedLevelName);
	}
}
