/*
 * Modal offering two fixed credit packages when the player runs out. Init must run before the slot
 * buttons are used: it loads the first two OOCv2Packages, shows each cost in cents as dollars and
 * its credit amount with digit grouping, and hides the sale sprite. Start wires the buttons. Each
 * slot button opens the purchase dialog and starts buying its package, and See More only opens
 * that dialog. Every button closes this dialog through CloseDialog, which then fires OnClose.
 */
using UnityEngine;
using System;

public class OutOfCreditsDialogV2 : DialogView {
	public tk2dTextMesh Title;
	public tk2dTextMesh Description;
	public tk2dTextMesh Slot1Text;
	public tk2dTextMesh Slot2Text;
	public tk2dTextMesh CrossedOffText;
	public GameObject SaleSprite;
	public tk2dUIItem Slot1Button;
	public tk2dUIItem Slot2Button;
	public tk2dUIItem SeeMoreButton;
	public tk2dUIItem XButton;
	/// <summary>
	/// Invoked after each close, from whichever button caused it.
	/// </summary>
	public Action OnClose;



	private PurchasePackage Package1;
	private PurchasePackage Package2;

	private void Start() {
		// XButton is optional; the other three buttons must be assigned, or Start fails on a null
		// reference.
		if (XButton != null) {
			XButton.OnClick += XButton_Click;
		}
    	
    	Slot1Button.OnClick += Slot1Button_Click;
		Slot2Button.OnClick += Slot2Button_Click;
		SeeMoreButton.OnClick += SeeMoreButton_Click;
		

	}

	public void Init() {
		Package1 = PlatformConstants.OOCv2Packages[0];
		Package2 = PlatformConstants.OOCv2Packages[1];

		// Update slot 1 and 2 text
		Slot1Button.GetComponentInChildren<tk2dTextMesh>().text = "$" + string.Format("{0:0.00}", Package1.Cost/100f);
		Slot1Button.GetComponentInChildren<tk2dTextMesh>().Commit();
		Slot1Text.text = string.Format(Util.NFI, "{0:N}", Package1.Amount);

		Slot2Button.GetComponentInChildren<tk2dTextMesh>().text = "$" + string.Format("{0:0.00}", Package2.Cost/100f);
		Slot2Button.GetComponentInChildren<tk2dTextMesh>().Commit();
		Slot2Text.text = string.Format(Util.NFI, "{0:N}", Package2.Amount);

		SaleSprite.gameObject.SetActive(false);
	}



	private void XButton_Click() {
		// Close the Modal Dialog
		UILogic ui = UnityEngine.Object.FindObjectOfType(typeof(UILogic)) as UILogic;
		// Only the X button turns the UI's modal mode off.
		ui.Modal = ModalMode.Off;
		CloseDialog();
	}

	private void Slot1Button_Click() {
		UILogic ui = UnityEngine.Object.FindObjectOfType(typeof(UILogic)) as UILogic;
		ui.PurchaseDialog.Init(); 
		ui.PurchaseDialog.Open("ooCreditsDialog", false);
		ui.PurchaseDialog.Purchase(Package1.ProductName);
		CloseDialog();
	}

	private void Slot2Button_Click() {
		UILogic ui = UnityEngine.Object.FindObjectOfType(typeof(UILogic)) as UILogic;
		ui.PurchaseDialog.Init(); 
		ui.PurchaseDialog.Open("ooCreditsDialog", false);
		ui.PurchaseDialog.Purchase(Package2.ProductName);
		CloseDialog();
	}

	private void SeeMoreButton_Click() {
		// Unlike the slot buttons, this closes the dialog before the purchase dialog opens.
		CloseDialog();
		UILogic ui = UnityEngine.Object.FindObjectOfType(typeof(UILogic)) as UILogic;
		ui.PurchaseDialog.Open("ooCreditsDialog", false);
	}



	private void CloseDialog() {
		Close();
		if (OnClose != null) {
			OnClose();
		}
	}
}
