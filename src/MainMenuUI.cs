/*
 * Controls the main menu: Start resets time and audio, shows ads, and decides from the stored
 * visit count and rating flag whether the rate dialog opens. Button handlers play this object's
 * click sound, then open or close a dialog, open an external page, load the level-select scene or
 * quit; the Escape key brings up the exit dialog.
 */
using UnityEngine;

public class MainMenuUI : MonoBehaviour {

	public float speed;

	public GameObject mainMenu;
	public GameObject exitDial;
	public GameObject rateUsDial;
	public GameObject HelpScreen;

	private bool isMainMenuEnable;
	
	// Use this for initialization
	void Start ()
	{

		Debug.Log("ads");
		AdManager.Instance.ShowAdMobInterstitial();
				AdManager.Instance.ShowAdMobBanner();
				mainMenu.SetActive (true);
				exitDial.SetActive (false);
				rateUsDial.SetActive (false);
				HelpScreen.SetActive(false);
				isMainMenuEnable = true;
				// Time scale and audio pause are global and outlast scene loads, so a pause left
				// by the game is undone here.
				Time.timeScale = 1;
				AudioListener.pause=false;

				// RateUs counts menu visits and starts at 0, so the first visit never prompts.
				// Until the player has rated (isRate 0; RateUsNow sets 1), the dialog opens when
				// the count is a multiple of 7, for example 7, 14, 21.
				if (Preferences.Instance.RateUs == 0) {

						rateUsDial.SetActive (false);
				} else if (Preferences.Instance.isRate == 0) {
						if (Preferences.Instance.RateUs % 7 == 0) {
								rateUsDial.SetActive (true);
								isMainMenuEnable = false;

						} else {
								rateUsDial.SetActive (false);
						}
				} else {
						isMainMenuEnable = false;
				}
				// The setter saves the new count immediately.
				Preferences.Instance.RateUs++;
		}

		public void SendEmail ()
		{
		GetComponent<AudioSource> ().Play ();
				isMainMenuEnable = true;
				rateUsDial.SetActive (false);

				string subject = MyEscapeURL ("Feedback: Offroad Hill Climb Jeep Simulator | Verision 1.0 | Google Play");
				string body = MyEscapeURL ("");
				Application.OpenURL ("mailto:?subject=" + subject + "&body=" + body);


		}

		/// <summary>
		/// EscapeURL encodes spaces as "+", which a mailto link does not read as a space, so each
		/// is swapped for "%20"; "a b" becomes "a%20b".
		/// </summary>
		string MyEscapeURL (string url)
		{
				return WWW.EscapeURL (url).Replace ("+", "%20");
		}

		// Update is called once per frame
		void Update ()
		{

				// GetKey is true on every frame the key is held, and on Android the back button
				// reports as Escape.
				if (Input.GetKey (KeyCode.Escape)) {
						exitDial.SetActive (true);
						isMainMenuEnable = false;
				}

		}

		public void Play ()
		{
		GetComponent<AudioSource> ().Play ();
				// The ad call after LoadLevel still runs, as loading does not end this method.
				Application.LoadLevel (2);
		HeyZapAdscCall.Instance.ShowUnityAd();
		}

		public void MoreFun ()
		{
		GetComponent<AudioSource> ().Play ();
				Application.OpenURL ("https://play.google.com/store/apps/dev?id=EXAMPLE_DEVELOPER_ID");
		}

		public void RateUs ()
		{
		GetComponent<AudioSource> ().Play ();
				rateUsDial.SetActive (true);
		}
	
		public void Help ()
		{
		GetComponent<AudioSource> ().Play ();
				HelpScreen.SetActive (true);
		}

		public void CloseHelp ()
		{
		GetComponent<AudioSource> ().Play ();

				HelpScreen.SetActive (false);
				isMainMenuEnable = true;
		}

		public void Exit ()
		{

				exitDial.SetActive (true);
		}

		public void CloseLevelSelection ()
		{

				mainMenu.SetActive (true);
		}

		public void NoExit ()
		{
		GetComponent<AudioSource> ().Play ();
				exitDial.SetActive (false);
				isMainMenuEnable = true;
		}

		public void YesExit ()
		{
		GetComponent<AudioSource> ().Play ();
				Application.Quit ();
		}

		public void RateUsNow ()
		{
		GetComponent<AudioSource> ().Play ();
				// Stored as 1 through the saving setter, so Start never opens the dialog on its
				// own again.
				Preferences.Instance.isRate = 1;

				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.offroad.jeep.driving.simulator.fast4x4.adventure");
				rateUsDial.SetActive (false);

				isMainMenuEnable = true;
		}

		public void RateUsLater ()
		{
		GetComponent<AudioSource> ().Play ();
				rateUsDial.SetActive (false);
				isMainMenuEnable = true;
		}


		public void RemoveAds()
		{
				// Ads are removed only when Buy reports success; Restore below follows the same
				// rule.
				if (AppStore.Buy ("remove_ads"))
						GameManager.Instance.remove_ads ();
		}
	public void Restore()
	{
		if (AppStore.Restore ("remove_ads"))
			GameManager.Instance.remove_ads ();
	}
}
