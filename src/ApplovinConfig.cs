/// <summary>
/// Ad-category config with no settings; its presence alone can be found by type.
/// </summary>
public class ApplovinConfig : AdConfig {

}
