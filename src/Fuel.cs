using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Drains 0.6 every 4 seconds from 20, which gives about 34 ticks, roughly 2 minutes 15 seconds,
/// before running dry.
/// </summary>
public class Fuel : MonoBehaviour
{
	private static Fuel m_instance = null;

	public static Fuel Instance
	{
		get
		{			
			if (m_instance == null)
			{				
				m_instance = GameObject.FindObjectOfType<Fuel>();
			}
			return m_instance;
		}
	}

	public Slider fuel;
	public float fuelbar = 20f;
	public GameObject fuelBusted;
	GameObject activePlayer;


	void Awake ()
	{
		if (m_instance == null) {
			m_instance = this;
		} 
		
	}
	void Start ()
	{
		InvokeRepeating ("UtilizeFuel", 1, 4);
	}
	
	void Update ()
	{


    }
	
	public void RefillFuel ()
	{

		fuelbar = 20f;
		// A refill starts the drain again, which stops once the tank is empty.
		CancelInvoke ("UtilizeFuel");
		InvokeRepeating ("UtilizeFuel", 1, 4);
	}

	void UtilizeFuel ()
	{
		if (fuelbar > 0) {
			fuel.value = fuelbar;
			fuelbar -= 0.6f;
			
		} else {
			// Once empty, the drain stops and one game over follows.
			CancelInvoke ("UtilizeFuel");
			StartCoroutine (Wait ());
		}
		
	}
	IEnumerator Wait ()
	{
		fuelBusted.SetActive (true);
		yield return new WaitForSeconds (3f);
		GameObject.Find ("GameLogic").SendMessage ("OnGameOver", 0, SendMessageOptions.DontRequireReceiver);
	}
}
