/// <summary>
/// Metric-category config with a key and a sandbox key, both fixed at construction.
/// </summary>
public class FlurryConfig : MetricConfig {
	public FlurryConfig(string key, string sandboxKey) {
		Key = key;
		SandboxKey = sandboxKey;
	}
	
	public string Key { get; private set; }
	public string SandboxKey { get; private set; }
}
