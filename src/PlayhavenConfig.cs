/// <summary>
/// Ad-category config with a token and a secret, both fixed at construction.
/// </summary>
public class PlayhavenConfig : AdConfig {
	public PlayhavenConfig(string token, string secret) {
		Token = token;
		Secret = secret;
	}
	
	public string Token { get; private set; }
	public string Secret { get; private set; }
}
