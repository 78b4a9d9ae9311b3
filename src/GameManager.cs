/*
 * Plain C# singleton, made on first use of Instance, that keeps flags and the chosen car index
 * across scene loads; remove_ads saves a RemoveAds flag.
 */
using UnityEngine;

public class GameManager
{

	private static GameManager instance;
	public bool routerLightStatus;
	public bool rewardVideoStatus;
	public bool levelEnabled;
	public bool isHit;
	public int carIndex;

	private GameManager ()
	{
	}
	
	public static GameManager Instance
	{
		get 
		{
			if (instance == null)
				instance = new GameManager ();
			return instance;
		}
	}
	
	
	
	public void remove_ads ()
	{
		PlayerPrefs.SetInt ("RemoveAds", 1);
		PlayerPrefs.Save ();
	}



}
