/*
 * Holds the game's saved settings and progress in one lazily created object that reads them from
 * PlayerPrefs once, on first use of Instance. Every property setter writes all persisted fields
 * back and flushes PlayerPrefs, so one assignment saves everything.
 */
using UnityEngine;

public class Preferences {
	
	private static Preferences _instance;
	
	private int _rateUs;
	private int _cMode;

	public bool useCar;
	
	private int _isRate;

	public bool Reward;
	/// <summary>
	/// Saved under "coin", a key apart from "coins"; assigning this field directly is written only
	/// by the next setter call, while CoinManage saves at once.
	/// </summary>
	public int coins;

	private int _level=1;

    private int _score=200;

	private int _levelUnlock=1;
	
	private Preferences()
	{
		Load();
	}
	
	public static Preferences Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = new Preferences();
			}
			return _instance;
		}
	}
	
	void Load()
	{
		_isRate = PlayerPrefs.GetInt("israte", 0);
		_cMode = PlayerPrefs.GetInt("cMode", 0);
		_level 			= PlayerPrefs.GetInt("level", 1);
		_score 			= PlayerPrefs.GetInt("score", 200);
		_rateUs			= PlayerPrefs.GetInt("rateUs",0);
		_levelUnlock 	= PlayerPrefs.GetInt("levelUnlock",1);
		coins	= PlayerPrefs.GetInt("coin", 0);
	}
	
	void Save()
	{
		PlayerPrefs.SetInt("israte", _isRate);
		PlayerPrefs.SetInt("level", _level);
        PlayerPrefs.SetInt("score", _score);
		PlayerPrefs.SetInt("rateUs", _rateUs);
		PlayerPrefs.SetInt("levelUnlock", _levelUnlock);
		PlayerPrefs.SetInt("cMode", _cMode);
		PlayerPrefs.SetInt("coin", coins);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Deletes every PlayerPrefs key, not just these, then reloads, so fields return to their
	/// defaults, such as level 1 and score 200.
	/// </summary>
	public void Reset()
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.Save();
		Load();
	}

	public int isRate
	{
		get{return _isRate;}
		set{_isRate=value; Save();}
	}
	public int Level
	{
		get{return _level;}
		set{_level=value; Save();}
	}

	public int CarrerMode
	{
		get{return _cMode;}
		set{_cMode = value; Save();}
	}

	public int Score
	{
		get{return _score;}
		set{_score = value; Save();}
	}

	public int RateUs
	{
		get{return _rateUs;}
		set{_rateUs = value; Save();}
	}

	public int LevelUnlock
	{
		get{return _levelUnlock;}
		set{_levelUnlock = value; Save();}
	}

	public int CoinManage
	{
		get{return coins;}
		set{coins = value; Save();}
	}
	}
