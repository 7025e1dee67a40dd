/// <summary>
/// Ad-category config with an id and a key, both fixed at construction.
/// </summary>
public class TapjoyConfig : AdConfig {
	public TapjoyConfig(string id, string key) {
		Id = id;
		Key = key;
	}
	
	public string Id { get; private set; }
	public string Key { get; private set; }
}
