/*
 * Repair trigger: a damaged car with at least 50 coins gets its damage slider reset to 21 and a
 * controller repair for 50 coins, and then the garage is removed.
 */
using UnityEngine;

public class Garage : MonoBehaviour
{

	void Start () {
	
	}

	void Update () {
	
	}

	public void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.CompareTag ("CarMainCollider") && Player.Instance.isDamaged  && CoinsManager.Instance.coins >= 50) {
			Player.Instance.damagerbar.value = 21f;
			Player.Instance.isDamaged = false;
			Player.Instance.RCCcarcarcontroller.repairNow = true;
				Player.Instance.RCCcarcarcontroller.Damage ();
				CoinsManager.Instance.UseCoin (50);
			
			Destroy (this.gameObject);
		} else {

		}

	}
}
