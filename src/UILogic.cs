using UnityEngine;

/// <summary>
/// The scene's dialogs and whether one holds the screen.
/// </summary>
public class UILogic : MonoBehaviour {
	public ModalMode Modal;
	public PurchaseDialog PurchaseDialog;
	public OutOfCreditsDialogV2 OutOfCreditsDialog;
}
