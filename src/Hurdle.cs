/*
 * When the car's main collider hits this obstacle, it plays a blast sound, moves the explosion
 * effect 3 units above the obstacle, hides the MonsterTruck object, destroys itself, and sends
 * OnGameOver to GameLogic.
 */
using UnityEngine;
using System.Collections;

public class Hurdle : MonoBehaviour
{

  

    void Start()
    {

    }

    void Update()

    {
      

    }

    void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.CompareTag ("CarMainCollider")) {
			GameObject.Find ("blast").GetComponent<AudioSource> ().Play ();
			StartCoroutine (Wait ());
			GameObject.Find ("GameLogic").SendMessage ("OnGameOver");
          
		}
	}

	IEnumerator Wait ()
	{
         
        // Destroy takes effect at the end of the frame, so the lines below can still read this
        // object's position.
        Destroy (this.gameObject);
         
        GameObject.Find("Explosion").transform.position = this.transform.position + new Vector3(0, 3f, 0);
        GameObject.Find("Explosion").GetComponent<ParticleSystem>().Play();
        GameObject.Find("MonsterTruck").SetActive(false);
     
        
        yield return new WaitForSeconds(5f);
     
	}
}
