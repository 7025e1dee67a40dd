/*
 * Holds named events with their parameters in memory until ForceUpload hands each to
 * Analytics.Upload in order and then empties the queue. QuickEvent logs an event without
 * parameters and can upload at once. A lock on the list guards both the logging and the upload.
 */
using System.Collections.Generic;

/// <summary>
/// Queues analytics events and uploads them.
/// </summary>
public class StatsManager {
	public static StatsManager Instance = new StatsManager();

	private readonly List<KeyValuePair<string, Dictionary<string, object>>> events = new List<KeyValuePair<string, Dictionary<string, object>>>();

	public void LogEvent(string name, Dictionary<string, object> parameters) {
		lock (events) {
			events.Add(new KeyValuePair<string, Dictionary<string, object>>(name, parameters));
		}
	}

	public void QuickEvent(string name, bool uploadNow) {
		LogEvent(name, new Dictionary<string, object>());
		if (uploadNow) {
			ForceUpload();
		}
	}

	public void ForceUpload() {
		lock (events) {
			foreach (KeyValuePair<string, Dictionary<string, object>> e in events) {
				Analytics.Upload(e.Key, e.Value);
			}
			events.Clear();
		}
	}
}
