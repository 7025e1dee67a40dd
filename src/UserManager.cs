using System;
using System.Collections.Generic;
using Engine;
using UnityEngine;

/// <summary>
/// Loads the player at the start and runs the actions that wait for it.
/// </summary>
public class UserManager : MonoBehaviour {
	public static UserManager Instance;

	public User User;

	private readonly List<Action> postInitActions = new List<Action>();

	void Awake() {
		Instance = this;
	}

	/// <summary>
	/// A new player with the starting credits when nothing loads.
	/// </summary>
	void Start() {
		User loaded = null;
		try {
			PlatformConstants.Persistence[0].LoadUser(u => loaded = u);
		} catch (Exception ex) {
			Debug.Log("No saved player: " + ex.Message);
		}
		User = loaded ?? new User { Credits = PlatformConstants.StartingCredits };
	}

	/// <summary>
	/// Runs on a later Update once the player is there; may be called from any thread.
	/// </summary>
	public void AddPostInitAction(Action action) {
		lock (postInitActions) {
			postInitActions.Add(action);
		}
	}

	void Update() {
		if (User == null) {
			return;
		}
		List<Action> actions;
		lock (postInitActions) {
			actions = new List<Action>(postInitActions);
			postInitActions.Clear();
		}
		actions.ForEach(a => a());
	}

	public void Save() {
		foreach (IPersistence persistence in PlatformConstants.Persistence) {
			persistence.SaveUser(User, null);
		}
	}
}
