using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state is static and shared, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Starts the game afresh through the console host, as a new run of the program would, and feeds it commands.
public abstract class Game : IDisposable
{
	protected readonly StringWriter output = new StringWriter ();
	readonly TextWriter console = Console.Out;

	protected Game ()
	{
		PlayerPrefs.file = Path.GetTempFileName ();
		File.Delete (PlayerPrefs.file);
		Console.SetOut (output);
		Start ();
	}

	// A new start: the program's static state as a fresh process has it, PlayerPrefs read back from the file, scene 0.
	protected void Start ()
	{
		foreach (var type in typeof (Preferences).Assembly.GetTypes ().Where (t => t.Namespace == null))
			foreach (var field in type.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where (f => !f.IsLiteral && !f.IsInitOnly))
				field.SetValue (null, field.FieldType.IsValueType ? Activator.CreateInstance (field.FieldType) : null);
		PlayerPrefs.prefs = null;
		Time.timeScale = 1;
		Engine.quit = false;
		Host.Boot ();
	}

	protected void Run (params string [] commands)
	{
		foreach (var command in commands)
			Host.Command (command);
	}

	// Through the menus into the drive on that level, with the first car, and past the instructions.
	protected void Drive (int level)
	{
		Run ("click Menu1 OnNextMenu", "click MainMenuUI Play", level == 1 ? "click LevelSelect Level1" : "click LevelSelection Level" + level);
		Run ("click CarSelection Pla1y", "wait 0.1", "click InstructionsManager CloseInstruction" + level);
	}

	protected static string Label (string name) => Find (name).GetComponent<UnityEngine.UI.Text> ().text;
	protected static GameObject Find (string name) => GameObject.Find (name);
	protected static bool Shown (string name) => GameObject.Find (name) != null;

	public void Dispose ()
	{
		Console.SetOut (console);
		File.Delete (PlayerPrefs.file);
	}
}
