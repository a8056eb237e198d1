/*
 * UI tests of the menu and the scenes it opens: splash and door timing, saved toggles, credits,
 * the parent gate before store links, music, penguins, trial expiry, and results read back after a
 * restart. Each test drives the player with "tap", "touch" and "wait" commands and checks the text
 * that Run and "show" return, using helpers from GameTest.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void TheSplashGivesWayToTheMenuBehindTheDoors ()
	{
		Player.Boot();
		// After 1.2 s the splash is still loaded; by 1.7 s the doors are moving, and by 2.35 s
		// they are closed with the main menu loaded.
		Assert.StartsWith("scene: Splash", Run("wait 1.2"));
		Assert.Contains("doors: moving", Run("wait 0.5"));
		Assert.Contains("doors: closed", Run("wait 0.65"));
		Assert.Equal(Tags.mainMenu, Scene);
		string menu = Run("wait 1.2");
		Assert.Contains("doors: open, rainbow", menu);
		// A fresh data folder has no lifetime answers, so all 60 free problems remain.
		Assert.Contains("remaining: \"60 problems remaining\"", menu);
	}

	[Fact]
	public void TheTogglesShowTheSavedSettingsAndEachTapIsSaved ()
	{
		Assert.Contains("toggles: level=on add=on subtract=on multiply=on divide=on", Menu());
		Assert.Contains("subtract=off", Run("tap subtract"));
		Run("tap level");
		Assert.Contains("toggles: level=off add=on subtract=off multiply=on divide=on", Menu());
		Assert.Contains("level=on", Run("tap level"));
		// Menu boots again, so the toggles here come back from the save; level on shows up as
		// settings.Easy being true.
		Assert.True(Menu().Contains("toggles: level=on add=on subtract=off") && GameControl.control.settings.Easy);
	}

	[Fact]
	public void TheCreditsLockTheOtherButtonsAndCloseOnATapOrAfter15Seconds ()
	{
		Menu();
		Run("tap credits");
		Run("wait 1");
		Run("tap creditsInfo");
		Assert.DoesNotContain("creditsInfoText", Run("wait 1"));
		// Shown again before the first show's 15 s are up: only the new show's timer closes it.
		Run("tap credits");
		Assert.Contains("creditsInfoText", Run("wait 1"));
		// While the credits are shown, play and more do nothing: the doors are still open half a
		// second later.
		Run("tap play");
		Run("tap more");
		Assert.Contains("doors: open", Run("wait 0.5"));
		// The text is still shown 15.5 s after the second tap on credits and gone by 16.5 s.
		Run("wait 14");
		Assert.Contains("creditsInfoText", Run("show"));
		Assert.DoesNotContain("creditsInfoText", Run("wait 1"));
		Run("tap play");
		Run("wait 1.2");
		Assert.Equal(Tags.cars, Scene);
	}

	/// <summary>Touches both shapes of the kind that the gate names.</summary>
	static string[] Named ()
	{
		string prompt = Engine.GuiText.First(t => t.StartsWith("Tap both "));
		// For a prompt such as "Tap both circles", the third word without its trailing s gives
		// "circle", so the shapes touched are circle1 and circle2.
		string kind = prompt.Split(' ')[2].TrimEnd('s');
		return new[] { kind + "1", kind + "2" };
	}

	static string PassGate ()
	{
		Run("wait 0.1");
		string[] shapes = Named();
		Run("touch " + shapes[0]);
		Run("touch " + shapes[1]);
		return Run("wait 0.1");
	}

	[Fact]
	public void RateAndBuyGoThroughTheParentGateToTheStore ()
	{
		Menu();
		Run("tap credits");
		Run("wait 1");
		Assert.StartsWith("scene: ParentGate", Run("tap rate"));
		Assert.StartsWith("scene: MainMenu", PassGate());
		Assert.Equal(new[] { "market://details?id=com.example.MathQuizFreeGGL" }, Engine.UrlsOpened);
		Run("wait 1");
		Run("tap more");
		Run("wait 2.5");
		Assert.Contains("moreApps: \"buy full\"", Run("show"));
		Run("tap moreApps");
		// The added newline makes the match end at the buy link, so the longer rate link, which
		// starts with the same text, cannot satisfy it.
		Assert.Contains("url opened: market://details?id=com.example.MathQuiz\n", PassGate() + "\n");
	}

	[Fact]
	public void TheGateRefusesTheSameShapeTwiceAndRestartsAfterAWrongTouch ()
	{
		Menu();
		Run("tap credits");
		Run("wait 1");
		Run("tap rate");
		Run("wait 0.1");
		string[] shapes = Named();
		Run("touch " + shapes[0]);
		// A second touch on a shape already touched counts as wrong.
		Assert.Contains("\"incorrect\"", Run("touch " + shapes[0]));
		Run("wait 1.1");
		shapes = Named();
		Run("touch " + shapes[0]);
		// Any first shape of a kind other than the named one is a wrong touch.
		string other = new[] { "circle1", "star1", "square1", "triangle1" }.First(s => s != shapes[0] && s != shapes[1]);
		Assert.Contains("\"incorrect\"", Run("touch " + other));
		Run("wait 1.1");
		shapes = Named();
		Run("touch " + shapes[1]);
		Assert.StartsWith("scene: ParentGate", Run("wait 0.1"));
		// With the pending link removed before the gate is passed, the link opened is the
		// publisher search, as the last assert expects.
		PlayerPrefs.DeleteKey("ParentGateLink");
		Run("touch " + shapes[0]);
		Run("wait 0.1");
		Assert.Equal(new[] { "market://search?q=pub:Example Publisher" }, Engine.UrlsOpened);
	}

	[Fact]
	public void CancelReturnsToTheMenuAndDropsOnlyAPendingBuy ()
	{
		Menu();
		Run("tap credits");
		Run("wait 1");
		Run("tap rate");
		Run("wait 0.1");
		Assert.StartsWith("scene: MainMenu", Run("touch cancel"));
		// Cancelling the gate keeps a pending rate link stored; CancelABuy checks that a cancelled
		// buy removes the key and opens nothing.
		Assert.Equal("rate", PlayerPrefs.GetString("ParentGateLink"));
		Run("wait 1");
		CancelABuy();
	}

	/// <summary>From the menu, a buy from the More screen cancelled at the gate: back on the
	/// menu with the buy dropped and no store link opened.</summary>
	static void CancelABuy ()
	{
		Run("tap more");
		Run("wait 2.5");
		Run("tap moreApps");
		Run("wait 0.1");
		Run("touch cancel");
		Run("wait 1");
		Assert.Equal(Tags.mainMenu, Scene);
		Assert.False(PlayerPrefs.HasKey("ParentGateLink"));
		Assert.Empty(Engine.UrlsOpened);
	}

	[Fact]
	public void CancelReturnsToTheMenuOnAPortraitScreen ()
	{
		// The size is set and the engine reset again so that a portrait screen applies; the
		// finally block clears it so later tests get the default landscape size.
		Environment.SetEnvironmentVariable("SCREEN_SIZE", "768x1024");
		try {
			Engine.Reset();
			Menu();
			CancelABuy();
		} finally {
			Environment.SetEnvironmentVariable("SCREEN_SIZE", null);
		}
	}

	[Fact]
	public void MoreOpensTheMoreSceneWithBuyFullAndRate ()
	{
		Menu();
		Run("tap more");
		// 1.1 s after the tap the doors are closed, and 2.3 s after it the More scene shows with
		// them open.
		Assert.Contains("doors: closed", Run("wait 1.1"));
		string more = Run("wait 1.2");
		Assert.StartsWith("scene: More | doors: open, rainbow", more);
		Assert.Contains("moreApps: \"buy full\"", more);
		Assert.True(Shown("rate"));
	}

	[Fact]
	public void TheMusicMutesAndStaysMutedAcrossLoads ()
	{
		Menu();
		Assert.Contains("music: off", Run("tap music"));
		// musicX is shown while the music is muted; after loading the More scene the music stays
		// off.
		Assert.True(Shown("musicX"));
		Run("tap more");
		Assert.Contains("music: off", Run("wait 2.5"));
		Assert.Contains("music: playing", Run("tap music"));
		Assert.False(Shown("musicX"));
	}

	[Fact]
	public void EachSceneSetsItsDoorStyleWhenTheDoorsOpen ()
	{
		Menu();
		Run("tap play");
		// The doors close with the rainbow style and open on the play scene with the gray one;
		// going home brings the rainbow back.
		Assert.Contains("doors: closed, rainbow", Run("wait 1.1"));
		Assert.Contains("doors: open, gray", Run("wait 1.2"));
		Run("tap home");
		Assert.Contains("doors: open, rainbow", Run("wait 2.5"));
	}

	[Fact]
	public void TheMenuPenguinsStartOneAfterAnotherInALoop ()
	{
		Player.Boot();
		// Penguins start 2 s apart; penguin1 is gone 1.6 s after penguin3 is seen and is back 0.5
		// s later, so the three loop.
		WaitFor(() => Shown("penguin1"), 5);
		Assert.False(Shown("penguin2"));
		Run("wait 2");
		Assert.True(Shown("penguin2") && !Shown("penguin3"));
		Run("wait 2");
		Assert.True(Shown("penguin3"));
		Run("wait 1.6");
		Assert.False(Shown("penguin1"));
		Run("wait 0.5");
		Assert.True(Shown("penguin1"));
	}

	[Fact]
	public void OnceTheFreeAnswersAreUsedPlayShowsTheBuyFullNotice ()
	{
		// MenuAfter stores the lifetime answers before booting: 59 leaves one free problem, and 60
		// shows the expired notice.
		Assert.Contains("remaining: \"1 problems remaining\"", MenuAfter(59));
		Assert.DoesNotContain("expiredText", Run("show"));
		string menu = MenuAfter(60);
		Assert.Contains("remaining: \"0 problems remaining\"", menu);
		Assert.Contains("expiredText", menu);
		Run("tap expired");
		Run("wait 1");
		Run("tap play");
		Assert.Contains("buyFullText", Run("wait 1"));
		Run("wait 2");
		Assert.Equal(Tags.mainMenu, Scene);
		// Trying to play when expired shows buyFull, returns to the menu within 3 s and adds no
		// lifetime answer.
		Assert.Equal(60, GameControl.control.settings.LifetimeAttempts);
	}

	[Fact]
	public void ResultsAndAnswersAreReadBackOnTheNextStart ()
	{
		PlayTo(Tags.cars);
		Answer(false);
		Run("wait 1");
		// Menu boots again and reads the save, so the single wrong answer shows as one used free
		// problem and as one attempt with no correct answer.
		Assert.Contains("remaining: \"59 problems remaining\"", Menu());
		Assert.Equal(1, Results.TotalAttempts);
		Assert.Equal(0, Results.TotalCorrects);
	}
}
