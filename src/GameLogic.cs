/*
 * Exposes the double-or-nothing button as a secondary UI that counts as on while the button's
 * object is active. Once Start has hooked the button, each click that the button accepts raises
 * OnDoubleOrNothing.
 */
using System;
using UnityEngine;

/// <summary>
/// The machine's secondary UI: the double-or-nothing button.
/// </summary>
public class GameLogic : MonoBehaviour {
	public tk2dUIItem DoubleOrNothingButton;

	public event Action OnDoubleOrNothing;

	public bool SecondaryUIEnabled {
		get { return DoubleOrNothingButton.gameObject.activeSelf; }
		set { DoubleOrNothingButton.gameObject.SetActive(value); }
	}

	void Start() {
		DoubleOrNothingButton.OnClick += () => {
			if (OnDoubleOrNothing != null) {
				OnDoubleOrNothing();
			}
		};
	}
}
