/// <summary>
/// A player level and the experience it takes to reach it.
/// </summary>
public class Level {
	public Level(int levelNum, double requiredExp) {
		LevelNum = levelNum;
		RequiredExp = requiredExp;
	}

	public int LevelNum { get; private set; }
	public double RequiredExp { get; private set; }
}
