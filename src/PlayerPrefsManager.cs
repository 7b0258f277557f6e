/*
 * Static properties map game settings to PlayerPrefs keys, so they work without an instance. Unset
 * keys read 0, except Coins, which starts at 500. UnlockedVillahLevelsPref is stored under the key
 * UnlockedDesignLevel.
 */
using UnityEngine;

public class PlayerPrefsManager : MonoBehaviour
{
	public static PlayerPrefsManager instance;

	public static int ModePref
	{
		get
		{
			return PlayerPrefs.GetInt("Mode");
		}
		set
		{
			PlayerPrefs.SetInt("Mode", value);
		}
	}

	public static int UnlockedLevelsPref
	{
		get
		{
			return PlayerPrefs.GetInt("UnlockedLevel");
		}
		set
		{
			PlayerPrefs.SetInt("UnlockedLevel", value);
		}
	}

	public static int UnlockedVillahLevelsPref
	{
		get
		{
			return PlayerPrefs.GetInt("UnlockedDesignLevel");
		}
		set
		{
			PlayerPrefs.SetInt("UnlockedDesignLevel", value);
		}
	}

	public static int CurrentLevelPref
	{
		get
		{
			return PlayerPrefs.GetInt("CurrentLevel");
		}
		set
		{
			PlayerPrefs.SetInt("CurrentLevel", value);
		}
	}

	public static int CoinsPref
	{
		get
		{
			// A fresh install therefore reports 500 coins until the first write.
			return PlayerPrefs.GetInt("Coins", 500);
		}
		set
		{
			PlayerPrefs.SetInt("Coins", value);
		}
	}

	private void Start()
	{
		instance = this;
	}
}
