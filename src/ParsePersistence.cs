/*
 * Stores the whole user as one JSON string under the "json" key of a Parse user tied to the
 * Facebook login. LoadUser logs in to Parse with the current Facebook session, keeps the resulting
 * ParseUser, and returns the deserialized user, or null when no JSON is stored. SaveUser needs
 * that ParseUser and overwrites the JSON field before saving asynchronously. Completion callbacks
 * go through UserManager.AddPostInitAction instead of being called directly from the task
 * continuation.
 */
using Engine;
using Parse;
using Serialization;
using System;
using System.Threading.Tasks;
using UnityEngine;

public class ParsePersistence : IPersistence {
	public ParseUser ParseUser { get; protected set; }
	
	protected static string JsonKey = "json";
	
	public virtual void SaveUser(User user, Action onComplete) {
		// Without a ParseUser, set by a successful LoadUser or by a subclass, the save is skipped
		// but still completes.
		if(ParseUser == null) {
			Debug.LogError("Unable to save user to parse because the user is not logged into FB");
			if(onComplete != null) {
				onComplete();
			}
			return;
		}

		string json = UnitySerializer.JSONSerialize(user.ToSerializableCopy());
		if(string.IsNullOrEmpty(json)) {
			throw new Exception("Failed to serialize user into JSON");
		}
		ParseUser[JsonKey] = json;
		
		ParseUser.SaveAsync().ContinueWith((t) => {
			UserManager.Instance.AddPostInitAction(() => {
				if (onComplete != null){
					onComplete();
				}
			});
		});
	}
	
	public virtual void LoadUser(Action<User> onComplete) {
		if(!FB.IsLoggedIn) {
			Debug.LogError("Not logged into Facebook");
			onComplete(null);
			return;
		}

		ParseFacebookUtils.LogInAsync(FB.UserId, FB.AccessToken, FB.AccessTokenExpiresAt).ContinueWith( (Task<ParseUser> u) => {
			// On a fault or cancel, the errors are logged and onComplete is never called.
			if(u.IsFaulted) {
				Debug.Log ("Parse Login task IsFaulted");
				foreach (var e in u.Exception.InnerExceptions) {
					Debug.LogError("Parse Login Async Exception: "+ e.Message);
					Debug.LogError(e.StackTrace);
				}
			} else if (u.IsCanceled) {
				Debug.Log ("Parse Login Aysnc task was cancelled");
			} else {
				UserManager.Instance.AddPostInitAction(() => {
					ParseUser = u.Result;

					if(!ParseUser.ContainsKey(JsonKey)) {
						onComplete(null);
						return;
					}

					Debug.Log ("Got a user back from parse");

					string json = ParseUser.Get<string>(JsonKey);
					
					User newUser = UnitySerializer.JSONDeserialize<User>(json);
					onComplete(newUser);
				});
			}
		});
	}
}
