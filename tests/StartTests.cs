/*
 * A fresh start sits on scene 0, and Continue loads scene 1 with the main menu.
 */
using UnityEngine;
using Xunit;

public class StartTests : Game
{
	[Fact]
	public void ContinueLoadsTheMainMenu ()
	{
		Assert.Equal (0, Application.loadedLevel);
		Run ("click Menu1 OnNextMenu");
		Assert.Equal (1, Application.loadedLevel);
		Assert.True (Shown ("MainMenu"));
	}
}
