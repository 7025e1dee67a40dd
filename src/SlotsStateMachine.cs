/// <summary>
/// Holds a machine's current state.
/// </summary>
public class SlotsStateMachine {
	public SlotsStateMachine(SlotMachine slotMachine) {
		SlotMachine = slotMachine;
	}

	public SlotMachine SlotMachine { get; private set; }
	public SlotsGameState CurrentState { get; private set; }

	/// <summary>
	/// Exits the old state first. The new state is linked to this machine before EnterState,
	/// because states reach the machine only through it.
	/// </summary>
	public void ChangeState(SlotsGameState state) {
		if (CurrentState != null) {
			CurrentState.ExitState();
		}
		CurrentState = state;
		state.StateMachine = this;
		state.EnterState();
	}

	public virtual void Update() {
	}
}
