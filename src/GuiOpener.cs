using UnityEngine;

/// <summary>
/// Lets a window open only while none of the game's windows is open.
/// </summary>
public class GuiOpener : MonoBehaviour {

	[SerializeField]
	private GameObject[] windows;

	public bool CanOpen(){
		foreach (GameObject window in windows) {
			if (window.activeSelf) {
				return false;
			}
		}
		return true;
	}
}
