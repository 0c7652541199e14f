using UnityEngine;

/// <summary>
/// The shared dialog. FunItem and SelectUIButton open it through configDialog.
/// </summary>
public class DialogConfig : MonoBehaviour {

	public static GameObject configDialog;

	void Awake () {

		configDialog = gameObject;

		// Hidden until opened.
		gameObject.SetActive(false);
	}
}
