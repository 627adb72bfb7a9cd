/*
 * Keeps the player's settings and progress in Unity's PlayerPrefs; apart from maxLevels, the class
 * holds no data of its own. When a key is absent, each property getter first writes a default and
 * saves it, so later reads see the stored value. The defaults are sound and music on, volumes 1,
 * 100 lives, RPG damage 100, level 1 and counters 0. Each setter writes its value and calls save()
 * at once. Star counts are stored per level, and the levels property holds how many level slots
 * are unlocked.
 */
using UnityEngine;

public class BaseProfile {
    #region Preferances_
    public bool isSound
	{
		get
		{
			if ( !PlayerPrefs.HasKey("isSound")){PlayerPrefs.SetInt("isSound", 1);save();}
			return PlayerPrefs.GetInt("isSound")==1;
		}
		set
		{
			PlayerPrefs.SetInt("isSound",value?1:0);
			save ();
		}
	}
	public bool isMusic
	{
		get
		{
			if ( !PlayerPrefs.HasKey("isMusic")){PlayerPrefs.SetInt("isMusic", 1);save();}
			return PlayerPrefs.GetInt("isMusic")==1;
		}
		set
		{
			PlayerPrefs.SetInt("isMusic",value?1:0);
			save ();
		}
	}
    public bool isFirstTime
	{
		get
		{
			if ( !PlayerPrefs.HasKey("isFirstTime")){PlayerPrefs.SetInt("isFirstTime", 1);save();}
			return PlayerPrefs.GetInt("isFirstTime")==1;
		}
		set
		{
			PlayerPrefs.SetInt("isFirstTime",value?1:0);
			save ();
		}
	}
	public float soundVolume
	{
		get
		{
			if ( !PlayerPrefs.HasKey("soundVolume")){PlayerPrefs.SetFloat("soundVolume", 1);save();}
			return PlayerPrefs.GetFloat("soundVolume");
		}
		set
		{
			PlayerPrefs.SetFloat("soundVolume",value);
			save ();
		}
	}
	public float musicVolume
	{
		get
		{
			if ( !PlayerPrefs.HasKey("musicVolume")){PlayerPrefs.SetFloat("musicVolume", 1);save();}
			return PlayerPrefs.GetFloat("musicVolume");
		}
		set
		{
			PlayerPrefs.SetFloat("musicVolume",value);
			save ();
		}
	}
	public float maxLive
	{
		get
		{
			if ( !PlayerPrefs.HasKey("maxLive")){PlayerPrefs.SetFloat("maxLive", 100);save();}
			return PlayerPrefs.GetFloat("maxLive");
		}
		set
		{
			PlayerPrefs.SetFloat("maxLive",value);
			save ();
		}
	}
	public int rpgDmg
	{
		get
		{
			if ( !PlayerPrefs.HasKey("rpgDmg")){PlayerPrefs.SetInt("rpgDmg", 100);save();}
			return PlayerPrefs.GetInt("rpgDmg");
		}
		set
		{
			PlayerPrefs.SetInt("rpgDmg",value);
			save ();
		}
	}
	public int kalashDmg
	{
		get
		{
			if ( !PlayerPrefs.HasKey("kalashDmg")){PlayerPrefs.SetInt("kalashDmg", 2);save();}
			return PlayerPrefs.GetInt("kalashDmg");
		}
		set
		{
			PlayerPrefs.SetInt("kalashDmg",value);
			save ();
		}
	}
	public int level
	{
		get
		{
			if ( !PlayerPrefs.HasKey("level")){PlayerPrefs.SetInt("level", 1);save();}
			return PlayerPrefs.GetInt("level");
		}
		set
		{
			PlayerPrefs.SetInt("level",value);
			save ();
		}
	}
	public int rating
	{
		get
		{
			if ( !PlayerPrefs.HasKey("rating")){PlayerPrefs.SetInt("rating", 0);save();}
			return PlayerPrefs.GetInt("rating");
		}
		set
		{
			PlayerPrefs.SetInt("rating",value);
			save ();
		}
	}
	public int score
	{
		get
		{
			if ( !PlayerPrefs.HasKey("score")){PlayerPrefs.SetInt("score", 0);save();}
			return PlayerPrefs.GetInt("score");
		}
		set
		{
			PlayerPrefs.SetInt("score",value);
			save ();
		}
	}
	public int haveGuns
	{
		get
		{
			if ( !PlayerPrefs.HasKey("haveGuns")){PlayerPrefs.SetInt("haveGuns", 0);save();}
			return PlayerPrefs.GetInt("haveGuns");
		}
		set
		{
			PlayerPrefs.SetInt("haveGuns",value);
			save ();
		}
	}
	public int gold
	{
		get
		{
			if ( !PlayerPrefs.HasKey("gold")){PlayerPrefs.SetInt("gold", 0);save();}
			return PlayerPrefs.GetInt("gold");
		}
		set
		{
			PlayerPrefs.SetInt("gold",value);
			save ();
		}
	}
	public int maxLevels = 20;
	/// <summary>
	/// Reads the stars for level index id and stores 0 on first access. The key is "level" followed
	/// by the index, so id 3 uses "level3", which is separate from the plain "level" key.
	/// </summary>
	public int getStars(int id)
	{
		if ( !PlayerPrefs.HasKey("level"+id)){PlayerPrefs.SetInt("level"+id, 0);save();}
		return PlayerPrefs.GetInt("level"+id);
	}
	public void setStars(int id, int value)
	{
			// Keeps only the best result. GetInt returns 0 for an absent key, so any positive
			// value is stored the first time, while a later smaller value, say 1 after 3, is
			// ignored.
			if (PlayerPrefs.GetInt ("level" + id)<value) {
				PlayerPrefs.SetInt ("level" + id, value);
                save();
			}
	}
	public int levels
	{ 
		get
		{
			if ( !PlayerPrefs.HasKey("maxLevel")){PlayerPrefs.SetInt("maxLevel", 1);save();}
			return PlayerPrefs.GetInt("maxLevel");
		}
		set
		{
			// Only ever raises the stored count, writing value + 1 when the current count is not
			// above value. Game passes currentLevel + 1, so winning level index 0 with a count of
			// 1 stores 2, which unlocks indexes 0 and 1 in the level grid.
			if (!PlayerPrefs.HasKey("maxLevel") || levels <= value)
                {
                    Debug.Log("save");
				PlayerPrefs.SetInt ("maxLevel", (value+1));
				save ();
					}
		}
	}
	public void save()
	{
		PlayerPrefs.Save ();
	}
    #endregion
}
