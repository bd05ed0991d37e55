/*
 * Drives the menu scene through scripted input and checks what the player would see and what gets
 * saved. Each test seeds PlayerPrefs where needed, starts the scene with Launch, then feeds Do
 * commands (waits, button clicks, server actions). It then asserts on scene objects found by name,
 * on PlayerPrefs, and on the text log Out. Out gathers scene loads, opened pages, RPCs and store
 * messages, so counting its lines shows how often something happened. Timings are cumulative: each
 * wait adds to the scene clock since Launch.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The menu (scene 1) as a player uses it: connecting, sound, credits, character select, rewards,
/// name, store and unlock requirements, and the rules they rest on.</summary>
public class MenuTests : GameTest
{
	/// <summary>
	/// Expression-bodied, so it looks the script up again on every read rather than holding an
	/// object from an earlier scene load.
	/// </summary>
	static MainMenuScript Menu => Get<MainMenuScript>("Menu");

	/// <summary>
	/// Counts whole log lines equal to the text after trimming, so a trailing carriage return still
	/// matches. "scene 12" does not count as "scene 1"; "scene 1\n scene 1\nscene 12" gives 2.
	/// </summary>
	int Lines(string line) => Out.Split('\n').Count(l => l.Trim() == line);

	[Fact]
	public void ConnectsThenShowsPlayButtonAndHighscore()
	{
		// Seeded before Launch so the menu has a saved score to show when it starts.
		PlayerPrefs.SetInt("HighScore", 12);
		Launch();
		// At 2.5 s the connection is up but the connecting text is still shown; by 3.5 s the play
		// buttons have replaced it.
		Do("wait 2.5");
		Assert.True(PhotonNetwork.connected);
		Assert.Null(Find("playButtonGO"));
		Assert.NotNull(Find("connectText"));
		Assert.Equal("Highscore: 12", Get<Text>("shareTxt").text);

		Do("wait 1");
		Assert.NotNull(Find("playButtonGO"));
		Assert.Null(Find("connectText"));
		Assert.NotNull(Find("offlinePlayerButtonGO"));
	}

	[Fact]
	public void WithoutServerPlayTapAndIdleMenuReloadTheMenu()
	{
		// With no server, the first reload comes from the play tap: at 3.9 s only the initial load
		// is logged, and by 4.1 s a second one is.
		Do("server down");
		Launch();
		Do("wait 1", "click MainMenuScript.PlayButtonDown", "wait 2.9");
		Assert.Equal(1, Lines("scene 1"));
		Do("wait 0.2");
		Assert.Equal(2, Lines("scene 1"));
		Assert.False(PhotonNetwork.connected);
		// A reload must not leave a second menu camera behind.
		Assert.Single(Host.Objects, g => g.name == "MainMenuCamera");

		// The reloaded menu, still unconnected, reloads itself 15 s after it started.
		Do("wait 14.8");
		Assert.Equal(2, Lines("scene 1"));
		Do("wait 0.2");
		Assert.Equal(3, Lines("scene 1"));
		Assert.Single(Host.Objects, g => g.name == "MainMenuCamera");
	}

	[Fact]
	public void SoundTogglesAreReadBackFlippedAndSaved()
	{
		// Both start on, so the menu should show the on sprites and play music; each click flips
		// one setting and saves it as 0 or 1.
		PlayerPrefs.SetInt("sfx", 1);
		PlayerPrefs.SetInt("music", 1);
		Launch();
		Do("wait 0.1");
		var music = Get<AudioSource>("Music");
		Assert.Same(Menu.audioOn, Menu.audioImage.sprite);
		Assert.Same(Menu.musicOn, Menu.musicImage.sprite);
		Assert.True(music.isPlaying);

		Do("click MainMenuScript.SFXButton", "click MainMenuScript.MUSICButton");
		Assert.Same(Menu.audioOff, Menu.audioImage.sprite);
		Assert.Same(Menu.musicOff, Menu.musicImage.sprite);
		Assert.Equal(0, PlayerPrefs.GetInt("sfx"));
		Assert.Equal(0, PlayerPrefs.GetInt("music"));
		Assert.False(music.isPlaying);

		Do("click MainMenuScript.MUSICButton");
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void CreditsOpenAndGoBackWithFades()
	{
		Launch();
		// The credits click starts the main canvas fade at once, so the character-select click
		// inside that fade is ignored, as the null check below shows.
		Do("wait 0.1", "click MainMenuScript.CreditsButton");
		Assert.Equal("fadeOutCanvasGroup", Menu.mainCanvasAnim.lastPlayed);
		Do("click MainMenuScript.CharacterSelectButton", "wait 0.6");
		Assert.NotNull(Find("CREDITSgameObject"));
		Assert.Null(Find("MAINCANVASgameObject"));
		Assert.Null(Find("CHARACTERSELECTgameObject"));
		Assert.Equal("fadeInCanvasGroup", Menu.creditsAnim.lastPlayed);

		Do("click MainMenuScript.CreditsBackButton");
		Assert.Equal("fadeOutCanvasGroup", Menu.creditsAnim.lastPlayed);
		Do("wait 0.6");
		Assert.Null(Find("CREDITSgameObject"));
		Assert.NotNull(Find("MAINCANVASgameObject"));
		Assert.Equal("fadeInCanvasGroup", Menu.mainCanvasAnim.lastPlayed);
	}

	[Fact]
	public void CharacterSelectSavesSkinAndControlsOnBack()
	{
		Launch();
		Do("wait 0.1", "click MainMenuScript.CharacterSelectButton", "wait 0.6");
		Assert.NotNull(Find("CHARACTERSELECTgameObject"));
		// Counts plays of the controls highlight; the swipe and PC-control clicks give two plays.
		var highlight = Menu.highlightControlsGO.GetComponent<HighlightControls>().highlightAnim;
		Do("click CharacterSelectScript.SelectSkin 7", "click MainMenuScript.SetSwipe", "click MainMenuScript.SetPCControls02");
		Assert.Equal(2, highlight.plays);
		// Choices are only saved when leaving character select, so Swipe is still 0 here.
		Assert.Equal(0, PlayerPrefs.GetInt("Swipe"));

		Do("click MainMenuScript.CharacterSelectBackButton", "wait 0.6");
		Assert.Equal(7, PlayerPrefs.GetInt("character"));
		Assert.Equal(1, PlayerPrefs.GetInt("Swipe"));
		Assert.Equal(0, PlayerPrefs.GetInt("LeftRight"));
		Assert.Equal(1, PlayerPrefs.GetInt("PCControl02"));
		// Skin index 7 picks the car7 and gear7 sprites shown on the menu.
		Assert.Equal("car7", Menu.PlayerCarGO.GetComponent<CustomizeTrail2>().spriteRend.sprite.name);
		Assert.Equal("gear7", Menu.characterSelectGear.GetComponent<CustomizeCharacter3>().spriteRend.sprite.name);
		Assert.Null(Find("CHARACTERSELECTgameObject"));
		Assert.NotNull(Find("MAINCANVASgameObject"));
	}

	[Fact]
	public void RewardButtonsOpenTheirPageAndGrantUnlocksWithPopups()
	{
		Launch();
		Do("wait 0.1", "click MainMenuScript.RateButton", "click MainMenuScript.FacebookButton", "click MainMenuScript.twitterButton",
			"click MainMenuScript.YouTubeButton", "click MainMenuScript.PostHighscore");
		// Exactly one store line shows the rate tap opened the page once.
		Assert.Single(Out.Split('\n'), line => line.StartsWith("open https://play.google.com/store/apps/details?id="));
		Assert.Contains("open http://www.facebook.com/dialog/feed?", Out);
		Assert.Contains("open http://twitter.com/intent/tweet?text=", Out);
		Assert.Contains("open https://www.youtube.com/subscription_center?add_user=", Out);
		// After 0.3 s each of the five taps has set its Unlock key and left one popup on the main
		// canvas; 2.5 s later all popups are gone.
		Do("wait 0.3");
		for (int i = 1; i <= 5; i++)
			Assert.Equal(1, PlayerPrefs.GetInt("Unlock" + i));
		var popups = Host.Objects.Where(g => g.GetComponent<DestroyNewUnlocks>() != null).ToList();
		Assert.Equal(5, popups.Count);
		Assert.All(popups, p => Assert.Same(Menu.MAINCANVASgameObject.transform, p.transform.parent));

		Do("wait 2.5");
		Assert.DoesNotContain(Host.Objects, g => g.GetComponent<DestroyNewUnlocks>() != null);
	}

	[Fact]
	public void NameIsSavedAndShownOnTagAndScoreboard()
	{
		Launch();
		// Waits 3.5 s so play is available; while the name is being edited, play does not load
		// scene 2.
		Do("wait 3.5", "click UIController.EditName", "click MainMenuScript.PlayButtonDown", "wait 0.6");
		Assert.Equal(0, Lines("scene 2"));

		Do("click UIController.SetName Bob", "click MainMenuScript.PlayButtonDown", "wait 0.6");
		Assert.Equal("Bob", PlayerPrefs.GetString("Player Name"));
		Assert.Equal(1, Lines("scene 2"));
		Do("wait 4");
		Assert.Contains("rpc playerNameTag -> Others (Bob)", Out);

		// After the further wait and the hit command, the scoreboard lists the saved name first.
		Do("wait 16", "hit 1001 Fuel1", "wait 4");
		Assert.Equal("1. Bob", Get<Text>("FirstDisplay").text);
	}

	[Fact]
	public void RemovingAdsUnpaidKeepsAdsAndRestoreIsNotSupported()
	{
		Launch();
		// The purchase fails without payment, so removeads stays 0 and the placeholder animation
		// never plays, unlike the next test where the key is preset to 1.
		Do("wait 0.1", "click MainMenuScript.removeAdsButton");
		Assert.Contains("OnPurchaseFailed", Out);
		Assert.Equal(0, PlayerPrefs.GetInt("removeads"));
		Assert.Equal(0, Menu.UIPlaceholderAnim.plays);

		Do("click MainMenuScript.restoreButton");
		Assert.Contains("RestorePurchases FAIL. Not supported on this platform", Out);
	}

	[Fact]
	public void MenuWithAdsRemovedPlaysPlaceholder()
	{
		PlayerPrefs.SetInt("removeads", 1);
		Launch();
		Do("wait 0.1");
		Assert.Equal(1, Menu.UIPlaceholderAnim.plays);
	}

	[Fact]
	public void UnlockEntriesShowRequirementAndSprite()
	{
		Launch();
		var info = Get<UnlockNumber>("UnlockInfo");
		// Entries 1 to 5 map in order to these texts and to sprite01 to sprite05; YouTuber07
		// reuses sprite05.
		var texts = new[] { "Rate the Game", "Share on Facebook", "Share on Twitter", "Post your highscore", "Subscribe on YouTube" };
		for (int i = 1; i <= 5; i++) {
			Do("click UnlockNumber.Customize0" + i);
			Assert.Equal(texts[i - 1], info.txt.text);
			Assert.Equal("sprite0" + i, info.img.sprite.name);
		}
		Do("click UnlockNumber.YouTuber07");
		Assert.Equal("(YouTuber) Pewdiepie", info.txt.text);
		Assert.Equal("sprite05", info.img.sprite.name);

		Do("click UnlockNumber.CantPlay");
		Assert.Equal("NOT UNLOCKED!", info.txt.text);
		Do("click UnlockNumber.TextNothing");
		Assert.Equal("", info.txt.text);
		// TextNothing clears the text and sets sprite00.
		Assert.Equal("sprite00", info.img.sprite.name);
	}

	// The rules they rest on.

	[Fact]
	public void RewardSkinsAreLockedUntilTheirUnlockOtherSkinsFree()
	{
		Launch();
		// Skin 5 is locked at start, so Back is refused: the warning text shows and animates once,
		// the screen stays open and character stays 0.
		Do("wait 0.1", "click MainMenuScript.CharacterSelectButton", "wait 0.6", "click CharacterSelectScript.SelectSkin 5",
			"click MainMenuScript.CharacterSelectBackButton", "wait 0.6");
		Assert.Equal("NOT UNLOCKED!", Menu.txt.text);
		Assert.Equal(1, Menu.textAnim.plays);
		Assert.NotNull(Find("CHARACTERSELECTgameObject"));
		Assert.Equal(0, PlayerPrefs.GetInt("character"));

		// Skin 1 is locked while 6 and 0 are free to play.
		Do("click CharacterSelectScript.SelectSkin 1");
		Assert.False(CharacterSelectScript.canPlay);
		Do("click CharacterSelectScript.SelectSkin 6");
		Assert.True(CharacterSelectScript.canPlay);
		Do("click CharacterSelectScript.SelectSkin 0");
		Assert.True(CharacterSelectScript.canPlay);

		// After the YouTube reward has had 0.3 s to apply, skin 5 is accepted and saved.
		Do("click MainMenuScript.YouTubeButton", "wait 0.3", "click CharacterSelectScript.SelectSkin 5",
			"click MainMenuScript.CharacterSelectBackButton", "wait 0.6");
		Assert.Equal(5, PlayerPrefs.GetInt("character"));
		Assert.Null(Find("CHARACTERSELECTgameObject"));
	}

	[Fact]
	public void FadeGuardIgnoresPlayTapsDuringAFade()
	{
		Launch();
		// The character-select click starts a fade; the play, offline and credits taps all land
		// inside it and are dropped, so no game scene loads and credits never opens.
		Do("wait 3.5", "click MainMenuScript.CharacterSelectButton", "click MainMenuScript.PlayButtonDown",
			"click MainMenuScript.OfflinePlayButtonDown", "click MainMenuScript.CreditsButton", "wait 1");
		Assert.Equal(0, Lines("scene 2") + Lines("scene 3"));
		Assert.NotNull(Find("CHARACTERSELECTgameObject"));
		Assert.Null(Find("CREDITSgameObject"));
	}

	[Fact]
	public void SecondRewardTapGrantsNothing()
	{
		Launch();
		// A double tap within 0.3 s grants only one popup.
		Do("wait 0.1", "click MainMenuScript.RateButton", "click MainMenuScript.RateButton", "wait 0.3");
		Assert.Single(Host.Objects, g => g.GetComponent<DestroyNewUnlocks>() != null);
		Do("wait 3", "click MainMenuScript.RateButton", "wait 0.3");
		Assert.DoesNotContain(Host.Objects, g => g.GetComponent<DestroyNewUnlocks>() != null);
		// All three taps open the page, but the third one, after the popup is gone, grants nothing
		// new and Unlock1 stays 1.
		Assert.Equal(3, Out.Split('\n').Count(l => l.StartsWith("open ")));
		Assert.Equal(1, PlayerPrefs.GetInt("Unlock1"));
	}

	[Fact]
	public void OfflinePlayTapIgnoredWhileNameEntered()
	{
		Launch();
		// Offline play is also blocked while the name is being edited; once a name is set, the
		// same tap loads scene 3.
		Do("wait 0.1", "click UIController.EditName", "click MainMenuScript.OfflinePlayButtonDown", "wait 0.6");
		Assert.Equal(0, Lines("scene 3"));
		Do("click UIController.SetName Ann", "click MainMenuScript.OfflinePlayButtonDown", "wait 0.6");
		Assert.Equal(1, Lines("scene 3"));
	}
}
