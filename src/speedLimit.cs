/*
 * Shows an over-speed alert when a vehicle enters this trigger faster than maxSpeed, reading speed
 * from the RCCCarControllerV2 on the entering collider's root object, which must have one.
 */
using UnityEngine;
using System.Collections;


public class speedLimit : MonoBehaviour {

	public float maxSpeed;
	public GameObject alterMessage;

	private bool isAlertOn;
	public int alertCount = 1;
	// Use this for initialization
	void Start () 
	{
		alterMessage.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}


	void OnTriggerEnter(Collider other)
	{
		float vehicleSpeed=other.gameObject.transform.root.gameObject.GetComponent<RCCCarControllerV2>().speed;

		if(vehicleSpeed>maxSpeed)
		{
			isAlertOn=true;
			StartCoroutine(HideShowAlertMessage());
			print ("Over Speed");
		}

	}

	IEnumerator HideShowAlertMessage()
	{
		int counter=0;
		// Runs alertCount + 1 times: with 1, the message shows for 1 second twice.
		while(counter<=alertCount)
		{
			alterMessage.SetActive(true);
			yield return new WaitForSeconds(1f);
			alterMessage.SetActive(false);
			counter++;
		}

	}

}
