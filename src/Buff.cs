using System;

/// <summary>
/// A timed effect on one machine's resource.
/// </summary>
public class Buff {
	public string MachineName;
	public string Resource;
	public DateTime Expires;
}
