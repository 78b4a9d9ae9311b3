/*
 * Drives the first car on levels 1 and 5 with the host's wait, trigger, hit, speed and move
 * commands. Each test checks shown objects, labels and counters for fuel pickups, garage repairs,
 * speed alerts, gears and parking. Drive first passes through the menus and instructions.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TrackTests : Game
{
	[Fact]
	public void AFuelTankRefillsForFiftyCoinsOnly ()
	{
		Drive (1);
		// Ten seconds burn fuel below 20; with no coins the tank is refused and stays shown.
		Run ("wait 10", "trigger PickTruck FuelTank");
		Assert.True (Shown ("FuelTank"));
		Assert.True (Fuel.Instance.fuelbar < 20);
		// The coin pays for the refill, leaving 50 in the counter.
		Run ("trigger PickTruck Coin", "wait 1", "trigger PickTruck FuelTank");
		Assert.Equal (20, Fuel.Instance.fuelbar);
		Assert.Equal ("50", Label ("CoinsText"));
		Assert.False (Shown ("FuelTank"));
	}

	[Fact]
	public void AGarageRepairsADamagedCarForFiftyCoins ()
	{
		Drive (1);
		// The rock damages the car; with no coins the garage is refused and stays.
		Run ("hit PickTruck Rock", "trigger Garage CarMainCollider");
		Assert.True (Shown ("Garage"));
		Run ("trigger PickTruck Coin5", "wait 1", "trigger Garage CarMainCollider");
		Assert.False (Shown ("Garage"));
		Assert.Equal (21, Find ("DamageBar").GetComponent<Slider> ().value);
		Assert.Equal ("150", Label ("CoinsText"));
		Assert.Contains ("car repaired", output.ToString ());
		// Garage2 must neither charge nor disappear, since the car is no longer damaged.
		Run ("trigger Garage2 CarMainCollider");
		Assert.Equal ("150", Label ("CoinsText"));
		Assert.True (Shown ("Garage2"));
	}

	[Fact]
	public void TheSpeedZoneAlertsAboveItsLimitOnly ()
	{
		Drive (1);
		// 80 is at the limit, so only 81 alerts.
		Run ("speed 80", "trigger SpeedZone CarMainCollider");
		Assert.False (Shown ("SpeedAlert"));
		// The alert lasts about two seconds: shown at 1.9, gone at 2.1.
		Run ("speed 81", "trigger SpeedZone CarMainCollider", "wait 1.9");
		Assert.True (Shown ("SpeedAlert"));
		Run ("wait 0.2");
		Assert.False (Shown ("SpeedAlert"));
	}

	[Fact]
	public void TheGearBoxSwitchesBetweenDriveAndReverse ()
	{
		Drive (1);
		Assert.True (RCCUIController.accerlation);
		Run ("click GearBoxController BtnAccerlation");
		Assert.False (RCCUIController.accerlation || Shown ("BtnAcc") || Shown ("Boost") || Find ("Gas").GetComponent<Image> ().enabled);
		Assert.True (Shown ("BtnRev") && Find ("Brake").GetComponent<Image> ().enabled);
		// Btn toggles: once back to drive, once more to reverse.
		Run ("click GearBoxController Btn");
		Assert.True (RCCUIController.accerlation && Shown ("Boost") && Find ("Gas").GetComponent<Image> ().enabled);
		Run ("click GearBoxController Btn");
		Assert.False (RCCUIController.accerlation);
		Run ("click GearBoxController BtnReverse");
		Assert.True (RCCUIController.accerlation && Shown ("BtnAcc") && !Shown ("BtnRev"));
	}

	[Fact]
	public void ParkingInBothBaysCompletesLevelFive ()
	{
		Drive (5);
		Assert.True (Shown ("Bay1"));
		Run ("wait 3");
		Assert.False (Shown ("ProgressBar") || Shown ("Level5Completion"));
		// Half a second in the bay is too short to start the progress bar.
		Run ("move PickTruck 0 0 100", "wait 0.5", "move PickTruck 0 0 0", "wait 1");
		Assert.False (Shown ("ProgressBar") || Shown ("LevelCompleteDialog"));
		Run ("move PickTruck 0 0 100", "wait 1.5");
		Assert.True (Shown ("ProgressBar"));
		Run ("wait 3");
		Assert.True (Shown ("Level5Completion"));
		Assert.False (Shown ("LevelCompleteDialog"));
		// After the second bay, returning to z 0 for a second completes the level.
		Run ("move PickTruck 0 0 0", "wait 1");
		Assert.True (Shown ("LevelCompleteDialog"));
	}
}
