using System;
using System.IO;
using System.Linq;
using Engine;
using Serialization;
using Xunit;

public class LocalFilePersistenceTests : SceneTest {
	private readonly LocalFilePersistence persistence = new LocalFilePersistence();

	private User Load() {
		User loaded = null;
		// LoadUser finishes before returning here, so loaded is set when Load returns.
		persistence.LoadUser(u => loaded = u);
		return loaded;
	}

	[Fact]
	public void SavesRotateAndTheNewestReadableFileLoads() {
		User user = new User();
		for (int credits = 1; credits <= 4; credits++) {
			user.Credits = credits;
			persistence.SaveUser(user, null);
		}
		// Four saves go into three files, and the oldest (credits 1) is overwritten, leaving 3, 4
		// and 2 in file order.
		Assert.Equal(new[] { 3.0, 4, 2 }, LocalFilePersistence.DATA_FILES.Select(f => UnitySerializer.DeserializeFromFile<User>(f).Credits));
		Assert.Equal(4, Load().Credits);
		// Breaking the newest file makes Load fall back to the next newest, credits 3.
		File.WriteAllText(PathOf("User5.dat"), "{broken");
		Assert.Equal(3, Load().Credits);
	}

	[Fact]
	public void BackupIsWrittenAfterAHundredSavesAndIsTheLastResort() {
		User user = new User { Credits = 700 };
		for (int i = 0; i < 100; i++) {
			persistence.SaveUser(user, null);
		}
		// No backup exists after 100 saves. The 101st save writes it.
		Assert.False(File.Exists(PathOf(LocalFilePersistence.BACKUP_DATA_FILE)));
		persistence.SaveUser(user, null);
		// With every data file unreadable, the backup loads. Without the backup, Load throws.
		LocalFilePersistence.DATA_FILES.ForEach(f => File.WriteAllText(PathOf(f), "{broken"));
		Assert.Equal(700, Load().Credits);
		File.Delete(PathOf(LocalFilePersistence.BACKUP_DATA_FILE));
		Assert.Equal("User Load Failed", Assert.Throws<Exception>(() => Load()).Message);
	}

	/// <summary>
	/// The mini file holds "credits,exp" and tops up a save of 1000 and 100. It is rejected when
	/// credits drop (900), exp jumps 5000, or credits jump a million.
	/// </summary>
	[Theory]
	[InlineData("3000,200", 3000, 200)]
	[InlineData("3000,5100", 1000, 100)]
	[InlineData("900,200", 1000, 100)]
	[InlineData("1001000,200", 1000, 100)]
	public void MiniDataTopsUpOnlyInsideItsLimits(string mini, double credits, double exp) {
		persistence.SaveUser(new User { Credits = 1000, Exp = 100 }, null);
		File.WriteAllText(PathOf(LocalFilePersistence.MINI_DATA_FILE), mini);
		User user = Load();
		Assert.Equal(credits, user.Credits);
		Assert.Equal(exp, user.Exp);
	}

	[Fact]
	public void CheckLevelUpMovesOneLevelOrAllTheWayWhenForced() {
		// From 30000 exp, one check moves a single level to 2. A forced check goes all the way to
		// 4.
		User user = new User { Exp = 30000 };
		user.CheckLevelUp();
		Assert.Equal(2, user.Level.LevelNum);
		user.CheckLevelUp(force: true);
		Assert.Equal(4, user.Level.LevelNum);
	}
}

public class StartTests : SceneTest {
	[Fact]
	public void StartMakesANewPlayerOrLoadsTheSaveAndUpdateRunsPostInitActions() {
		// With no save, Start makes a player with the starting credits. After Save, Start loads
		// 777.
		Host.Call(UserManager.Instance, "Start");
		Assert.Equal(PlatformConstants.StartingCredits, Player.Credits);
		Player.Credits = 777;
		UserManager.Instance.Save();
		Host.Call(UserManager.Instance, "Start");
		Assert.Equal(777, Player.Credits);
		bool ran = false;
		UserManager.Instance.AddPostInitAction(() => ran = true);
		// An action added after start runs on the next Update.
		Host.Call(UserManager.Instance, "Update");
		Assert.True(ran);
	}
}

public class CloudTests : SceneTest {
	private static void SignIn(string id, int hours) {
		FB.IsLoggedIn = true;
		FB.UserId = id;
		FB.AccessToken = "token";
		FB.AccessTokenExpiresAt = DateTime.Now.AddHours(hours);
	}

	private static User LoadFrom(ParsePersistence persistence) {
		bool done = false;
		User loaded = null;
		persistence.LoadUser(u => {
			loaded = u;
			done = true;
		});
		// Cloud loads complete asynchronously, so Pump runs until the callback has fired.
		Pump(() => done);
		return loaded;
	}

	[Fact]
	public void ParseSavesAndLoadsThePlayerOfTheSignedInAccount() {
		FB.IsLoggedIn = false;
		// Signed out, or signed in with no cloud record, a load gives null.
		Assert.Null(LoadFrom(new ParsePersistence()));
		SignIn("cloud", 1);
		ParsePersistence persistence = new ParsePersistence();
		Assert.Null(LoadFrom(persistence));
		bool saved = false;
		persistence.SaveUser(new User { Credits = 4321, Exp = 99 }, () => saved = true);
		Pump(() => saved);
		User loaded = LoadFrom(new ParsePersistence());
		Assert.Equal(4321, loaded.Credits);
		Assert.Equal(99, loaded.Exp);
		// With an expired token, the load callback never runs.
		SignIn("cloud", -1);
		bool completed = false;
		new ParsePersistence().LoadUser(u => completed = true);
		Pump(() => completed);
		Assert.False(completed);
	}

	[Fact]
	public void FacebookSyncPushesOnlyHigherExpAndRaisesLowerLocalExp() {
		SignIn("sync", 1);
		ParsePersistence parse = new ParsePersistence();
		LoadFrom(parse);
		// The sync holds a cloud exp of 13000. A lower save completes at once and writes nothing.
		FBParseSyncPersistence sync = FBParseSyncPersistence.FromParsePersistence(parse, new User { Exp = 13000 });
		bool skipped = false;
		sync.SaveUser(new User { Exp = 100 }, () => skipped = true);
		Assert.True(skipped);
		Assert.Null(LoadFrom(new ParsePersistence()));
		bool pushed = false;
		sync.SaveUser(new User { Exp = 30000 }, () => pushed = true);
		Pump(() => pushed);

		UserManager.Instance.User = new User { Exp = 100 };
		// Loading raises a lower local exp of 100 to the cloud's 30000 and level 4. A higher local
		// exp of 90000 is kept, and the level stays 1.
		Assert.Equal(30000, LoadFrom(new FBParseSyncPersistence()).Exp);
		Assert.Equal(30000, Player.Exp);
		Assert.Equal(4, Player.Level.LevelNum);
		UserManager.Instance.User = new User { Exp = 90000 };
		LoadFrom(new FBParseSyncPersistence());
		Assert.Equal(90000, Player.Exp);
		Assert.Equal(1, Player.Level.LevelNum);
	}
}
