using System.Collections.Generic;

/// <summary>
/// Game-wide settings.
/// </summary>
public class GameConfig {
	public static GameConfig Instance = new GameConfig();

	/// <summary>
	/// Levels in order, the first one a new player's.
	/// </summary>
	public List<Level> Levels = new List<Level> {
		new Level(1, 0),
		new Level(2, 5000),
		new Level(3, 12000),
		new Level(4, 25000),
		new Level(5, 50000),
		new Level(6, 100000),
		new Level(7, 200000),
		new Level(8, 400000),
		new Level(9, 800000),
		new Level(10, 1600000)
	};

	public Level HighestLevel() {
		return Levels[Levels.Count - 1];
	}
}
