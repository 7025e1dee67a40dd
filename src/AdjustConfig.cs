/// <summary>
/// Metric-category config holding one token, fixed at construction and read-only afterward.
/// </summary>
public class AdjustConfig : MetricConfig {
	public AdjustConfig(string token) {
		Token = token;
	}
	
	public string Token { get; private set; }
}
