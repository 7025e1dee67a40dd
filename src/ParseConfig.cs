/// <summary>
/// Holds the Parse application and .NET keys; both stay publicly settable.
/// </summary>
public class ParseConfig {
	public ParseConfig(string applicationKey, string dotNetKey) {
		ApplicationKey = applicationKey;
		DotNetKey = dotNetKey;
	}
	
	public string ApplicationKey { get; set; }
	public string DotNetKey { get; set; }
}
