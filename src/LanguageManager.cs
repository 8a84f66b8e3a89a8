using UnityEngine;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Gives every text of the game by key, read in Awake from the strings file of key=value lines.
/// </summary>
public class LanguageManager : MonoBehaviour {

	public static LanguageManager instance{ get; private set;}

	[SerializeField]
	private string stringsFile;
	private Dictionary<string, string> strings = new Dictionary<string, string> ();

	void Awake(){
		instance = this;
		foreach (string line in File.ReadAllLines (stringsFile)) {
			int split = line.IndexOf ('=');
			strings [line.Substring (0, split)] = line.Substring (split + 1);
		}
	}

	public string Get(string key){
		return strings [key];
	}
}
