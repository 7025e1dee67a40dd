/// <summary>
/// A machine's help page: its name, then a row per symbol with its icon and pays.
/// </summary>
public class HelpDialog : DialogView {
	public tk2dTextMesh Title;
	public tk2dSprite[] Icons;
	public tk2dTextMesh[] PaysTexts;

	public void BuildDialog(SlotConfig config, tk2dSpriteCollectionData sprites) {
		Title.text = config.Name;
		for (int i = 0; i < config.Symbols.Count && i < Icons.Length; i++) {
			Icons[i].SetSprite(sprites, config.Symbols[i].Name);
			PaysTexts[i].text = "x" + config.Symbols[i].Pays;
		}
	}
}
