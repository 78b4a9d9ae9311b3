/*
 * Toggles the car between two driving modes by setting RCCUIController.accerlation and showing the
 * matching controls. With it true, BtnAcc, the Gas image and boost are on; with it false, BtnRev
 * and the Brake image are on instead. BtnAccerlation and BtnReverse each set one mode outright,
 * and Btn flips between them.
 */
using UnityEngine;
using UnityEngine.UI;

public class GearBoxController : MonoBehaviour
{

	public GameObject BtnAcc;

	public GameObject BtnRev;
	public GameObject boost;

	void Start ()
	{
		BtnAcc.SetActive (true);
		RCCUIController.accerlation = true;
	}

	public void BtnAccerlation ()
	{
		RCCUIController.accerlation = false;
		BtnAcc.SetActive (false);
	
		GameObject.Find("Gas").GetComponent<Image> ().enabled = false;
		GameObject.Find("Brake").GetComponent<Image> ().enabled = true;
		BtnRev.SetActive (true);
		boost.SetActive (false);
	}

	public void BtnReverse ()
	{
		RCCUIController.accerlation = true;
		BtnAcc.SetActive (true);
		
		GameObject.Find("Gas").GetComponent<Image> ().enabled = true;
		GameObject.Find("Brake").GetComponent<Image> ().enabled = false;

		BtnRev.SetActive (false);
		boost.SetActive (true);

	}

	public void Btn ()
	{
		// Whether BtnAcc is visible stands for the current mode, so Btn stays in step with the
		// other two methods.
		if (BtnAcc.activeSelf) {
			RCCUIController.accerlation = false;
			BtnAcc.SetActive (false);
			GameObject.Find("Gas").GetComponent<Image> ().enabled = false;
		    GameObject.Find("Brake").GetComponent<Image> ().enabled = true;

			boost.SetActive (false);
			BtnRev.SetActive (true);
		}
		else {
			RCCUIController.accerlation = true;
			BtnAcc.SetActive (true);
			GameObject.Find("Gas").GetComponent<Image> ().enabled = true;
		    GameObject.Find("Brake").GetComponent<Image> ().enabled = false;

			BtnRev.SetActive (false);
			boost.SetActive (true);

		}
	
	}
	
	
	
}
