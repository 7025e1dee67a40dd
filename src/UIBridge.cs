/*
 * Turns each click the spin button accepts into an OnSpin event, once Start has subscribed to the
 * button.
 */
using System;
using UnityEngine;

/// <summary>
/// The machine's controls.
/// </summary>
public class UIBridge : MonoBehaviour {
	public tk2dUIItem SpinButton;
	public bool DragModeEnabled;

	public event EventHandler OnSpin;

	void Start() {
		SpinButton.OnClick += () => {
			if (OnSpin != null) {
				OnSpin(this, EventArgs.Empty);
			}
		};
	}
}
