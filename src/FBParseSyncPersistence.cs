/*
 * Parse-backed persistence that syncs only experience between the local user and a cloud-held
 * Facebook user record, keeping whichever value is higher. Loading stores the cloud record in
 * FacebookUser and raises the local user's Exp, forcing a level-up check, when the cloud value is
 * greater. Saving copies an equal or higher local Exp into FacebookUser and pushes that record's
 * JSON. FromParsePersistence builds one on an existing ParseUser.
 */
using Serialization;

public class FBParseSyncPersistence : ParsePersistence
{
	public Engine.User FacebookUser;

	public override void SaveUser(Engine.User user, System.Action onComplete) {
		// Without a loaded FacebookUser nothing is pushed, and onComplete is not called.
		if (user == null || FacebookUser == null) return;

		// Experience never goes down on the server; a lower local value is not pushed, and the save completes.
		if (user.Exp < FacebookUser.Exp) {
			if(onComplete != null) {
				onComplete();
			}
			return;
		}

		FacebookUser.Exp = user.Exp;

		// The cloud record is serialized rather than the local user, so only Exp changes from what
		// was loaded.
		string json = UnitySerializer.JSONSerialize(FacebookUser.ToSerializableCopy());
		if(string.IsNullOrEmpty(json)) {
			throw new System.Exception("Failed to serialize user into JSON");
		}
		ParseUser[JsonKey] = json;

		ParseUser.SaveAsync().ContinueWith((t) => {
			if(onComplete != null) {
				onComplete();
			}
			UnityEngine.Debug.Log("Saved user EXP to Parse");
		});
	}

	public override void LoadUser(System.Action<Engine.User> onComplete) {
		base.LoadUser((u) => {
			FacebookUser = u;
			if(FacebookUser == null || UserManager.Instance.User == null) {
				if(onComplete != null) {
					onComplete(null);
				}
				return;
			}
			if(FacebookUser.Exp > UserManager.Instance.User.Exp) {
				UserManager.Instance.User.Exp = FacebookUser.Exp;
				UserManager.Instance.User.CheckLevelUp(force: true);
			}
			if(onComplete != null) {
				onComplete(u);
			}
		});
	}

	public static FBParseSyncPersistence FromParsePersistence(ParsePersistence persistence, Engine.User facebookUser) {
		return new FBParseSyncPersistence() {
			ParseUser = persistence.ParseUser,
			FacebookUser = facebookUser
		};
	}
}
