// Stand-in for the Parse backend and the Facebook sign-in: records are kept in memory, one per
// Facebook id, for as long as the program runs.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Parse {
	public class ParseUser {
		private readonly Dictionary<string, object> record;
		private readonly Dictionary<string, object> fields;

		internal ParseUser(Dictionary<string, object> record) {
			this.record = record;
			lock (record) {
				fields = new Dictionary<string, object>(record);
			}
		}

		public object this[string key] {
			set { fields[key] = value; }
		}

		public bool ContainsKey(string key) {
			return fields.ContainsKey(key);
		}

		public T Get<T>(string key) {
			return (T)fields[key];
		}

		/// <summary>
		/// Stores the fields in the backend record.
		/// </summary>
		public Task SaveAsync() {
			return Task.Run(() => {
				lock (record) {
					foreach (KeyValuePair<string, object> field in fields) {
						record[field.Key] = field.Value;
					}
				}
			});
		}
	}

	public static class ParseFacebookUtils {
		private static readonly Dictionary<string, Dictionary<string, object>> records = new Dictionary<string, Dictionary<string, object>>();

		/// <summary>
		/// A fresh user carrying that Facebook id's saved fields; faults for an expired token.
		/// </summary>
		public static Task<ParseUser> LogInAsync(string userId, string accessToken, DateTime expiration) {
			if (expiration <= DateTime.Now) {
				return Task.FromException<ParseUser>(new InvalidOperationException("Facebook access token expired"));
			}
			return Task.Run(() => {
				lock (records) {
					if (!records.ContainsKey(userId)) {
						records[userId] = new Dictionary<string, object>();
					}
					return new ParseUser(records[userId]);
				}
			});
		}
	}
}

/// <summary>
/// The Facebook session, set by whoever signs in.
/// </summary>
public static class FB {
	public static bool IsLoggedIn;
	public static string UserId;
	public static string AccessToken;
	public static DateTime AccessTokenExpiresAt;
}
