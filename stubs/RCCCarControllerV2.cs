// Stand-in for the car-physics package that the scripts drive: no physics, the console host sets the speed.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
	public float speed;
	public bool repairNow;

	// With repairNow set, repairs the car's damage and clears the request.
	public void Damage ()
	{
		if (repairNow) {
			repairNow = false;
			Debug.Log ("car repaired");
		}
	}
}

public class RCCUIController
{
	public static bool accerlation;
}
