/*
 * Shows the instruction panel for the current level from Preferences, 1 to 6, and hides the first
 * 12 on-screen objects while it is up; any other level shows no panel and hides nothing. The
 * matching CloseInstruction method hides the panel and turns those 12 objects back on.
 */
using UnityEngine;

public class InstructionsManager : MonoBehaviour {
	
	public GameObject Instruction1;	
	public GameObject Instruction2;
	public GameObject Instruction3;
	public GameObject Instruction4;
	public GameObject Instruction5;
	public GameObject Instruction6;

	/// <summary>
	/// Must hold at least 12 entries, since every loop indexes 0 to 11 without checking Length.
	/// </summary>
	public GameObject[] object_On_Screen;


	// Use this for initialization
	void Start () 
	{
		// Level is read only once, here, so changing it later does not swap the panel shown.
		if(Preferences.Instance.Level==1)
		{
			Instruction1.SetActive (true);
			for(int i=0;i<12;i++)
			{
				object_On_Screen[i].SetActive (false);
				
			}
			
		} 

		else if (Preferences.Instance.Level==2)
		{
			Instruction2.SetActive (true);
			for(int i=0;i<12;i++)
			{
				object_On_Screen[i].SetActive (false);
				
			}

		}
		
		else if (Preferences.Instance.Level==3)
		{
			Instruction3.SetActive (true);
			for(int i=0;i<12;i++)
			{
				object_On_Screen[i].SetActive (false);
				
			}

		}
		else if (Preferences.Instance.Level==4)
		{
			Instruction4.SetActive (true);
			for(int i=0;i<12;i++)
			{
				object_On_Screen[i].SetActive (false);
				
			}
			
		}
		else if (Preferences.Instance.Level==5)
		{
			Instruction5.SetActive (true);
			for(int i=0;i<12;i++)
			{
				object_On_Screen[i].SetActive (false);
				
			}
		}

		else if (Preferences.Instance.Level==6)
		{
			Instruction6.SetActive (true);
			for(int i=0;i<12;i++)
			{
				object_On_Screen[i].SetActive (false);
				
			}
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	/// <summary>
	/// Each close method restores all 12 objects whichever panel was open, so closing a panel that
	/// was never shown still re-enables them.
	/// </summary>
	public void CloseInstruction1()
	{
		Instruction1.SetActive (false);

			for(int i=0;i<12;i++)
			{
				object_On_Screen[i].SetActive (true);
				
			}

	}


	public void CloseInstruction2()
	{
		Instruction2.SetActive (false);

		for(int i=0;i<12;i++)
		{
			object_On_Screen[i].SetActive (true);
			
		}
		
	}

	public void CloseInstruction3()
	{
		Instruction3.SetActive (false);

		for(int i=0;i<12;i++)
		{
			object_On_Screen[i].SetActive (true);
			
		}
		
	}

	public void CloseInstruction4()
	{
		Instruction4.SetActive (false);

		for(int i=0;i<12;i++)
		{
			object_On_Screen[i].SetActive (true);
			
		}
		
	}

	public void CloseInstruction5()
	{
		Instruction5.SetActive (false);

		for(int i=0;i<12;i++)
		{
			object_On_Screen[i].SetActive (true);
			
		}
		
	}

	public void CloseInstruction6()
	{
		Instruction6.SetActive (false);

		for(int i=0;i<12;i++)
		{
			object_On_Screen[i].SetActive (true);
			
		}
		
	}
}
