using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class RemainingTime : MonoBehaviour {
	

	
	private int min,seconds;
	private string timeString;


	public GameObject warningSound;
	
	private bool isCounterRunning	= false;
	
	/// <summary>
	/// Static so other scripts can read it and pause it without a reference. It keeps its value
	/// across scenes until Start resets it.
	/// </summary>
	private static float time	= 0;

	private static bool isPaused = false;


	public static float TimeInSeconds
	{
		get { return time; }
		set { time = value; }
	}

	public static bool IsPaused
	{
		get { return isPaused; }
		set { isPaused = value; }
	}
	
	// Use this for initialization
	void Start ()
	{
		// The pause is static as well, so it is cleared here, or a level that ended paused would
		// leave the next one's clock stopped.
		IsPaused = false;

		// Levels 1 to 5 get 90 s and level 6 gets 100 s. Other levels keep the previous static
		// value.
		switch(Preferences.Instance.Level)
		{
		case 1:
		TimeInSeconds = 90f;
		break;

		case 2:
			TimeInSeconds = 90f;
			break;

		case 3:
			TimeInSeconds = 90f;
			break;

		case 4:
			TimeInSeconds = 90f;
			break;

		case 5:
			TimeInSeconds = 90f;
			break;

		case 6:
			TimeInSeconds = 100f;
			break;
		}



	}
	
	// Update is called once per frame
	void Update ()
	{
		// Example: 100 s shows "01 : 40", and 59.5 s shows "00 : 59".
		if(TimeInSeconds>59)
		{
			min =	Mathf.FloorToInt(TimeInSeconds / 60);
			seconds =	(int)(TimeInSeconds % 60);
		}
		
		else
		{
			min = 0;
			seconds =	(int)TimeInSeconds;
		}
		timeString = min.ToString("00") + " : " + seconds.ToString("00");
		
		gameObject.GetComponent<Text>().text = timeString;
		
		if (!isPaused && TimeInSeconds > 0)
		{
			// Started every frame, but isCounterRunning lets only one wait at a time, so time
			// drops by 1 per scaled second. Time.timeScale 0 also stops it.
			StartCoroutine(Counter());
		}
		
	}
	
	IEnumerator Counter()
	{
		if (!isCounterRunning)
		{
			isCounterRunning = true;
			
			yield return new WaitForSeconds(1);
			TimeInSeconds--;
			
			isCounterRunning = false;
		}
	}
}
