/*
 * Tracks damage to the player's vehicle: each collision lowers the damage slider by one until it
 * reaches 0, and the one that brings it to 0 shows the busted object and, three seconds later,
 * sends OnGameOver to GameLogic. The Instance property returns the object set in Awake or, before
 * that, the first Player found in the scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class Player : MonoBehaviour
{

	private static Player m_instance = null;
	public static Player Instance  //singleton
	{
		get
		{
			if(m_instance == null)
			{
				m_instance = GameObject.FindObjectOfType<Player>();
			}
			return m_instance;
		}
	}
	
	void Awake()
	{
		if ( m_instance == null )
		{
			m_instance = this;
		}
	}

    public Slider fuelbar;
    public Slider damagerbar;
    public bool isDamaged;
	public GameObject damageBusted;
	public RCCCarControllerV2 RCCcarcarcontroller;

    // Use this for initialization
    void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

    void OnCollisionEnter (Collision other)
    {
			isDamaged = true;
			Debug.Log("ok");
			// An empty bar has sent its game over already.
			if(damagerbar.value==0) return;
			damagerbar.value--;
			if(damagerbar.value==0)
			{
				StartCoroutine(Wait());
			}
    }
	 
	IEnumerator Wait()
	{
		damageBusted.SetActive(true);
		yield return new WaitForSeconds(3);
		GameObject.Find("GameLogic").SendMessage("OnGameOver", 0, SendMessageOptions.DontRequireReceiver);
	}

}
