/*
 * Walks the menus by console commands from a fresh start and checks the shown objects, loaded
 * scene, PlayerPrefs and the captured console output. Coins are set directly in PlayerPrefs where
 * a purchase needs them. Calling Start again mid-test stands for a second launch: static state is
 * cleared and PlayerPrefs is read back from the file, so only saved values survive. Ads, store
 * purchases and opened links are checked as text lines the host prints to the captured output.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Game
{
	[Fact]
	public void ASecondStartKeepsTheCoinsAndABoughtCar ()
	{
		PlayerPrefs.SetInt ("coins", 1200);
		// With 1200 coins, Next moves to the second car, priced 1000, and BuyCar leaves 1200 -
		// 1000 = 200 coins and sets Car1.
		Run ("click Menu1 OnNextMenu", "click MainMenuUI Play", "click LevelSelect Level1", "click CarSelection Next", "click CarSelection BuyCar");
		// Both the 200 coins and Car1 must come back from the PlayerPrefs file, since Start clears
		// everything held in memory.
		Start ();
		Assert.Equal (200, PlayerPrefs.GetInt ("coins"));
		Assert.True (PlayerPrefsX.GetBool ("Car1"));
	}

	[Fact]
	public void TheMainMenuButtonsWork ()
	{
		Run ("click Menu1 OnNextMenu", "click MainMenuUI Help");
		Assert.True (Shown ("HelpScreen"));
		Run ("click MainMenuUI CloseHelp", "click MainMenuUI Exit");
		Assert.False (Shown ("HelpScreen"));
		Assert.True (Shown ("ExitDialog"));
		Run ("click MainMenuUI NoExit");
		Assert.False (Shown ("ExitDialog"));
		Run ("key Escape");
		Assert.True (Shown ("ExitDialog"));
		Run ("click MainMenuUI NoExit", "click MainMenuUI RateUs");
		Assert.True (Shown ("RateUsDialog"));
		// MoreFun, SendEmail and RateUsNow are each expected to print an "open" line with their
		// target; the dialog's closing is checked only after all four clicks.
		Run ("click MainMenuUI RateUsLater", "click MainMenuUI MoreFun", "click MainMenuUI SendEmail", "click MainMenuUI RateUsNow");
		Assert.False (Shown ("RateUsDialog"));
		Assert.Contains ("open https://play.google.com/store/apps/dev?id=", output.ToString ());
		Assert.Contains ("open mailto:?subject=Feedback%3A%20Offroad", output.ToString ());
		Assert.Contains ("open https://play.google.com/store/apps/details?id=", output.ToString ());
		Run ("click MainMenuUI Play");
		// Play loads scene 2, the level grid, and shows a video ad.
		Assert.Equal (2, Application.loadedLevel);
		Assert.Contains ("ads: video", output.ToString ());
		// YesExit is observed through Engine.quit.
		Run ("click LevelSelect backBtn_Method", "click MainMenuUI YesExit");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void TheRatePromptComesEverySeventhCountUntilThePlayerRates ()
	{
		Run ("click Menu1 OnNextMenu");
		// Each Play and back round trip counts once, so the dialog shows after rounds 7 and 14
		// only, not after 1 to 6, 8 to 13 or 15.
		for (int count = 1; count <= 15; count++) {
			Run ("click MainMenuUI Play", "click LevelSelect backBtn_Method");
			Assert.Equal (count % 7 == 0, Shown ("RateUsDialog"));
		}
		// After rating, rounds 16 to 22 include 21, a multiple of 7, yet no dialog may show.
		Run ("click MainMenuUI RateUsNow");
		for (int count = 16; count <= 22; count++)
			Run ("click MainMenuUI Play", "click LevelSelect backBtn_Method");
		Assert.False (Shown ("RateUsDialog"));
	}

	[Fact]
	public void RemoveAdsStopsTheAdsOnlyWhenPaid ()
	{
		Run ("click Menu1 OnNextMenu", "click MainMenuUI RemoveAds", "click MainMenuUI Restore", "click MainMenuUI Play");
		Assert.Contains ("store: buy remove_ads: unpaid", output.ToString ());
		// Only the text after the last "unpaid" is searched, so the interstitial must follow the
		// failed purchase and restore.
		Assert.Contains ("ads: interstitial", output.ToString ().Substring (output.ToString ().LastIndexOf ("unpaid")));
		Run ("click LevelSelect backBtn_Method");
		// Flips the static store flag so the next purchase succeeds.
		AppStore.paid = true;
		Run ("click MainMenuUI RemoveAds", "click MainMenuUI Play", "click LevelSelect backBtn_Method");
		// Only output from the paid purchase onward must be free of banners and interstitials.
		string after = output.ToString ().Substring (output.ToString ().LastIndexOf ("store:"));
		Assert.DoesNotContain ("banner shown", after);
		Assert.DoesNotContain ("interstitial", after);
	}

	[Fact]
	public void TheLevelGridLocksLevelsFromLevelUnlockOn ()
	{
		Run ("click Menu1 OnNextMenu", "click MainMenuUI Play");
		// On a fresh save only Level1 is enabled; Level2 shows the lock sprite.
		Assert.True (Find ("Level1").GetComponent<Button> ().enabled);
		Assert.False (Find ("Level2").GetComponent<Button> ().enabled);
		Assert.Equal ("lock", Find ("Level2").transform.FindChild ("Lock").GetComponent<Image> ().sprite.name);
		// The click command still reaches Level3's handler while its button is disabled, storing
		// level 3 and loading scene 3.
		Run ("click LevelSelect Level3");
		Assert.Equal (3, Preferences.Instance.Level);
		Assert.Equal (3, Application.loadedLevel);
		Run ("click CarSelection backBtn_Method", "click LevelSelect backBtn_Method1");
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void TheStoryboardShowsUnlockedLevelsOnly ()
	{
		// Storyboard 2 is locked on a fresh save, so Play is hidden and the empty board is shown.
		Run ("click Menu1 OnNextMenu", "click MainMenuUI Play", "click LevelSelection StoryBoardMethod 2");
		Assert.False (Shown ("Play"));
		Assert.Equal ("empty board", Find ("StoryBoard").GetComponent<Image> ().sprite.name);
		Run ("click LevelSelection StoryBoardMethod 1");
		Assert.True (Shown ("Play"));
		Assert.Equal ("storyboard 1", Find ("StoryBoard").GetComponent<Image> ().sprite.name);
		Run ("click LevelSelection Level6");
		Assert.Equal (6, Preferences.Instance.Level);
		// getLevel takes the level from the storyboard just opened, so level 6 becomes 1.
		Run ("click CarSelection backBtn_Method", "click LevelSelection StoryBoardMethod 1", "click LevelSelection getLevel");
		Assert.Equal (1, Preferences.Instance.Level);
		Assert.Equal (3, Application.loadedLevel);
	}

	[Fact]
	public void CarSelectionBrowsesBuysAndPlays ()
	{
		PlayerPrefs.SetInt ("coins", 1200);
		// The wait lets the showcase car turn, so its yaw is no longer 0.
		Run ("click Menu1 OnNextMenu", "click MainMenuUI Play", "click LevelSelect Level1", "wait 1");
		Assert.NotEqual (0, Find ("PickTruck").transform.eulerAngles.y);
		Run ("click CarSelection Next");
		Assert.Equal ("1000", Find ("Price").GetComponent<Text> ().text);
		Assert.True (Shown ("Locked") && Shown ("BuyCar") && Shown ("jeepvan") && !Shown ("Pla1y") && !Shown ("PickTruck"));
		Run ("click CarSelection Next");
		Assert.Equal ("1500", Find ("Price").GetComponent<Text> ().text);
		// The third car, priced 1500, is the last, so Next is hidden.
		Assert.False (Shown ("Next"));
		// 1200 coins cannot buy the 1500 car, so coins and lock stay.
		Run ("click CarSelection BuyCar");
		Assert.Equal (1200, PlayerPrefs.GetInt ("coins"));
		Assert.False (Shown ("Pla1y"));
		Run ("click CarSelection Pre", "click CarSelection BuyCar");
		Assert.Equal ("200", Find ("Coins").GetComponent<Text> ().text);
		Assert.True (PlayerPrefsX.GetBool ("Car1") && Shown ("Pla1y") && !Shown ("Locked"));
		Run ("click CarSelection Pre");
		Assert.Equal ("free", Find ("Price").GetComponent<Text> ().text);
		Assert.False (Shown ("Pre"));
		Run ("click CarSelection Next", "click CarSelection Pla1y");
		Assert.True (Shown ("Loading"));
		Run ("wait 0.1");
		Assert.Equal (4, Application.loadedLevel);
		Assert.True (Shown ("jeepvan"));
		// selectedCar 2 makes the in-game BuyCar open on the third car, locked and with only Pre
		// shown.
		PlayerPrefs.SetInt ("selectedCar", 2);
		Run ("click GameLogic BuyCar");
		Assert.Equal ("1500", Find ("Price").GetComponent<Text> ().text);
		Assert.True (Shown ("monstertruck") && Shown ("Locked") && Shown ("Pre") && !Shown ("Pla1y") && !Shown ("Next"));
	}
}
