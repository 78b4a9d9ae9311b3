/*
 * Drives a car picker screen. Start restores the saved car index, and the Next and Pre buttons
 * step through the cars; each step shows one car from CARS with its spec panel and price label,
 * and sets the lock, buy, play and arrow buttons for it. Car 0 is free, while cars 1 and 2 cost
 * price[0] and price[1] coins and stay locked until BuyCar spends coins held in PlayerPrefs and
 * sets the Car1 or Car2 flag. Pla1y hands the chosen index to GameManager and loads scene 4 in the
 * background, and Update turns that load's progress into a fill bar.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Advertisements;

public class CarSelection : MonoBehaviour
{
  
	public Text coinsEarnedText;
	  
	/// <summary>
	/// Index into both CARS and carSpecs of the car on show; Start reads it from the selectedCar
	/// preference.
	/// </summary>
	int carIndex;
	public List<GameObject> CARS;
	/// <summary>
	/// Car prices, where price[k-1] belongs to car k; Start replaces any Inspector values with 1000
	/// and 1500.
	/// </summary>
	public int[] price;
	public GameObject pleaseWait;
	int getSelectedLevel;
	public GameObject backward;
	public GameObject forward;
	public GameObject buy;
	public GameObject locked;
	public GameObject playButton;
	public Text priceOfCoins;
	public GameObject Loading;
	public GameObject[] carSpecs;
	/// <summary>
	/// Set by levelstart; while it is null, Update leaves the fill bar alone.
	/// </summary>
	AsyncOperation async = null;
	public Image fill;
    

	void Start ()
	{

        AdManager.Instance.HideAdMobBanner();
        priceOfCoins.text ="free";
		buy.SetActive (false);
		coinsEarnedText.text =PlayerPrefs.GetInt("coins",0).ToString();
		carIndex =PlayerPrefs.GetInt("selectedCar",0);

		ActivateCar ();
		// The array is built after the first ActivateCar but before Next below reads
		// price[carIndex-1].
		price = new int[2];
		playButton.SetActive (true);

		price [0] = 1000;
		price [1] = 1500;

		ButtonsOnStart ();
		// A restored car 1 or 2 gets the price, lock, play button and arrows that Next gives it.
		if (carIndex > 0) {
			carIndex--;
			Next ();
		}
  
  
	}



	
	void Update ()
	{
		 
		if (async != null) {
			fill.fillAmount = async.progress;
			// Past 0.9 the bar is snapped to full rather than showing the raw progress.
			if (async.progress > 0.9f) {
				fill.fillAmount = 1;
			}
		}
		
		
		
	}
  
  
	/// <summary>
	/// Hides every car but carIndex and lifts the shown one 3 units on y, so each call raises it
	/// again. It stores carIndex + 1 as JeepIndex, so car 2 is saved as 3, and then refreshes the
	/// spec panel.
	/// </summary>
	void ActivateCar ()
	{
    
    
		for (int i = 0; i < CARS.Count; i++) {
			if (carIndex != i) {
				CARS [i].SetActive (false);
			} else {
				CARS [i].transform.position = new Vector3 (CARS [i].transform.position.x, CARS [i].transform.position.y + 3, CARS [i].transform.position.z);
				CARS [i].SetActive (true);
				PlayerPrefs.SetInt ("JeepIndex", i + 1);
			}
			
	  
			
			
		}
      
		SetCarSpecs ();
	}
  
  
	public void Next ()
	{
		carIndex++;
		GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		if (carIndex > 0) {
			// This lock and buy setting is provisional; for cars 1 and 2 the switch below
			// overrides both from the owned flags.
			if( price[carIndex-1]> PlayerPrefs. GetInt  ("coins",0))
			{
				locked.SetActive (false);
				buy.SetActive (false);
			}
			else
			{
				locked.SetActive (true);
				buy.SetActive (true);
			}
			
			priceOfCoins.text =price [carIndex - 1].ToString ();
		
			
			
		}
		
		
		// An owned car, with its Car1 or Car2 flag set, gets the play button; an unowned one shows
		// lock and buy instead.
		switch(carIndex)
			
		{
			
		case 1:
			if (PlayerPrefsX.GetBool ("Car1"))
			{
				playButton.SetActive (true);
				locked.SetActive (false);
				buy.SetActive (false);
			}
			else
		
			{
				playButton.SetActive (false);
				locked.SetActive (true);
				buy.SetActive (true);
			}
            
			break;
			
		case 2:
			if (PlayerPrefsX.GetBool ("Car2"))
			{
				playButton.SetActive (true);
				locked.SetActive (false);
				buy.SetActive (false);
			}
			else
			
			{
				
				playButton.SetActive (false);
				locked.SetActive (true);
				buy.SetActive (true);
			}
           
			break;
                      
			
			
		}
        
		// Both arrows show on car 1; on car 2, the last car, only the backward arrow stays.
		if (carIndex == 1) {
			
			forward.SetActive (true);
			backward.SetActive (true);
		}
		
		if (carIndex ==2) {
			
			forward.SetActive (false);
			backward.SetActive (true);
		} 
		
		
		
		// ActivateCar runs after the buttons are set, so the shown car and its spec panel follow
		// the new index.
		ActivateCar ();
		
		if (carIndex ==0) {
			playButton.SetActive (true);
			priceOfCoins.text ="free";
		}
   
   
	}  
  
  
  
	/// <summary>
	/// Charges the price and marks the car owned only when the current car is 1 or 2 and the
	/// balance covers that price. For example, 1200 coins on car 1 leaves 200 and sets Car1;
	/// otherwise only the click sound plays.
	/// </summary>
	public void BuyCar ()
	{
    
    
		GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		if (carIndex ==1 && price [0] <= PlayerPrefs.GetInt("coins",0)) {
			PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins")- price [0]);
			PlayerPrefsX.SetBool ("Car1", true);
			// Saved at once so the purchase and the new balance are written together.
			PlayerPrefs.Save ();
			coinsEarnedText.text =PlayerPrefs.GetInt("coins",0).ToString ();
			locked.SetActive (false);
			buy.SetActive (false);
			playButton.SetActive (true);
		}
    
		if ( carIndex ==2 && price [1] <= PlayerPrefs.GetInt("coins",0)) {
			PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins")- price [1]);
			PlayerPrefsX.SetBool ("Car2", true);
			PlayerPrefs.Save ();
			coinsEarnedText.text =PlayerPrefs.GetInt("coins",0).ToString ();
			locked.SetActive (false);
			buy.SetActive (false);
			playButton.SetActive (true);
		}
    
    
    
	}

	/// <summary>
	/// Steps back one car. Car 0, the free one, gets its buttons after the switch: play shown,
	/// lock, buy and the backward arrow hidden. The clamp to 0 comes last, so ActivateCar and the
	/// switch see the stepped value first.
	/// </summary>
	public void Pre ()
	{

		GameObject.Find ("click").GetComponent<AudioSource> ().Play ();

		carIndex--;
		if (carIndex >0) {
			if( price[carIndex-1]> PlayerPrefs. GetInt  ("coins",0))
			{
				locked.SetActive (false);
				buy.SetActive (false);
			}
			else
			{
				locked.SetActive (true);
				buy.SetActive (true);
			}
			priceOfCoins.text = price [carIndex - 1].ToString ();
		} else {
            
			// The car-0 block below replaces this "0" with "free".
			priceOfCoins.text = "0";
		}





		ActivateCar ();
		switch (carIndex) {


		case 1:
			if (PlayerPrefsX.GetBool ("Car1"))
			{
				playButton.SetActive (true);
				locked.SetActive (false);
				buy.SetActive (false);
			}
			
			
			else
				
			{
				
				
				playButton.SetActive (false);
				locked.SetActive (true);
				buy.SetActive (true);
			}
			break;
			
		case 2:
			
			if (PlayerPrefsX.GetBool ("Car2"))
			{
				playButton.SetActive (true);
				locked.SetActive (false);
				buy.SetActive (false);
			}
			else
				
			{
				
				playButton.SetActive (false);
				locked.SetActive (true);
				buy.SetActive (true);
			}
			break;
      
			
		}
		
		if (carIndex ==1) {
			forward.SetActive (true);
			backward.SetActive (true);
		}
		if (carIndex ==0) {
			priceOfCoins.text ="free";
			forward.SetActive (true);
			backward.SetActive (false);
			locked.SetActive (false);
			buy.SetActive (false);
			playButton.SetActive (true);
		}
		
		if (carIndex < 0) {
			carIndex = 0;
		}
	}
  
	public void ButtonsOnStart ()
	{
    
		forward.SetActive (true);
		backward.SetActive (false);
	}
	public void Pla1y ()
	{
		// The chosen index goes to GameManager, a static singleton that outlives the scene load
		// started next.
		GameManager.Instance.carIndex = carIndex;
    
		
		StartCoroutine (levelstart ());
	}
	IEnumerator levelstart ()
	{
		// Scene 4 is loaded by build index in the background; Update polls this operation to fill
		// the bar.
		async = Application.LoadLevelAsync (4);
		Loading.SetActive (true);
		yield return async;
	}
	public void backBtn_Method ()
	{
    
		GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		// Goes back to the scene one build index below the current one.
		Application.LoadLevel (Application.loadedLevel - 1);
	}
 
	/// <summary>
	/// Shows only the spec panel matching carIndex; any other index leaves the panels as they were.
	/// </summary>
	public void SetCarSpecs ()
	{
		switch (carIndex) {
		case 0:
			carSpecs [0].SetActive (true);
			carSpecs [1].SetActive (false);
			carSpecs [2].SetActive (false);
			break;
      
		case 1:
			carSpecs [0].SetActive (false);
			carSpecs [1].SetActive (true);
			carSpecs [2].SetActive (false);
			break;
      
		case 2:
			carSpecs [0].SetActive (false);
			carSpecs [1].SetActive (false);
			carSpecs [2].SetActive (true);
			break;
	   
      
		}
	}
}
