// Stand-in for the Bugsnag Unity notifier's severity levels.
namespace Bugsnag {
	public enum LogSeverity {
		Info,
		Warning,
		Error
	}
}
