/*
 * Runs one level's flow. A repeating timer checks the shared RemainingTime clock, while pause,
 * game over, resume, level complete and scene changes each toggle their dialogs, stop or restart
 * audio sources found by name, and set Time.timeScale. Game over comes in two steps: OnGameOver,
 * sent by other scripts, schedules GameOverM five seconds later, which makes the car's Rigidbody
 * kinematic and freezes time. OnPlayed clears either game-over dialog and adds 20 seconds, and
 * OnLevelComplete raises the unlocked level through Preferences.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class GameLogic : MonoBehaviour
{

	public int levelTime = 200;

	bool videoPlayed;
	public GameObject pausedDial, GameOverDial, GameOverDialTime, LevelCompleteDial, nxtBtn, loading, watchvideo, nextMission, buycar;
	public Text timerText;
	public float timebar = 1f;
	public float fuelbar = 20f;

	public GameObject bar;
	bool flagGameOver;
	public GameObject tut_Canvas;
	bool timepause;
	bool isGameOver;
	bool SoundRepeat;
	public int coin;
	public Text showCoin;

	void Start ()
    {

        // Time.timeScale and AudioListener.pause carry over scene loads, so a replay after a
        // frozen game over starts running again here.
        Time.timeScale = 1f;
		AudioListener.pause = false;
		InvokeRepeating ("timer", 1f, 1f);
     }



	void Update ()
    {

        AdManager.Instance.HideAdMobBanner();
    }

    void TimerSound()
    {
        
    
    GameObject.Find("countdown").GetComponent<AudioSource> ().Play ();

    }
   
    void timecountdown()
    {
        if (levelTime < 10)
        {
            GameObject.Find("countdown").GetComponent<AudioSource>().Play(); 
        }
    }

    IEnumerator over ()
    {
        yield return new WaitForSeconds(6f);
        GameObject.Find("GameLogic").SendMessage("OnGameOver", 0, SendMessageOptions.DontRequireReceiver);
    } 

   
  
    

   
    /// <summary>
    /// Repeated every second from Start: once the clock has run out, shows the time-up dialog and
    /// freezes the clock, the car and the game until OnPlayed.
    /// </summary>
    void timer ()
    {
        if (RemainingTime.TimeInSeconds <= 0)
        {
            GameOverDialTime.SetActive (true);
            RemainingTime.IsPaused = true;
            FindObjectOfType<RCCCarControllerV2> ().gameObject.GetComponent<Rigidbody> ().isKinematic = true;
            Time.timeScale = 0f;
        }
    }

    public void addtimer ()
	{
	
		// Adds 20 seconds to the shared clock; for example, a clock at 0 resumes with 20 seconds
		// left.
		RemainingTime.TimeInSeconds = RemainingTime.TimeInSeconds + 20f;

	}

  

	IEnumerator LateLevelComplete ()
	{
		yield return new WaitForSeconds (3f);
		OnLevelComplete ();
	}

	/// <summary>
	/// Pauses by stopping the music, turning off the car's audio child and setting timeScale to 0;
	/// OnGameResume reverses each step.
	/// </summary>
	public void OnGamePause ()
    {
        GameObject.Find("BG").GetComponent<AudioSource>().Stop();
		GameObject.Find ("GAMEOVER").GetComponent<AudioSource> ().Stop ();

		if ((FindObjectOfType<RCCCarControllerV2>().transform.FindChild ("All Audio Sources")) != null)
        {
			FindObjectOfType<RCCCarControllerV2> ().transform.FindChild ("All Audio Sources").gameObject.SetActive (false);
		}

		pausedDial.SetActive (true);
		Time.timeScale = 0f;
	
	}
    public void OnGameOver()
    {
        // Invoke runs on scaled time, so the dialog shows 5 game seconds later, and a pause in
        // between delays it further.
        Invoke("GameOverM", 5f);
    }

	void GameOverM ()

    {
        
		CancelInvoke ("TimerSound");
		isGameOver = true;


		// SoundRepeat lets the game-over sound start at most once per scene, even if GameOverM
		// runs again.
		if (SoundRepeat == false) {
			SoundRepeat = true;
			if (GameObject.Find ("GAMEOVER").GetComponent<AudioSource> ().isPlaying == false) {

				GameObject.Find ("GAMEOVER").GetComponent<AudioSource> ().Play ();
			}

		}
		// The car's sound sources are found by name and skipped when absent.
		if (GameObject.Find ("Engine Sound AudioSource") != null)
		{

			GameObject.Find ("Engine Sound AudioSource").GetComponent<AudioSource> ().Stop ();

		}
		if (GameObject.Find ("Skid Sound AudioSource") != null)
		{

			GameObject.Find ("Skid Sound AudioSource").GetComponent<AudioSource> ().Stop ();

		}
		if (GameObject.Find ("Gear Shifting AudioSource") != null)
		{

			GameObject.Find ("Gear Shifting AudioSource").GetComponent<AudioSource> ().Stop ();

		}
		flagGameOver = true;
		GameOverDial.SetActive (true);

        
        
        GameObject.Find("BG").GetComponent<AudioSource>().Stop();
		if ((FindObjectOfType<RCCCarControllerV2>().transform.FindChild ("All Audio Sources")) != null)
        {
			FindObjectOfType<RCCCarControllerV2> ().transform.FindChild ("All Audio Sources").gameObject.SetActive (false);
		}
		// A kinematic Rigidbody no longer moves under physics, so the car stays put while the
		// dialog is up.
		FindObjectOfType<RCCCarControllerV2> ().gameObject.GetComponent<Rigidbody> ().isKinematic = true;
		Time.timeScale = 0f;
	}
    

	public void Btn_Watch_Video_For_Resume ()
    {
        OnPlayed();

       
    }

   

	/// <summary>
	/// Continues after either game-over dialog. It hides both, hands the car back to physics, adds
	/// 20 seconds, and restarts the clock, the car audio and time. isGameOver, flagGameOver and
	/// SoundRepeat keep their values.
	/// </summary>
	public void OnPlayed ()
    {
        
        GameOverDial.SetActive(false);
		GameOverDialTime.SetActive (false);
		videoPlayed = false;
		FindObjectOfType<RCCCarControllerV2> ().gameObject.GetComponent<Rigidbody> ().isKinematic = false;
		addtimer ();
		RemainingTime.IsPaused = false;
     
		if ((FindObjectOfType<RCCCarControllerV2>().transform.FindChild ("All Audio Sources")) != null)
        {
			FindObjectOfType<RCCCarControllerV2> ().transform.FindChild ("All Audio Sources").gameObject.SetActive (true);
		}
		Time.timeScale = 1f;
	
	}

	public void SaveCoin (int value)
	{
		coin = value;
	}
	
	/// <summary>
	/// Shows the coins stored by SaveCoin, stops the clock, the car and its sounds, and then picks
	/// which buttons the dialog offers from the level number.
	/// </summary>
	public void OnLevelComplete ()
    {
        showCoin.text = coin.ToString();
		 
		 
		RemainingTime.IsPaused = true;
		FindObjectOfType<RCCCarControllerV2> ().enabled = false;
		AudioListener.pause = true;
		if (GameObject.Find ("Engine Sound AudioSource") != null) {

			GameObject.Find ("Engine Sound AudioSource").GetComponent<AudioSource> ().Stop ();

		}
		if (GameObject.Find ("Skid Sound AudioSource") != null) {

			GameObject.Find ("Skid Sound AudioSource").GetComponent<AudioSource> ().Stop ();

		}
		if (GameObject.Find ("Gear Shifting AudioSource") != null) {
			
			GameObject.Find ("Gear Shifting AudioSource").GetComponent<AudioSource> ().Stop ();
			
		}
        
     
        GameObject.Find("BG").GetComponent<AudioSource>().Stop();
        GameObject.Find("GAMEOVER").GetComponent<AudioSource>().Stop();
        GameObject.Find("GAMECOMPLETE").GetComponent<AudioSource>().Play();
        
       
		if ((FindObjectOfType<RCCCarControllerV2>().transform.FindChild ("All Audio Sources")) != null)
        {
			FindObjectOfType<RCCCarControllerV2> ().transform.FindChild ("All Audio Sources").gameObject.SetActive (false);
		}
  
		// Level 6 gets no next button, and levels 2, 4 and 5 offer buying a car in place of the
		// next mission.
		if (Preferences.Instance.Level == 6)
        {
			nxtBtn.SetActive (false);
		}
		if (Preferences.Instance.Level == 2 ||  Preferences.Instance.Level == 4 ||  Preferences.Instance.Level ==5 ) {
			nextMission.SetActive (false);
			buycar.SetActive (true);
		}
		// Unlocks a level only when the highest unlocked one is finished, and never past 6. For
		// example, clearing level 3 with LevelUnlock at 3 raises it to 4, while replaying level 2
		// after that changes nothing.
		if (Preferences.Instance.Level == Preferences.Instance.LevelUnlock && Preferences.Instance.Level < 6) {
			Preferences.Instance.LevelUnlock++;
		}
		LevelCompleteDial.SetActive (true);
		Time.timeScale = 0f;
		
        
	}
	
	public void OnGameResume ()
    {
        
		Time.timeScale = 1f;
		GameObject.Find ("GAMEOVER").GetComponent<AudioSource> ().Stop ();
        GameObject.Find("BG").GetComponent<AudioSource>().Play();

		if ((FindObjectOfType<RCCCarControllerV2>().transform.FindChild ("All Audio Sources")) != null)
        {
			FindObjectOfType<RCCCarControllerV2> ().transform.FindChild ("All Audio Sources").gameObject.SetActive (true);
		}
  
		Preferences.Instance.Reward = false;
		StopAllCoroutines ();
		pausedDial.SetActive (false);
		AudioListener.pause = false;
	
	}

	public void OnGameReplay ()

    {
		loading.SetActive (true);
		
		// The same scene is reloaded to restart. isHit lives on GameManager, which is not part of
		// the scene, so it is cleared by hand.
		Application.LoadLevel (Application.loadedLevel);
		GameManager.Instance.isHit = false;
    }

	public void OnNextLevel ()
    {
        
		GameManager.Instance.isHit = false;
		loading.SetActive (true);
		// The level number is raised in Preferences, and then the same scene is reloaded instead
		// of a different one.
		Preferences.Instance.Level = Preferences.Instance.Level + 1;
		Application.LoadLevel (Application.loadedLevel);
     
    }

	public void MainMenu ()
    {
		GameManager.Instance.isHit = false;
		loading.SetActive (true);
		Application.LoadLevel (1);
	}

	IEnumerator OnLateGamePause (int t, int sequence)
    {
      
		yield return new WaitForSeconds (t);
       
	}
	public void BuyCar ()
	{
		loading.SetActive (true);
		Application.LoadLevel (3);
	}
}
