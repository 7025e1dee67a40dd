// Stand-in for the Unity serializer plug-in, handing on to Newtonsoft.Json. Files are relative to
// Application.persistentDataPath; type names are kept so subclasses survive a round trip.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

namespace Serialization {
	public static class UnitySerializer {
		public static bool Verbose;

		private static readonly JsonSerializerSettings settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto, ObjectCreationHandling = ObjectCreationHandling.Replace };

		private static string PathOf(string file) {
			return Path.Combine(Application.persistentDataPath, file);
		}

		public static void SerializeToFile(object obj, string file) {
			File.WriteAllText(PathOf(file), JSONSerialize(obj));
			// The file system stamps writes in coarse ticks; the clock keeps quick saves in order.
			File.SetLastWriteTimeUtc(PathOf(file), DateTime.UtcNow);
		}

		public static T DeserializeFromFile<T>(string file) {
			return JSONDeserialize<T>(File.ReadAllText(PathOf(file)));
		}

		/// <summary>
		/// The newest readable file first, by write time; throws when none reads.
		/// </summary>
		public static T DeserializeFromFiles<T>(List<string> files) where T : class {
			foreach (string file in files.OrderByDescending(f => File.GetLastWriteTimeUtc(PathOf(f)))) {
				try {
					T result = DeserializeFromFile<T>(file);
					if (result != null) {
						return result;
					}
				} catch (Exception ex) {
					if (Verbose) {
						Debug.Log("Unreadable " + file + ": " + ex.Message);
					}
				}
			}
			throw new IOException("None of " + string.Join(", ", files) + " could be read");
		}

		public static void CopySerializedFile(string from, string to) {
			File.Copy(PathOf(from), PathOf(to), true);
		}

		public static string JSONSerialize(object obj) {
			return JsonConvert.SerializeObject(obj, settings);
		}

		public static T JSONDeserialize<T>(string json) {
			return JsonConvert.DeserializeObject<T>(json, settings);
		}
	}
}
