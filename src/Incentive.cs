/// <summary>
/// Credits offered to the player.
/// </summary>
public class Incentive {
	public double Credits { get; protected set; }
}
