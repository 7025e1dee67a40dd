// Stand-ins for the app store's billing and the analytics service.
using System;
using System.Collections.Generic;
using System.Linq;

public static class Billing {
	/// <summary>
	/// Unpaid unless a test's own call sets it.
	/// </summary>
	public static bool AnswerPaid;

	public static void Purchase(string productName, Action<bool> onComplete) {
		onComplete(AnswerPaid);
	}
}

public static class Analytics {
	/// <summary>
	/// Prints the event in place of uploading it.
	/// </summary>
	public static void Upload(string name, Dictionary<string, object> parameters) {
		Console.WriteLine("[analytics] " + name + " " + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)));
	}
}
