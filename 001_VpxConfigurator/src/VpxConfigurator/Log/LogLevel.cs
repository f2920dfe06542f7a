/*
 * Numeric values follow the order of the names, not the order of severity.
 */
namespace VpxConfigurator.Log {
	public enum LogLevel {
		DEBUG = 0,
		ERROR = 1,
		FATAL = 2,
		INFO = 3,
		WARN = 4
	}
}
