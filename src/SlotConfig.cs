using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

/// <summary>
/// A machine's settings, read from JSON.
/// </summary>
public class SlotConfig {
	public string Name;
	public string BetResource;
	public double Bet;
	public List<Symbol> Symbols;

	public SlotConfig(Stream stream) {
		using (StreamReader reader = new StreamReader(stream)) {
			JsonConvert.PopulateObject(reader.ReadToEnd(), this);
		}
	}

	/// <summary>
	/// Pays is the bet multiple for three alike.
	/// </summary>
	public class Symbol {
		public string Name;
		public double Pays;
	}
}
