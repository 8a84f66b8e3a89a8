/*
 * Turns the referenced button non-interactable when OnClick is invoked.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisableButton : MonoBehaviour {

	[SerializeField]
	private Button button;

	public void OnClick(){
		button.interactable = false;
	}
}
