using System;
using Engine;

/// <summary>
/// A place the player is saved to and loaded from.
/// </summary>
public interface IPersistence {
	void SaveUser(User user, Action onComplete);
	void LoadUser(Action<User> onComplete);
}
