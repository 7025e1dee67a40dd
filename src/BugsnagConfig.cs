/*
 * Metric config for the Bugsnag error reporter. Only the key and notify level vary per instance;
 * the level defaults to Error. SSL, automatic notify, the production environment and the android
 * platform are always hard-set in the constructor.
 */
using Bugsnag;

public class BugsnagConfig : MetricConfig {
	public BugsnagConfig(string key, LogSeverity notifyLevel = LogSeverity.Error) {
		Key = key;
		UseSSL = true;
		AutoNotify = true;
		NotifyLevel = notifyLevel;
		Environment = "production";
	    Platform = "android";
	}
	
	public string Key { get; private set; }

	public string Environment { get; private set; }
	public string Platform { get; private set; }
	
	public bool UseSSL { get; private set; }
	
	public bool AutoNotify { get; private set; }
	public LogSeverity NotifyLevel { get; private set; }	
}
