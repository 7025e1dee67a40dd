/*
 * Fills the store's price and amount texts from the packages of experiment variant 0, pairing the
 * i-th package with the i-th text slot. Start hooks the close button and fills the texts, and Open
 * logs where the store was opened from. A paid purchase adds credits, saves, then closes through
 * the close button's own handler, which also turns modal mode off.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The store: every package of the default experiment variant with its price and amount.
/// </summary>
public class PurchaseDialog : DialogView {
	public tk2dTextMesh[] PriceTexts;
	public tk2dTextMesh[] AmountTexts;
	public GameObject SaleSprite;
	public tk2dUIItem XButton;

	private void Start() {
		XButton.OnClick += XButton_Click;
		Init();
	}

	public void Init() {
		List<PurchasePackage> packages = PlatformConstants.PurchasePackages.GetPackagesWithExperimentVariant(0);
		// Packages beyond the text slots go unshown, and spare slots keep their old text.
		for (int i = 0; i < packages.Count && i < PriceTexts.Length; i++) {
			// Cost is in cents, so 499 becomes 4.99 and shows as "$4.99".
			PriceTexts[i].text = "$" + string.Format("{0:0.00}", packages[i].Cost/100f);
			PriceTexts[i].Commit();
			AmountTexts[i].text = string.Format(Util.NFI, "{0:N}", packages[i].Amount);
		}
	}

	public void Open(string source, bool showSale) {
		StatsManager.Instance.LogEvent("PurchaseDialog_Open", new Dictionary<string, object> { { "source", source } });
		SaleSprite.SetActive(showSale);
		Open();
	}

	/// <summary>
	/// Paid: adds the package's credits, saves and closes. Unpaid changes nothing.
	/// </summary>
	public void Purchase(string productName) {
		PurchasePackage package = PlatformConstants.PurchasePackages.Find(p => p.ProductName == productName);
		Billing.Purchase(productName, paid => {
			if (paid) {
				UserManager.Instance.User.Credits += package.Amount;
				UserManager.Instance.Save();
				XButton_Click();
			}
		});
	}

	private void XButton_Click() {
		UILogic ui = UnityEngine.Object.FindObjectOfType(typeof(UILogic)) as UILogic;
		ui.Modal = ModalMode.Off;
		Close();
	}
}
