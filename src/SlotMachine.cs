/*
 * Reads the JSON config from ConfigAsset in Start and builds a state machine. It then asks
 * UserManager to enter the idle state once the player is loaded, and hands each Update to that
 * state machine. Spin draws three symbols with equal odds and sets LastWin; the game states apply
 * that win to the player's credits.
 */
using System.IO;
using UnityEngine;

/// <summary>
/// A machine of three reels; three alike pay the bet times the symbol's pays.
/// </summary>
public class SlotMachine : MonoBehaviour {
	public TextAsset ConfigAsset;
	public UIBridge View;
	public GameLogic GameLogic;
	public SlotConfig Config;
	public SlotsStateMachine StateMachine;
	public double LastWin;

	private readonly System.Random random = new System.Random();

	void Start() {
		Config = new SlotConfig(new MemoryStream(ConfigAsset.bytes));
		StateMachine = new SlotsStateMachine(this);
		UserManager.Instance.AddPostInitAction(() => StateMachine.ChangeState(new IdleGameState()));
	}

	void Update() {
		StateMachine.Update();
	}

	public void Spin() {
		SlotConfig.Symbol first = Config.Symbols[random.Next(Config.Symbols.Count)];
		bool threeAlike = first == Config.Symbols[random.Next(Config.Symbols.Count)] && first == Config.Symbols[random.Next(Config.Symbols.Count)];
		LastWin = threeAlike ? Config.Bet * first.Pays : 0;
	}

	public bool CoinFlip() {
		return random.Next(2) == 0;
	}
}
