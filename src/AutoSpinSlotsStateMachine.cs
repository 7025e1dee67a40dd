/// <summary>
/// Spins once each Update while spins remain.
/// </summary>
public class AutoSpinSlotsStateMachine : SlotsStateMachine {
	private int spinsLeft;

	public AutoSpinSlotsStateMachine(SlotMachine slotMachine, int spins) : base(slotMachine) {
		spinsLeft = spins;
	}

	public override void Update() {
		if (spinsLeft > 0 && CurrentState != null) {
			spinsLeft--;
			CurrentState.AttemptSpin();
		}
	}
}
