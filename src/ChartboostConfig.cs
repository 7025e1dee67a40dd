/// <summary>
/// Ad-category config pairing an id with a signature, both fixed at construction.
/// </summary>
public class ChartboostConfig : AdConfig {
	public ChartboostConfig(string id, string signature) {
		Id = id;
		Signature = signature;
	}
	
	public string Id { get; private set; }
	public string Signature { get; private set; }
}
