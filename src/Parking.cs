/*
 * Detects whether the car sits inside a two-part parking bay and runs the parking progress bar.
 * MyStart, called from Start, finds the two bay colliders and two car colliders by tag and lets
 * Update run; each frame Update tests box overlaps, and when both bay parts overlap the car a
 * coroutine confirms it a second later, setting the static isParked flag and GameManager's isHit.
 * While parked the bar fills, and at 0.9 or more the completion panel is shown once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;



public class Parking : MonoBehaviour {

	GameObject parkingCollider1 = null;
	GameObject parkingCollider2 = null;
	GameObject carCollider1 = null;
	GameObject carCollider2 = null;
	
	private bool isIntersectingFront = false;
	private bool isIntersectingRear = false;
	private bool isKeepingIntersectinC1 = false;
	private bool isKeepingIntersectinC2 = false;
	private bool isReadyUpdate = false;

	public Transform inner;

	private bool oneTime;

	public GameObject progressbar;
	public GameObject level5completion;

	public Text coins;


	/// <summary>
	/// Static so IsCarParked needs no instance; it outlives scene loads, hence the reset in Awake.
	/// </summary>
	public static bool isParked = false;

	void Awake()
	{



		isParked = false;
	}

	// Use this for initialization
	void Start ()
	{

		MyStart ();
	}
	
	// Update is called once per frame
	void Update ()
	{



		if (!isReadyUpdate) return;
		
		// A bay part counts as covered when its box overlaps either car box; losing either part
		// clears isHit straight away.
		if (parkingCollider1.GetComponent<BoxCollider>().bounds.Intersects(carCollider1.GetComponent<BoxCollider>().bounds)
		    || parkingCollider1.GetComponent<BoxCollider>().bounds.Intersects(carCollider2.GetComponent<BoxCollider>().bounds))
		{
			isIntersectingFront = true;
		}
		else
		{
			isIntersectingFront = false;
			GameManager.Instance.isHit = false;
		}
		
		if (parkingCollider2.GetComponent<BoxCollider>().bounds.Intersects(carCollider1.GetComponent<BoxCollider>().bounds)
		    || parkingCollider2.GetComponent<BoxCollider>().bounds.Intersects(carCollider2.GetComponent<BoxCollider>().bounds))
		{
			isIntersectingRear = true;
		}
		else
		{
			isIntersectingRear = false;
			GameManager.Instance.isHit = false;
		}
		
		if (isIntersectingFront && isIntersectingRear)
		{
			StartCoroutine(IsKeepingIntersectinC1());
		} 
		else
		{
			isParked = false;
		}


		// Growth is 0.009 per frame, so from 0 the bar passes 1 after about 112 parked frames;
		// leaving the bay at 0.9 or more also completes, while leaving sooner resets it to 0.
		// After completion oneTime stays set, so later frames take the last branch.
		if (isParked && inner.localScale.x < 1f && !oneTime) {
								inner.localScale = new Vector3 (inner.localScale.x + 0.009f, 1, 1);
		} else {
				if (inner.localScale.x >= 0.9f && !oneTime) {
						oneTime = true;
						progressbar.SetActive (false);
						level5completion.SetActive (true);
				} else {
						inner.localScale = new Vector3 (0, 1, 1);
						progressbar.SetActive (false);
				}
		}
		
	}
	
	IEnumerator IsKeepingIntersectinC1()
	{
		if (!isKeepingIntersectinC1)
		{
			// Re-checks the overlap flags after one second, during which Update keeps refreshing
			// them; one check at a time.
			isKeepingIntersectinC1 = true;
			yield return new WaitForSeconds(1f);
			isKeepingIntersectinC1 = false;
			
			if (isIntersectingFront && isIntersectingRear)
			{
				isParked = true;
				GameManager.Instance.isHit = true;

				if(!progressbar.activeInHierarchy)
				{
					progressbar.SetActive(true);
				}



				Debug.Log("Parked!!!!!! ");
			}
			// Leaving the bays completes the level only once the car has stayed parked.
			else if (oneTime)
			{

				GameObject.Find("GameLogic").SendMessage("OnLevelComplete", 0, SendMessageOptions.DontRequireReceiver);	

			}
		}
	}
	
	public static bool IsCarParked()
	{
		return isParked;
	}

	public void MyStart()
	{
		parkingCollider1 = GameObject.FindGameObjectWithTag("parkingCollider1");
		parkingCollider2 = GameObject.FindGameObjectWithTag("parkingCollider2");
		carCollider1 = GameObject.FindGameObjectWithTag("carCollider1");
		carCollider2 = GameObject.FindGameObjectWithTag("carCollider2");
		isReadyUpdate = true;

		Debug.Log("start called");
	}
}
