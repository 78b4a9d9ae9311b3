using UnityEngine;


public class Menu1 : MonoBehaviour {



    // Use this for initialization
    void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	/// <summary>
	/// Plays the click on the object named "sound", then loads scene index 1.
	/// </summary>
	public void OnNextMenu()
	{
		GameObject.Find ("sound").GetComponent<AudioSource> ().Play ();
		Application.LoadLevel(1);
	}
}
