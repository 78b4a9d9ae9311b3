/*
 * Keeps the in-level coin count and shows it in a Text. The count starts from the saved total,
 * grows in steps of 5 when the car touches Coin or Coin5 pickups, and shrinks through UseCoin.
 * Instance finds the scene's object lazily, and each frame the count is sent to the current
 * level's checkpoint object through SetCoins.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CoinsManager : MonoBehaviour
{
	private static CoinsManager m_instance = null;

	public static CoinsManager Instance
	{
		get
		{			
			// The result is cached, and the lookup repeats only while no CoinsManager has been
			// found.
			if (m_instance == null)
			{				
				m_instance = GameObject.FindObjectOfType<CoinsManager>();
			}
			return m_instance;
		}
	}

	public int coins;
	public Text coinText;
	void Start ()
	{
		coinText.text =PlayerPrefs.GetInt("coins",0).ToString();
		// The count is parsed back from the text just written, so the label and the field start
		// out equal.
		coins = int.Parse ( coinText.text);
	}

	void Update ()
	{
		// Pushes the coin count every frame to the checkpoint for the current level. Levels
		// outside 1 to 6 get nothing, and a missing CheckP object throws.
		switch (Preferences.Instance.Level) {
		case 1:
			GameObject.Find ("CheckP1").SendMessage ("SetCoins", coins);
			break;
		case 2:
			GameObject.Find ("CheckP2").SendMessage ("SetCoins", coins);
			break;
		case 3:
			GameObject.Find ("CheckP3").SendMessage ("SetCoins", coins);
			break;
		case 4:
			GameObject.Find ("CheckP4").SendMessage ("SetCoins", coins);
			break;
		case 5:
			GameObject.Find ("CheckP5").SendMessage ("SetCoins", coins);
			break;
		case 6:
			GameObject.Find ("CheckP6").SendMessage ("SetCoins", coins);
			break;
		}
	}

	/// <summary>
	/// A Coin adds 100 in 20 steps of 5, and a Coin5 adds 200 in 40 steps of 5. The sound and the
	/// star effect play 2.5 units above the car, and the pickup is destroyed.
	/// </summary>
	public void OnTriggerEnter (Collider other)
	{
       if (other.gameObject.tag == "Coin") {
            GameObject.Find("coins").GetComponent<AudioSource>().Play();
			StartCoroutine (AddCoins ());
			GameObject.Find ("CFXM2_PickupStar").transform.position = this.transform.position + new Vector3 (0, 2.5f, 0);
			GameObject.Find ("CFXM2_PickupStar").GetComponent<ParticleSystem> ().Play ();
			Destroy (other.gameObject);
		}
		if (other.gameObject.tag == "Coin5") {
            GameObject.Find("coins").GetComponent<AudioSource>().Play();
			StartCoroutine (AddCoins5 ());
			GameObject.Find ("CFXM2_PickupStar").transform.position = this.transform.position + new Vector3 (0, 2.5f, 0);
			GameObject.Find ("CFXM2_PickupStar").GetComponent<ParticleSystem> ().Play ();

			Destroy (other.gameObject);
		}
	}

	/// <summary>
	/// Spends value only when the balance covers it; otherwise coins is unchanged, though the label
	/// is still refreshed.
	/// </summary>
	public void UseCoin (int value)
	{
		if (coins >= value) {
			coins -= value;
			
		}
		coinText.text = coins.ToString ();
	}

	IEnumerator AddCoins ()
	{

		yield return new WaitForSeconds (0.01f);

		// Each wait is far shorter than a frame, so the count climbs by 5 roughly once per frame
		// instead of jumping at once.
		for (int x = 1; x <= 20; x++) {
			coins += 5;
			coinText.text = coins.ToString ();
			yield return new WaitForSeconds (0.0000001f);
		}
	}

	IEnumerator AddCoins5 ()
	{

		yield return new WaitForSeconds (0.01f);
		
		for (int x = 1; x <= 40; x++) {
			coins += 5;
			coinText.text = coins.ToString ();
			yield return new WaitForSeconds (0.00000001f);
		}
	}
}
