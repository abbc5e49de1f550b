/*
 * Keeps one persistent localization object that loads a language's text resource, parses it into a
 * key-to-text dictionary and refreshes every registered label. Setting Language drives the whole
 * chain: load the asset, rebuild the dictionary, then re-set each label. The instance is created
 * lazily on first access to Instance, and its Init picks a starting language from the system
 * language.
 */
using UnityEngine;
using System.Collections.Generic;

public class TLabelLocalize : MonoBehaviour{
	static TLabelLocalize _instance = null;

	/// <summary>
	/// Reports whether the instance exists without creating it, unlike Instance.
	/// </summary>
	public static bool isActive
	{
		get{
			return _instance != null;
		}
	}

	/// <summary>
	/// The created object is marked DontDestroyOnLoad so it survives scene changes; Init runs
	/// immediately and loads text before the getter returns.
	/// </summary>
	public static TLabelLocalize Instance{
		get{
			if (_instance == null)
			{
				GameObject go = new GameObject("TLabelLocalize");
				DontDestroyOnLoad(go);
				_instance = go.AddComponent<TLabelLocalize>();
				_instance.Init();
			}
			return _instance;
		}
	}
	
	public TextAsset RU_TextAsset;
	public TextAsset EN_TextAsset;
	private TextAsset DE_TextAsset;
	private TextAsset ES_TextAsset;
	private TextAsset PT_TextAsset;
	private TextAsset FR_TextAsset;
	private TextAsset IT_TextAsset;

	public Dictionary<string, string> dictionary_L;
	public List<GameObject> _labels;

	public Language typeLocalize;
	public string dataTextAsset; 

	/// <summary>
	/// _labels must exist before Language is set, because the setter ends in SetAllLabels, which
	/// walks this list.
	/// </summary>
	private void Init()
	{
		_labels = new List<GameObject>();
		// Only Russian, English and Portuguese map to their own files. Every other system language,
		// including those with enum values and files here, falls back to English.
		switch(Application.systemLanguage.ToString())
		{
		case "Russian": Language = Language.RU; break;
		case "English": Language = Language.EN; break;
		case "Portuguese": Language = Language.PT; break;
		default: Language = Language.EN; break;
		}
	}


	/// <summary>
	/// Setting the same value again still reloads and re-parses the file and re-sets every label.
	/// </summary>
	public Language Language{
		get { return typeLocalize; }
		set { typeLocalize = value; SetTextAsset(); TextAssetToDictionary(); SetAllLabels();}
	}

	/// <summary>
	/// Loads Resources/Language/&lt;code&gt;; if the asset is missing, dataTextAsset keeps its
	/// previous text, so the former language stays shown.
	/// </summary>
	private void SetTextAsset (){
		switch(typeLocalize){
		case Language.RU:
			RU_TextAsset = Resources.Load ("Language/RU") as TextAsset;
			if (RU_TextAsset != null)
			{
				dataTextAsset = RU_TextAsset.ToString();
			}
			break;
		case Language.EN:
			EN_TextAsset = Resources.Load ("Language/EN") as TextAsset;
			if (EN_TextAsset != null)
			{
				dataTextAsset = EN_TextAsset.ToString();
			}
			break;
		case Language.DE:
			DE_TextAsset = Resources.Load ("Language/DE") as TextAsset;
			if (DE_TextAsset != null)
			{
				dataTextAsset = DE_TextAsset.ToString();
			}
			break;
		case Language.ES:
			ES_TextAsset = Resources.Load ("Language/ES") as TextAsset;
			if (ES_TextAsset != null)
			{
				dataTextAsset = ES_TextAsset.ToString();
			}
			break;
		case Language.PT:
			PT_TextAsset = Resources.Load ("Language/PT") as TextAsset;
			if (PT_TextAsset != null)
			{
				dataTextAsset = PT_TextAsset.ToString();
			}
			break;
		case Language.FR:
			FR_TextAsset = Resources.Load ("Language/FR") as TextAsset;
			if (FR_TextAsset != null)
			{
				dataTextAsset = FR_TextAsset.ToString();
			}
			break;
		case Language.IT:
			IT_TextAsset = Resources.Load ("Language/IT") as TextAsset;
			if (IT_TextAsset != null)
			{
				dataTextAsset = IT_TextAsset.ToString();
			}
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Splits the text on newlines, then each line on backslashes: "start\Start" gives key "start",
	/// value "Start", and any fields after the second are ignored. Lines without a backslash, such
	/// as an empty trailing line, are only logged. A repeated key makes Dictionary.Add throw.
	/// </summary>
	private void TextAssetToDictionary(){
		string text = dataTextAsset;
		string[] lines = text.Split('\n');
		
		if (dictionary_L != null){dictionary_L.Clear();}
		
		dictionary_L = new Dictionary <string, string>();
		
		for (int i = 0; i < lines.Length; i++){
			string[] fields = lines[i].Split('\\');	
			if (fields.Length < 2)
			{
				Debug.Log ("Error Language: " + lines[i]);
			}
			else
			{
				dictionary_L.Add(fields[0], fields[1]);
			}
		}
	}

	/// <summary>
	/// Returns "---" both before any dictionary is built and for an unknown key.
	/// </summary>
	public string GetTextByKey(string key){
		if (dictionary_L == null)
			return "---";
		if (dictionary_L.ContainsKey(key))
			return dictionary_L[key];
		else 
		return "---";
	}

	/// <summary>
	/// Duplicates are allowed, so a label added twice is set twice; removing an absent label does
	/// nothing.
	/// </summary>
	public void Add(GameObject label)
	{
		_labels.Add (label);
	}

	public void Remove(GameObject label)
	{
		_labels.Remove (label);
	}

	/// <summary>
	/// Each registered object is expected to carry a TLabel component, whose Set is called in
	/// registration order.
	/// </summary>
	private void SetAllLabels()
	{
		for (int i=0;i<_labels.Count;i++)
		{
			_labels[i].GetComponent<TLabel>().Set();
		}
	}

}
