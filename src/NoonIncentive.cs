/// <summary>
/// Credits offered in the afternoon.
/// </summary>
public class NoonIncentive : Incentive {
	public Incentive Init(double credits) {
		Credits = credits;
		return this;
	}
}
