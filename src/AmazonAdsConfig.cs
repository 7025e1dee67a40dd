/// <summary>
/// Ad-category config holding one key, set once in the constructor and read-only afterward.
/// </summary>
public class AmazonAdsConfig : AdConfig {
	public AmazonAdsConfig(string key) {
		Key = key;
	}
	
	public string Key { get; private set; }
}
