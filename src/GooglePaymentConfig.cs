/// <summary>
/// Payment-category config holding one store key, set once at construction.
/// </summary>
public class GooglePaymentConfig : PaymentConfig {
	public GooglePaymentConfig(string storeKey) {
		StoreKey = storeKey;
	}
	
	public string StoreKey { get; private set; }
}
