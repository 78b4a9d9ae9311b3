/*
 * Builds the current level: Awake activates the level root matching Preferences' level, plus the
 * parking setup on level 5, and Start activates the car chosen by GameManager's carIndex, points
 * the follow camera at it, tells GamePlay to run MyStart and moves the car to that level's spawn
 * point.
 */
using UnityEngine;
using System.Collections.Generic;


public class LevelManager : MonoBehaviour {

	public Transform bus;
	public Transform jeep;
	public Transform monstertruc;
	public Transform[] spawnPoints;
	
	public GameObject Bus;
	public GameObject Jeep;
	public GameObject Monster;
	public List<GameObject> Levels = new List<GameObject>();
	public GameObject gamplay;
	GameObject carSpawn;
	public GameObject parkingobj;
	
	public GameObject PickTruck ;
	public GameObject jeepvan;
	public GameObject monstertruck;



    void Awake ()
	{
		Debug.Log("c"+PlayerPrefs.GetInt("coins",0));

		// Level counts from 1, so level 3 activates Levels[2]; a level past the list, such as 7
		// with five roots, falls back to the last root.
		if(Preferences.Instance.Level <= Levels.Count)
		{
			Levels[Preferences.Instance.Level-1].SetActive(true);
		}

		else
		{
			Levels[Levels.Count-1].SetActive(true);
		}

		if(Preferences.Instance.Level==5)
		{
			parkingobj.SetActive(true);
		}
	}
	
	// Use this for initialization
	void Start () 
	{
		SetCarToSpawn ();
	}
	
	public void SetCarToSpawn()
	{
		// carIndex must be 0, 1 or 2, since carSpawn is set only in these cases before it is used.
		switch(GameManager.Instance.carIndex)
		{
			case 0:
			carSpawn= PickTruck ;
			break;
			
			case 1:
			carSpawn=jeepvan ;
			break;

			case 2:
			carSpawn= monstertruck;
			break;
		}

		carSpawn.SetActive(true);
		
		GameObject.Find ("Camera").GetComponent<FollowCamera>().target=carSpawn;
		
		if(GameObject.Find("GamePlay")!=null)
		{
			GameObject.Find("GamePlay").SendMessage("MyStart", 0, SendMessageOptions.DontRequireReceiver);
		}
		
		// Level 6 and above has no case, so the car keeps its position from the scene.
		switch(Preferences.Instance.Level)
		{
		case 1:
			carSpawn.transform.position=spawnPoints[0].position;
			carSpawn.transform.localRotation=spawnPoints[0].localRotation;
			
			break;
			
		case 2:
			carSpawn.transform.position=spawnPoints[1].position;
			carSpawn.transform.localRotation=spawnPoints[1].localRotation;
			
			break;
			
		case 3:
			carSpawn.transform.position=spawnPoints[2].position;
			carSpawn.transform.localRotation=spawnPoints[2].localRotation;
			break;

		case 4:
			carSpawn.transform.position=spawnPoints[3].position;
			carSpawn.transform.localRotation=spawnPoints[3].localRotation;
			break;

		case 5:
			carSpawn.transform.position=spawnPoints[4].position;
			carSpawn.transform.localRotation=spawnPoints[4].localRotation;
			break;


			
		}
	}
	
	public void closeObjective()
	{
		StopAllCoroutines();
		Time.timeScale=1;
	}

}
