/// <summary>
/// Holds one URL, set at construction, with no base category.
/// </summary>
public class RateAppConfig {
	public RateAppConfig(string url) {
		Url = url;
	}
	
	public string Url { get; private set; }
}
