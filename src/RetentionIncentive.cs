/// <summary>
/// Credits for coming back after a number of days, up to a maximum.
/// </summary>
public class RetentionIncentive : Incentive {
	public int Days { get; private set; }
	public double MaxCredits { get; private set; }

	public Incentive Init(int days, double maxCredits, double credits) {
		Days = days;
		MaxCredits = maxCredits;
		Credits = credits;
		return this;
	}
}
