/*
 * Sends OnGameOver to GameLogic whenever the car's main collider enters this trigger.
 */
using UnityEngine;

public class GameOverOnwater : MonoBehaviour
{

	void Start ()
	{
	
	}
	

	void Update ()
	{
	}


	public void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "CarMainCollider") {
			GameObject.Find ("GameLogic").SendMessage ("OnGameOver");
		}

	}
}
