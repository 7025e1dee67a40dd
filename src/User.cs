using System;

namespace Engine {
	/// <summary>
	/// The player: credits, experience and level, saved as a whole.
	/// </summary>
	public class User {
		public double Credits;
		public double Exp;
		public Level Level = GameConfig.Instance.Levels[0];
		public int SaveCycle;
		public BuffManager BuffManager = new BuffManager();

		/// <summary>
		/// Drops expired buffs.
		/// </summary>
		public void PrepForSave() {
			BuffManager.Buffs.RemoveAll(b => b.Expires <= DateTime.Now);
		}

		public User ToSerializableCopy() {
			return (User)MemberwiseClone();
		}

		/// <summary>
		/// Raises Level while Exp reaches the next level: one level a call, or all the way when forced.
		/// </summary>
		public void CheckLevelUp(bool force = false) {
			do {
				Level next = GameConfig.Instance.Levels.Find(l => l.LevelNum == Level.LevelNum + 1);
				if (next == null || Exp < next.RequiredExp) {
					return;
				}
				Level = next;
			} while (force);
		}
	}
}
