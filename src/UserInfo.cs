/*
 * Holds the player's progress, settings and bus skins, and persists them through PlayerPrefs and
 * PlayerPrefsX. Most setters call Save, which writes every stored field at once. Load reads them
 * back with defaults, and it must run before Save or any skin query, because _boughtBusSkins is
 * assigned only there. A skin is available for every bus with the full version and only for the
 * free list without it. Purchases are paid in stars from the cost map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Engine.Abstract;
using Flunity.Utils;
using UnityEngine.Analytics;
using UnityEngine;

public class UserInfo 
{
	public const int DEFAULT_OPENED_LEVELS = 3;
	/// <summary>
	/// Completed levels needed before RateNeeded can return true.
	/// </summary>
	public const int LEVELS_TO_SHOW_RATE = 3;
	public const int LEVELS_COUNT = 9;
	
	public event Action onStarsCountChange;
	public event Action onBusSkinUpdate;
	public event Action onFullVersionValueUpdate;
	private bool _hasMusic = true;
	private bool _hasSounds = true;
	private bool _firstLounch = true;

	private bool _buyBusTutorialShowed;

	public bool immediateAdInMainMenuEnabled = true;

	public int LastLevelPlayed
	{
		get { return _lastLevelPlayed; }
		set
		{
			_lastLevelPlayed = value;
			Save();
		}
	}

	public bool FirstLounch
	{
		get { return _firstLounch;}
		set
		{
			_firstLounch = value;
			Save();
		}
	}

	private bool _isFullVersion = false;
	private int _lastLevelPlayed = 1;
	private string _lastRateAppVersion;
	private int _starsCount;
	private string _appVersion = "1.2.0";
	private List<int> _showedImmedieteAd = new List<int>();
	private BusSkinType _avaliableSoonBus = BusSkinType.BUS_11;
	private BusSkinType _currentBusSkin;

	public BusSkinType currentBusSkin
	{
		get { return _currentBusSkin; }
	}

	/// <summary>
	/// Skins available without the full version.
	/// </summary>
	private readonly List<BusSkinType> _freeAvaleableBusSkins = new List<BusSkinType>()
	{
		BusSkinType.BUS_1, BusSkinType.BUS_2, BusSkinType.BUS_9
	};
	private readonly List<BusSkinType> _allBusSkins = new List<BusSkinType>()
	{
		BusSkinType.BUS_1,
		BusSkinType.BUS_2,
		BusSkinType.BUS_3,
		BusSkinType.BUS_4,
		BusSkinType.BUS_5,
		BusSkinType.BUS_6,
		BusSkinType.BUS_7,
		BusSkinType.BUS_8,
		BusSkinType.BUS_9,
		BusSkinType.BUS_10,
		BusSkinType.BUS_11,
	};

	public readonly Dictionary<BusSkinType, string> busSkinsNamesId = new Dictionary<BusSkinType, string>()
	{
		{BusSkinType.BUS_1, "1"},
		{BusSkinType.BUS_2, "2"},
		{BusSkinType.BUS_3, "3"},
		{BusSkinType.BUS_4, "4"},
		{BusSkinType.BUS_5, "5"},
		{BusSkinType.BUS_6, "6"},
		{BusSkinType.BUS_7, "7"},
		{BusSkinType.BUS_8, "8"},
		{BusSkinType.BUS_9, "9"},
		{BusSkinType.BUS_10, "10"},
		{BusSkinType.BUS_11, "11"},
	};

	/// <summary>
	/// Price in stars per skin; BUS_9 costs 25, the same as BUS_5, and BUS_1 is free.
	/// </summary>
	private Dictionary<BusSkinType, int> _busSkinCostMap = new Dictionary<BusSkinType, int>()
	{
		{BusSkinType.BUS_1, 0},
		{BusSkinType.BUS_2, 5},
		{BusSkinType.BUS_3, 15},
		{BusSkinType.BUS_4, 20},
		{BusSkinType.BUS_5, 25},
		{BusSkinType.BUS_6, 30},
		{BusSkinType.BUS_7, 40},
		{BusSkinType.BUS_8, 50},
		{BusSkinType.BUS_9, 25},
		{BusSkinType.BUS_10, 65},
		{BusSkinType.BUS_11, 70},
	};

	List<BusSkinType> _boughtBusSkins;

	public void SetLanguage(string lang, bool autosave = true)
	{
		// Ignores the current language and any language that LanguageManager does not list.
		if (lang == LanguageManager.Instance.language || !LanguageManager.Instance.AvailableLanguages.Contains(lang))
		{
			return;
		}
		LanguageManager.Instance.ChangeLanguage(lang);
		// Load passes false, so reading storage does not write partly loaded fields back.
		if(autosave) Save();
	}

	public void TrySetLanguageFromSystem()
	{
		// System languages other than these three fall back to "en".
		string lang = "en";
		switch (Application.systemLanguage)
		{
			case SystemLanguage.English:
				lang = "en";
				break;
			case SystemLanguage.Ukrainian:
				lang = "uk";
				break;
			case SystemLanguage.Russian:
				lang = "ru";
				break;
		}
		SetLanguage(lang);
	}

	public string GetLanguageForAdvertising()
	{		
		string lang = LanguageManager.Instance.language;
		string result = "en";
		switch(lang)
		{
		case "en":
			result = "en";
			break;
		case "uk":
			// The interface code "uk" is sent as "ua"; any other language falls back to "en".
			result = "ua";
			break;
		case "ru":
		    result = "ru";
		    break;
		}
		return result;
	}

	public bool hasMusic
	{
		get { return _hasMusic; }
		set
		{
			// This setting and hasSounds live only in memory; Save does not write them.
			_hasMusic = value;
			if (_hasMusic)
			{
				GameController.Instance.sfxController.PlayMusic(GameController.Instance.sfxConfig.main_music);
			}
			else
			{
				GameController.Instance.sfxController.StopMusic();
			}
		}
	}

	public bool hasSounds
	{
		get { return _hasSounds; }
		set
		{
			_hasSounds = value;
			if (_hasSounds)
			{
				GameController.Instance.audioMixerController.UnMute();
			}
			else
			{
				GameController.Instance.audioMixerController.Mute();
			}
		}
	}

	public int starsCount
	{
		get { return _starsCount; }
		set
		{
			// Saves and dispatches on every set, even when the value is unchanged.
			_starsCount = value;
			Save();
			onStarsCountChange.Dispatch();
		}
	}

	public int StarsCountGetter()
	{
		return _starsCount;
	}

	public bool isFullVersion
	{
		get { return _isFullVersion; }
		set
		{
			if (value != _isFullVersion)
			{
				_isFullVersion = value;
				Save();
				onFullVersionValueUpdate.Dispatch();
			}
		}
	}

	private int _completedLevels;

	public int completedLevels
	{
		get { return _completedLevels; }
		set
		{
			// Values above LEVELS_COUNT are ignored, so setting 10 leaves the count as it was.
			if (_completedLevels != value && value <= LEVELS_COUNT)
			{
				_completedLevels = value;
				Save();
			}
		}
	}

	public bool CanBuySkin(BusSkinType skin)
	{
		if (_boughtBusSkins.Contains(skin))
			return false;
		// A skin that is already bought cannot be bought again; availability is not checked here.
		return starsCount >= SkinPrice(skin);
	}

	public void BuyBusSkin(BusSkinType skin)
	{
		if (!_boughtBusSkins.Contains(skin))
		{
			// Paying through the starsCount property saves and fires onStarsCountChange before the
			// skin is added. Affordability is checked by CanBuySkin, not here.
			starsCount -= SkinPrice(skin);
			_boughtBusSkins.Add(skin);
			Analytics.CustomEvent("BUS_BOUGHT", new Dictionary<string, object>()
			{
				{"name" , skin.ToString()}
			});
			Save();
		}
	}

	public void SetCurrentSkin(BusSkinType skin)
	{
		// Only a bought skin that differs from the current one is applied, so the event fires only
		// on a real change.
		if (_boughtBusSkins.Contains(skin) && _currentBusSkin != skin)
		{
			_currentBusSkin = skin;
			Save();
			onBusSkinUpdate.Dispatch();
		}
	}

	public int SkinPrice(BusSkinType skin)
	{
		if (!_busSkinCostMap.ContainsKey(skin))
			throw new Exception("BusSkinCostMap don't contains such skin type " + skin);
		return _busSkinCostMap[skin];
	}

	public BusSkinType? GetSkinThatCanBeBought()
	{
		foreach (BusSkinType skin in _allBusSkins)
		{
			// Returns the first match in _allBusSkins order. Example: without full version, 30
			// stars and only BUS_1 bought, the result is BUS_2 at a cost of 5.
			if (IsSkinAvaleable(skin) && ! _boughtBusSkins.Contains(skin) && _busSkinCostMap[skin] <= starsCount)
				return skin;
		}
		return null;
	}

	private bool _completeStarsAdded;
	public bool completeStarsAdded
	{
		get { return _completeStarsAdded; }
		set
		{
			if (_completeStarsAdded != value)
			{
				_completeStarsAdded = value;
				Save();
			}
		}
	}

	public string lastRateAppVersion
	{
		get { return _lastRateAppVersion; }
		set
		{
			_lastRateAppVersion = value;
			Save();
		}
	}

	public bool buyBusTutorialShowed
	{
		get { return _buyBusTutorialShowed; }
		set
		{
			_buyBusTutorialShowed = value;
			Save();
		}
	}

	public BusSkinType avaliableSoonBus
	{
		get { return _avaliableSoonBus; }
	}

	public string appVersion
	{
		get { return _appVersion; }
	}

	public List<int> showedImmedieteAd
	{
		get { return _showedImmedieteAd; }
	}

	public bool StarsEnoughtToBuyBus()
	{
		foreach (BusSkinType skin in _allBusSkins)
		{
			// Uses the same test as GetSkinThatCanBeBought but returns only whether any skin
			// qualifies.
			if (IsSkinAvaleable(skin) && !_boughtBusSkins.Contains(skin) && _busSkinCostMap[skin] <= starsCount)
				return true;
		}
		return false;
	}
	
	public bool IsSkinBought(BusSkinType skin)
	{
		return _boughtBusSkins.Contains(skin);
	}

	public bool IsLevelAvaliable(int levelNum)
	{
		// Without the full version, only levels 1 to 3 are open, so level 4 returns false.
		return _isFullVersion || levelNum <= DEFAULT_OPENED_LEVELS;
	}

	public bool RateNeeded()
	{
		// True when this app version has not been rated yet and at least 3 levels are done.
		// Example: with no stored rate version and 3 completed levels, it returns true.
		return _lastRateAppVersion != _appVersion && !(completedLevels < LEVELS_TO_SHOW_RATE);
	}

	public bool IsSkinAvaleable(BusSkinType skin)
	{
		if (_isFullVersion)
		{
			return _allBusSkins.Contains(skin);
		}
		return _freeAvaleableBusSkins.Contains(skin);
	}

	public void ClearProgress()
	{
		// Deletes every PlayerPrefs key, then reloads, so all fields return to their load
		// defaults.
		PlayerPrefs.DeleteAll();
		Load();
	}

	List<BusSkinType> GetDefaultBoughtBuses()
	{
		return new List<BusSkinType>() {BusSkinType.BUS_1};
	}

	public void Load()
	{
		SetLanguage(PlayerPrefs.GetString("language", "en"), false);
		_starsCount = PlayerPrefs.GetInt("starsCount", 0);
		// The stored number is an index into the enum's value order, matching Save; the default 0
		// gives the first value.
		_currentBusSkin = EnumHelper.GetValues<BusSkinType>().ToArray()[PlayerPrefs.GetInt("busNum", 0)];
		_showedImmedieteAd = PlayerPrefsX.GetIntArray("showedImmedieteAd").ToList();

		LoadBoughtBuses();
		
		_completedLevels = PlayerPrefs.GetInt("completedLevels", 0);

		_isFullVersion = PlayerPrefsX.GetBool("isFullVersion");
		_firstLounch = PlayerPrefsX.GetBool("firstLounch", true);
		_buyBusTutorialShowed = PlayerPrefsX.GetBool("buyBusTutorialShowed");

		_completeStarsAdded = PlayerPrefsX.GetBool("completeStarsAdded");

		_lastLevelPlayed = PlayerPrefs.GetInt("lastLevelPlayed", 1);

		_lastRateAppVersion = PlayerPrefs.GetString("lastRateAppVersion", string.Empty);

	}

	public void Save()
	{
		PlayerPrefs.SetString("language", LanguageManager.Instance.language);
		PlayerPrefs.SetInt("starsCount", _starsCount);
		PlayerPrefs.SetInt("busNum", ArrayUtil.IndexOf(EnumHelper.GetValues<BusSkinType>().ToArray(), _currentBusSkin));
		// Skins are stored as their integer enum values.
		PlayerPrefsX.SetIntArray("boughtBuses", _boughtBusSkins.Cast<int>().ToArray());
		PlayerPrefsX.SetIntArray("showedImmedieteAd", _showedImmedieteAd.ToArray());
		PlayerPrefs.SetInt("completedLevels", _completedLevels);
		PlayerPrefsX.SetBool("isFullVersion", _isFullVersion);
		PlayerPrefsX.SetBool("firstLounch", _firstLounch);
		PlayerPrefsX.SetBool("buyBusTutorialShowed", _buyBusTutorialShowed);
		PlayerPrefsX.SetBool("completeStarsAdded", _completeStarsAdded);
		PlayerPrefs.SetInt("lastLevelPlayed", _lastLevelPlayed);
		PlayerPrefs.SetString("lastRateAppVersion", _lastRateAppVersion);
		PlayerPrefs.Save();
	}

	private void LoadBoughtBuses()
	{		
		_boughtBusSkins = PlayerPrefsX.GetIntArray("boughtBuses").Cast<BusSkinType>().ToList();
		
		// Adds BUS_1 whenever it is missing, so even empty storage yields one owned skin.
		foreach (BusSkinType skin in GetDefaultBoughtBuses())
		{
			if (!_boughtBusSkins.Contains(skin))
				_boughtBusSkins.Add(skin);
		}
	}

	public void AddShowedImmediateAd(int adId)
	{
		// Duplicate ids are allowed, and each call saves.
		_showedImmedieteAd.Add(adId);
		Save();
	}

	public string GetGameId()
	{
		// Fixed identifiers that are returned regardless of any stored state.
		return "busy_wheels_bus";
	}

	public string GetOsId()
	{
		return "android";
	}
}
