/// <summary>
/// Empty base classes that group configs into ad, metric and payment categories.
/// </summary>
public class AdConfig {
}

public class MetricConfig {
}

public class PaymentConfig {
}
