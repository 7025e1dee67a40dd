using System;
using System.Collections.Generic;

/// <summary>
/// The player's buffs.
/// </summary>
public class BuffManager {
	public List<Buff> Buffs = new List<Buff>();

	/// <summary>
	/// Unexpired buffs for that machine and resource.
	/// </summary>
	public List<Buff> GetValidActiveBuffs(string machineName, string resource) {
		return Buffs.FindAll(b => b.MachineName == machineName && b.Resource == resource && b.Expires > DateTime.Now);
	}
}
