/*
 * Drives a level-select screen: Start shows both ad types and enables only the buttons for
 * unlocked levels, and each LevelN handler plays a click sound, stores the chosen level and loads
 * the gameplay scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;


public class LevelSelect : MonoBehaviour {



	public Sprite lockSprite;

	public List<Button> selectionButtons = new List<Button>();


	// Use this for initialization
	void Start ()
	{
				AdManager.Instance.ShowAdMobBanner();
				AdManager.Instance.ShowAdMobInterstitial();

				int i;
				for (i = 0; i < selectionButtons.Count; i++) {

						// LevelUnlock counts unlocked levels, so with 2 only buttons 0 and 1 stay
						// enabled; the rest are disabled and show lockSprite on their child named
						// "Lock", which each button needs.
						if(i<Preferences.Instance.LevelUnlock)
						{
								selectionButtons [i].enabled = true;
						}
						else
						{
								selectionButtons [i].enabled = false;
								selectionButtons[i].gameObject.transform.FindChild("Lock").GetComponent<Image>().sprite=lockSprite;
								selectionButtons[i].gameObject.transform.FindChild("Lock").GetComponent<Image>().enabled=true;
						}
						

				}


	}
	// Update is called once per frame
	void Update () 
	{
		
	}

	void LevelsCommon(int LevelNumber)
	{
		// The Level setter saves at once, so the choice survives the scene load.
		Preferences.Instance.Level = LevelNumber;
		Application.LoadLevel (3);
	}

    public void backBtn_Method(){

		GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		// Returns to the scene just before this one in build order.
		Application.LoadLevel(Application.loadedLevel-1);
	}

	public void Level1()
	{
		GameObject.Find ("click").GetComponent<AudioSource> ().Play();
		LevelsCommon (1);
	}
	
	public void Level2()
	{
		GameObject.Find ("click").GetComponent<AudioSource> ().Play();
		LevelsCommon (2);
	}

	public void Level3()
	{
		GameObject.Find ("click").GetComponent<AudioSource> ().Play();
		LevelsCommon (3);
	}

	public void Level4()
	{
		GameObject.Find ("click").GetComponent<AudioSource> ().Play();
		LevelsCommon (4);
	}

	public void Level5()
	{
		GameObject.Find ("click").GetComponent<AudioSource> ().Play();
		LevelsCommon (5);
	}
	



    public void backBtn_Method1()
    {
		GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		Application.LoadLevel(Application.loadedLevel-1);
	}
	 
}
