/*
 * Runs a level-selection screen with a storyboard preview. Start marks locked levels through
 * lockArray; StoryBoardMethod, called with a 1-based level number, shows that level's board and
 * the play button if it is unlocked, and getLevel then stores the chosen level, shows the wait
 * panel and loads the gameplay scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;


public class LevelSelection : MonoBehaviour {


    public GameObject loadingObj;
    public GameObject forwardbtn;
    public GameObject bacwardbtn;

    public Sprite lockSprite;
	public Sprite lockSprite1;

	public Sprite emptyBoard;

    public GameObject pleaseWait;

    public List <Button> lvlbtns;

    public GameObject Playbtn;
	int navgationCount;
	int getSelectedLevel;
	public GameObject[] lockArray;

	public GameObject gameObjectStoryBoard;

	public Sprite[] storyBoardSprite;

	//for all levels
	
	public GameObject level1;
	
	public GameObject level2;
	public GameObject level3;
	public GameObject level4;
	public GameObject level5;
	public GameObject level6;
	
	public List<Button> selectionButtons = new List<Button>();




    // Use this for initialization
    void Start () 
	{
		AudioListener.pause=false;
		Playbtn.SetActive (false);
		GameObject.Find ("logo").GetComponent<Animator> ().enabled=true;
		
		// lockArray needs at least as many entries as lvlbtns; index i stands for level i + 1, so
		// with LevelUnlock 3 locks 0 to 2 are hidden.
		for(int i=0;i<lvlbtns.Count;i++)
		{
			if(i<Preferences.Instance.LevelUnlock)
			{
				lockArray[i].SetActive(false);
			}
			else
			{
				lockArray[i].SetActive(true);
			}
		}
	}


    public void StoryBoardMethod(int currentStoryBoard)
	{
		// Uses <= because the argument is 1-based: with LevelUnlock 3, boards 1 to 3 open, and
		// level 3 shows storyBoardSprite[2].
		if(currentStoryBoard<=Preferences.Instance.LevelUnlock)
		{
			GameObject.Find("Sound").GetComponent<AudioSource>().Play();

			Playbtn.SetActive(true);
			getSelectedLevel=currentStoryBoard;
			gameObjectStoryBoard.GetComponent<Image>().sprite=storyBoardSprite[currentStoryBoard-1];

		}
		else
		{
			Playbtn.SetActive (false);
			gameObjectStoryBoard.GetComponent<Image>().sprite=emptyBoard;
		}
	}
	
	void HideAllGameObjectMethod(GameObject[] objArrayToHide)
	{
		foreach(GameObject go in objArrayToHide)
		{
			go.SetActive (false);
		}
	}

	
	void LevelsCommon(int LevelNumber)
	{	
		Preferences.Instance.Level = LevelNumber;
		pleaseWait.SetActive (true);

		Application.LoadLevel (3);

	}

	public void getLevel()
	{

		print ("getSelectedLevel " + getSelectedLevel);
		GameObject.Find("Sound").GetComponent<AudioSource>().Play();
		// getSelectedLevel stays 0 until an unlocked board is chosen; the play button that calls
		// this is hidden until then.
		LevelsCommon(getSelectedLevel);
	}
	
	public void Level2()
	{
		LevelsCommon (2);
	}
	
	public void Level3()
	{
		LevelsCommon (3);
	}

	public void Level4()
	{
		LevelsCommon (4);
	}

	public void Level5()
	{
		LevelsCommon (5);
	}


	public void Level6()
	{
		LevelsCommon (6);
	}

    public void backBtn_Method()
    {
		GameObject.Find("Sound").GetComponent<AudioSource>().Play();
		Application.LoadLevel(Application.loadedLevel-1);
    }
 }
