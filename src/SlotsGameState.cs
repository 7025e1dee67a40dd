using Engine;

/// <summary>
/// A state of a slot machine, reaching the machine through its state machine.
/// </summary>
public class SlotsGameState {
	public SlotsStateMachine StateMachine;

	public SlotMachine SlotMachine { get { return StateMachine.SlotMachine; } }
	public UIBridge View { get { return SlotMachine.View; } }
	public GameLogic GameLogic { get { return SlotMachine.GameLogic; } }

	public virtual void EnterState() {
	}

	public virtual void ExitState() {
	}

	/// <summary>
	/// Without credits for the bet, opens the out-of-credits dialog instead.
	/// </summary>
	public void AttemptSpin() {
		User user = UserManager.Instance.User;
		if (user.Credits < SlotMachine.Config.Bet) {
			UILogic ui = UnityEngine.Object.FindObjectOfType(typeof(UILogic)) as UILogic;
			ui.Modal = ModalMode.On;
			ui.OutOfCreditsDialog.Init();
			ui.OutOfCreditsDialog.Open();
			return;
		}
		user.Credits -= SlotMachine.Config.Bet;
		SlotMachine.Spin();
		user.Credits += SlotMachine.LastWin;
		user.Exp += SlotMachine.Config.Bet;
		user.CheckLevelUp();
		UserManager.Instance.Save();
	}

	/// <summary>
	/// A coin flip doubles the last win or loses it.
	/// </summary>
	public void TriggerDoubleOrNothing() {
		double win = SlotMachine.LastWin;
		if (win <= 0) {
			return;
		}
		bool won = SlotMachine.CoinFlip();
		UserManager.Instance.User.Credits += won ? win : -win;
		SlotMachine.LastWin = won ? win * 2 : 0;
		UserManager.Instance.Save();
	}
}
