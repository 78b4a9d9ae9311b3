/*
 * When the car's main collider enters this trigger, stores the value given by SetCoins as the
 * saved "coins", replacing what was there, passes it to GameLogic's SaveCoin and then ends the
 * level.
 */
using UnityEngine;

public class LEVELCOMPLETEION1 : MonoBehaviour {

	public int c;
	public GameObject star1;
	public GameObject star2;
	public GameObject star3;

    // Use this for initialization
    void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{

    }

	void OnTriggerEnter(Collider other)
    {
		
		if(other.gameObject.tag=="CarMainCollider")
		{
			Debug.Log("c"+PlayerPrefs.GetInt("coins",0));

			PlayerPrefs.SetInt("coins",c);

			GameObject.Find("GameLogic").SendMessage("SaveCoin", PlayerPrefs.GetInt("coins",0), SendMessageOptions.DontRequireReceiver);
			GameObject.Find("GameLogic").SendMessage("OnLevelComplete");	
		}
    }

	public void SetCoins(int n)
	{
		c=n;
	}
}
