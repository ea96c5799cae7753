// Stand-in for the localization library's LanguageManager: the languages are the files
// Resources/Localization/<code>.json, each a JSON object of keys and texts.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;

public class LanguageManager
{
	static LanguageManager _instance;
	Dictionary<string, string> _texts;

	public static LanguageManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new LanguageManager();
				_instance.ChangeLanguage(_instance.AvailableLanguages.Contains("en") ? "en" : _instance.AvailableLanguages[0]);
			}
			return _instance;
		}
	}

	public string language { get; private set; }

	public List<string> AvailableLanguages
	{
		get
		{
			return Directory.GetFiles(Path.Combine(Resources.root, "Localization"), "*.json").Select(Path.GetFileNameWithoutExtension).OrderBy(it => it).ToList();
		}
	}

	public void ChangeLanguage(string languageName)
	{
		TextAsset file = (TextAsset)Resources.Load("Localization/" + languageName);
		_texts = JsonSerializer.Deserialize<Dictionary<string, string>>(file.text);
		language = languageName;
	}

	/// <summary>A key with no text gives the key itself.</summary>
	public string GetTextValue(string key)
	{
		string text;
		return _texts.TryGetValue(key, out text) ? text : key;
	}
}
