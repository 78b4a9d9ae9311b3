using UnityEngine;

public class LockInApps : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// A missing "isFirstTime" reads as false, so on the first run these defaults are written:
		// zero coins, both cars locked, one level unlocked; then the first run is recorded.
		if(PlayerPrefsX.GetBool("isFirstTime", false) == false)
		{
			PlayerPrefs.SetInt("coins", 0);
			PlayerPrefsX.SetBool("Car1", false);
			PlayerPrefsX.SetBool("Car2", false);
			PlayerPrefs.SetInt("UNLOCK-LEVELS", 1);
			PlayerPrefsX.SetBool("isFirstTime", true);
		}	
	}
}
