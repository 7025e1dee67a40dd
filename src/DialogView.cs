using UnityEngine;

/// <summary>
/// A dialog shown and hidden with its object.
/// </summary>
public class DialogView : MonoBehaviour {
	public void Open() {
		gameObject.SetActive(true);
	}

	public void Close() {
		gameObject.SetActive(false);
	}
}
