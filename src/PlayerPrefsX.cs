/*
 * Stores booleans in PlayerPrefs as 1 or 0; on reading only 1 counts as true, and a missing key
 * gives the default or false.
 */
using UnityEngine;

public class PlayerPrefsX
{
	public static void SetBool(string name, bool booleanValue)
	{
		PlayerPrefs.SetInt(name, booleanValue ? 1 : 0);
	}
	
	public static bool GetBool(string name)
	{
		return PlayerPrefs.GetInt(name) == 1;
	}
	
	public static bool GetBool(string name, bool defaultValue)
	{
		if (PlayerPrefs.HasKey(name))
		{
			return GetBool(name);
		}
		
		return defaultValue;
	}
}
