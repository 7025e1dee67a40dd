using System;
using System.IO;
using System.Threading;
using Engine;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The example's scene, built once as the host builds it; each test gets a new data folder and player.
/// </summary>
public abstract class SceneTest {
	static SceneTest() {
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		Host.Build();
	}

	protected SceneTest() {
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		PlatformConstants.Persistence = new IPersistence[] { new LocalFilePersistence() };
		Billing.AnswerPaid = false;
		UserManager.Instance.User = new User { Credits = 10000 };
	}

	protected static User Player { get { return UserManager.Instance.User; } }

	protected static string PathOf(string file) {
		return Path.Combine(Application.persistentDataPath, file);
	}

	/// <summary>
	/// Runs the user manager's Update until done, for two seconds at most.
	/// </summary>
	protected static void Pump(Func<bool> done) {
		for (int i = 0; i < 200 && !done(); i++) {
			Thread.Sleep(10);
			Host.Call(UserManager.Instance, "Update");
		}
	}
}
