using System.Globalization;

public static class Util {
	/// <summary>
	/// Credit amounts: group separators, no decimals.
	/// </summary>
	public static NumberFormatInfo NFI = new NumberFormatInfo { NumberDecimalDigits = 0 };
}
