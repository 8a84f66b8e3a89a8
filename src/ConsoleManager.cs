using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The HUD console: each message is added as a line as it comes.
/// </summary>
public class ConsoleManager : MonoBehaviour {

	[SerializeField]
	private Text consoleText;

	public void ReceiveMessage(string message){
		consoleText.text += message + "\n";
	}
}
