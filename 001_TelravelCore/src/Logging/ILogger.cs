namespace Telravel.Core.Logging {
    /// <summary>
    /// Provides minimum set of methods a logger should implement.
    /// </summary>
    public interface ILogger {
        #region Methods

        /// <summary>
        /// Logs an individual <see cref="ILogMessage"/> object.
        /// </summary>
        /// <param name="logMessage">
        /// The log message to log.
        /// </param>
        void Log(ILogMessage logMessage);

        /// <summary>
        /// Clears all log messages from the logger.
        /// </summary>
        void Clear();

        #endregion
    }

    /// <summary>
    /// Provides minimum set of methods a logger should implement.
    /// </summary>
    /// <typeparam name="T">
    /// The type of log message the logger logs. It must implement the
    /// <see cref="ILogMessage"> interface.
    /// </see>
    /// </typeparam>
    public interface ILogger<in T> : ILogger where T : ILogMessage {
        #region Methods

        /// <summary>
        /// Logs an individual <typeparamref name="T"/> object.
        /// </summary>
        /// <param name="logMessage">
        /// The log message to log.
        /// </param>
        void Log(T logMessage);

        #endregion
    }
}
