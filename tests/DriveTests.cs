/*
 * Plays the driving scene through the console host's commands and checks what it shows: the level
 * start, the clock, coins and unlocks, pause, and each way a run ends. Each test uses Run, Shown,
 * Find, Label and Drive from Game, with Run taking command lines in the host's syntax. Because
 * `wait N` advances N seconds in 0.02 s frames, each timeout is bracketed by one wait just short
 * of it and one just past it. The starting values the tests count against, such as the damage bar
 * at 21 and fuel at 20, come from the host's scene builder.
 */
using UnityEngine;
using Xunit;

public class DriveTests : Game
{
	[Fact]
	public void ALevelStartsWithItsCarCameraInstructionsAndClock ()
	{
		// Pressing Next once picks jeepvan, the second car, for level 2; the closing wait 0.1 is
		// five frames, which gives the scene load time to finish.
		Run ("click Menu1 OnNextMenu", "click MainMenuUI Play", "click LevelSelection Level2", "click CarSelection Next", "click CarSelection Pla1y", "wait 0.1");
		Assert.True (Shown ("Level2") && !Shown ("Level1") && Shown ("Instruction2") && !Shown ("Gas"));
		Assert.Equal (Find ("Spawn2").transform.position, Find ("jeepvan").transform.position);
		Assert.Equal ("01 : 30", Label ("RemainingTime"));
		Run ("click InstructionsManager CloseInstruction2", "click Camera CameraInc", "wait 6");
		Assert.True (Shown ("Gas") && !Shown ("Instruction2"));
		Assert.Equal ("01 : 25", Label ("RemainingTime"));
		Assert.InRange (Find ("Camera").transform.eulerAngles.y, 88, 90);
		// The camera's offset from the car is measured before and after moving the car 150 units;
		// an offset unchanged to within 0.1 means the camera follows.
		var offset = Find ("Camera").transform.position - Find ("jeepvan").transform.position;
		Run ("move jeepvan 150 0 10", "wait 0.1");
		var followed = Find ("Camera").transform.position - Find ("jeepvan").transform.position;
		Assert.InRange (followed.x - offset.x, -0.1, 0.1);
		Assert.InRange (followed.z - offset.z, -0.1, 0.1);
		Run ("click GameLogic MainMenu", "click MainMenuUI Play", "click LevelSelection Level6", "click CarSelection Pla1y", "wait 0.1");
		Assert.Equal ("01 : 40", Label ("RemainingTime"));
	}

	[Fact]
	public void TimeRunsOutAndAVideoResumesWithTwentySecondsMore ()
	{
		Drive (1);
		// Nothing shows at 90 s, but the time-up dialog is up 6 s later.
		Run ("wait 90");
		Assert.False (Shown ("TimeUpDialog"));
		Run ("wait 6");
		Assert.True (Shown ("TimeUpDialog"));
		Assert.Equal (0, Time.timeScale);
		Assert.True (Find ("PickTruck").GetComponent<Rigidbody> ().isKinematic);
		Run ("click GameLogic Btn_Watch_Video_For_Resume", "wait 2");
		Assert.False (Shown ("TimeUpDialog") || Find ("PickTruck").GetComponent<Rigidbody> ().isKinematic);
		Assert.Equal ("00 : 19", Label ("RemainingTime"));
	}

	[Fact]
	public void CoinsAreSavedAtTheGoalAndTheNextLevelUnlocksOnce ()
	{
		// Seeds 50 saved coins; the two pickups bring the label to 350, and reaching CheckP1 saves
		// that total.
		PlayerPrefs.SetInt ("coins", 50);
		Drive (1);
		Run ("trigger PickTruck Coin", "trigger PickTruck Coin5", "wait 1");
		Assert.Equal ("350", Label ("CoinsText"));
		Assert.True (Find ("coins").GetComponent<AudioSource> ().isPlaying && Find ("CFXM2_PickupStar").GetComponent<ParticleSystem> ().isPlaying && !Shown ("Coin"));
		Run ("trigger CheckP1 CarMainCollider");
		Assert.True (Shown ("LevelCompleteDialog") && Shown ("NextLevel") && !Shown ("BuyCarButton"));
		Assert.Equal ("350", Label ("EarnedCoins"));
		Assert.Equal (350, PlayerPrefs.GetInt ("coins"));
		Assert.Equal (2, Preferences.Instance.LevelUnlock);
		// Finishing level 1 a second time leaves the unlock at 2, so only the first completion
		// unlocks a level.
		Run ("click GameLogic OnGameReplay", "wait 0.1", "trigger CheckP1 CarMainCollider");
		Assert.Equal (2, Preferences.Instance.LevelUnlock);
		// 1.1 s is 55 frames, enough for level 2's 1:30 clock to drop one second.
		Run ("click GameLogic OnNextLevel", "click InstructionsManager CloseInstruction2", "wait 1.1");
		Assert.Equal ("01 : 29", Label ("RemainingTime"));
		Run ("trigger CheckP2 CarMainCollider");
		Assert.True (Shown ("LevelCompleteDialog") && Shown ("BuyCarButton") && !Shown ("NextMission"));
		Assert.Equal (3, Preferences.Instance.LevelUnlock);
		Run ("click GameLogic BuyCar");
		Assert.Equal (3, Application.loadedLevel);
		// One more Coin on level 6 takes the saved 350 to 450, and level 6 offers no NextLevel.
		Run ("click CarSelection backBtn_Method", "click LevelSelection Level6", "click CarSelection Pla1y", "wait 0.1", "trigger PickTruck Coin", "wait 1", "trigger CheckP6 CarMainCollider");
		Assert.Equal (450, PlayerPrefs.GetInt ("coins"));
		Assert.False (Shown ("NextLevel"));
		Run ("click GameLogic MainMenu");
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void PauseFreezesTheGameAndResumeUndoesIt ()
	{
		Drive (1);
		// The clock stays at 1:29 through 2 s of pause.
		Run ("wait 1.1", "click GameLogic OnGamePause", "wait 2");
		Assert.True (Shown ("PauseDialog") && !Shown ("All Audio Sources"));
		Assert.Equal ("01 : 29", Label ("RemainingTime"));
		Run ("click GameLogic OnGameResume");
		Assert.True (!Shown ("PauseDialog") && Shown ("All Audio Sources"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void TheFifteenthHitEndsTheRunAndReplayStartsAgain ()
	{
		Drive (1);
		// Hits are 3.1 s apart, 155 frames each.
		for (int hit = 1; hit <= 14; hit++)
			Run ("hit PickTruck Rock", "wait 3.1");
		Assert.False (Shown ("GameOverDialog"));
		Run ("hit PickTruck Rock");
		Assert.True (Shown ("GameOverDialog"));
		Assert.Equal (0, Time.timeScale);
		Run ("click GameLogic OnGameReplay");
		Assert.False (Shown ("GameOverDialog"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void AnEmptyDamageBarEndsTheRunAndAVideoResumes ()
	{
		Drive (1);
		// Twenty-one hits with no wait between them, matching the damage bar's starting value of
		// 21; game over follows between 7.9 s and 8.1 s later.
		for (int hit = 1; hit <= 21; hit++)
			Run ("hit PickTruck Rock");
		Assert.True (Shown ("DamageBusted"));
		Run ("wait 7.9");
		Assert.False (Shown ("GameOverDialog"));
		Run ("wait 0.2");
		Assert.True (Shown ("GameOverDialog"));
		Run ("click GameLogic Btn_Watch_Video_For_Resume");
		Assert.False (Shown ("GameOverDialog") || Find ("PickTruck").GetComponent<Rigidbody> ().isKinematic);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void WaterAndAHurdleEndTheRun ()
	{
		Drive (1);
		// Water ends the run between 4.9 s and 5.1 s after the contact.
		Run ("trigger Water CarMainCollider", "wait 4.9");
		Assert.False (Shown ("GameOverDialog"));
		Run ("wait 0.2");
		Assert.True (Shown ("GameOverDialog"));
		Run ("click GameLogic OnGameReplay", "click InstructionsManager CloseInstruction1", "trigger Hurdle CarMainCollider");
		Assert.True (Find ("blast").GetComponent<AudioSource> ().isPlaying && Find ("Explosion").GetComponent<ParticleSystem> ().isPlaying);
		Assert.False (Shown ("Hurdle") || Shown ("MonsterTruck"));
		Run ("wait 5.1");
		Assert.True (Shown ("GameOverDialog"));
	}

	[Fact]
	public void AnEmptyTankEndsTheRun ()
	{
		Drive (1);
		// The first video comes after 96 s, when the clock has run out, and the next two each
		// after another 21 s; the fuel bar, which starts at 20, is still not empty, empties within
		// 4 more seconds, and game over follows within 8.1 s.
		for (int video = 0; video < 3; video++)
			Run (video == 0 ? "wait 96" : "wait 21", "click GameLogic Btn_Watch_Video_For_Resume");
		Assert.False (Shown ("FuelBusted"));
		Run ("wait 4");
		Assert.True (Shown ("FuelBusted"));
		Run ("wait 8.1");
		Assert.True (Shown ("GameOverDialog"));
	}
}
