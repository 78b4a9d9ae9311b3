/*
 * Lowers a health slider on each collision and ends the game when it runs out. The slider shows
 * the value from before the hit, and then damageBar drops by 1.5; RepairDamage resets it to 21.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Damage : MonoBehaviour
{

	bool isCoolingDown;
	public Slider obj;
	public float damageBar = 21f;
	void Start ()
	{
		isCoolingDown = false;

	}


	void Update ()
	{

		


    }

	void OnCollisionEnter (Collision other)
	{
		// isCoolingDown and the disabled "coll" collider block repeat damage for 3 seconds after a hit.
		if (isCoolingDown == false)

		{
			isCoolingDown = true;
		

			DamageBar ();
          Debug.Log("ok");
       
            StartCoroutine(Wait());
         GameObject.Find("coll").GetComponent<BoxCollider>().enabled = false;
         
		}
		
	}
	void OnCollisionExit (Collision other)
	{
		
	}
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(3f);
        isCoolingDown =false;
		GameObject.Find("coll").GetComponent<BoxCollider>().enabled = true;

    }
    IEnumerator resetGameover()
    {
        yield return new WaitForSeconds( 0.01f);
        isCoolingDown = true;
        

    }
	public void RepairDamage ()
	{
		damageBar = 21f;
		
	}

	void DamageBar ()
	{
		// From 21, fourteen hits bring damageBar to exactly 0, so the fifteenth hit sends
		// GameOverM instead of lowering it.
		if (damageBar > 0) {
			obj.value = damageBar;
			damageBar -= 1.5f;
		} else {			GameObject.Find ("GameLogic").SendMessage ("GameOverM");
		}
	}
}
