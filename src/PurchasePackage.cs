/// <summary>
/// A credit package sold in the store; cost is in cents.
/// </summary>
public class PurchasePackage {
	public PurchasePackage(string productName, double baseAmount, double amount, int bonusPercent, int cost, int buttonIndex) {
		ProductName = productName;
		Amount = amount;
		Cost = cost;
		ButtonIndex = buttonIndex;
	}

	public string ProductName { get; private set; }
	public double Amount { get; private set; }
	public int Cost { get; private set; }
	public int ButtonIndex { get; private set; }
	public int ExperimentVariant { get; set; }
}
