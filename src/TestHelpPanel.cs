using UnityEngine;
using Engine;

/// <summary>
/// Editor test harness that builds the help dialog from the Egypt machine config without going
/// through the game flow.
/// </summary>
public class TestHelpPanel : MonoBehaviour
{
	public HelpDialog help;
	public tk2dSpriteCollectionData sprites;
	// Use this for initialization
	void Start() {

		TextAsset config = Resources.Load("Machines/Egypt/EgyptConfig") as TextAsset;
		// SlotConfig reads from a stream, so the text asset's bytes are wrapped in a memory
		// stream.
		System.IO.Stream ms = new System.IO.MemoryStream(config.bytes);
		SlotConfig slotConfig = new SlotConfig(ms);
		help.BuildDialog(slotConfig, sprites);
		

	}

	// Update is called once per frame
	void Update() {
	}
}
