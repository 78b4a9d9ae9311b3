using UnityEngine;
using UnityEngine.UI;



public class PowerUps : MonoBehaviour {

    // Use this for initialization
    void Start () 
	{
	
	}
	
    // Update is called once per frame
    void Update () 
	{

    }

    public void OnTriggerEnter(Collider other)
    {
		// Fuel refills only with at least 50 coins. The tank then costs 50 coins and is removed;
		// otherwise it stays.
		if (other.gameObject.tag == "FuelTank" && CoinsManager.Instance.coins >= 50)
		{	

			Fuel.Instance.RefillFuel();
			CoinsManager.Instance.UseCoin(50);
			
			
			
			Destroy(other.gameObject);
		}
    }
}
