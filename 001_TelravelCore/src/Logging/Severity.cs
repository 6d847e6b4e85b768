namespace Telravel.Core.Logging {
    /// <summary>
    /// Severity level of log message.
    /// </summary>
    public enum Severity {
        /// <summary>
        /// Ordered from least to most severe, so numeric comparison can filter by level.
        /// </summary>
        Info,
        Warning,
        Error,
        Fatal
    }
}
