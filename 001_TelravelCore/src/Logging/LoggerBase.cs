using System;

namespace Telravel.Core.Logging {
    /// <summary>
    /// Provides a default implementation of <see cref="ILogger"/>.
    /// </summary>
    public abstract class LoggerBase : ILogger {
        #region Abstract members

        /// <summary>
        /// Logs an <see cref="ILogMessage"/> and its associated data.
        /// </summary>
        /// <param name="logMessage">
        /// The log message to log.
        /// </param>
        public abstract void Log(ILogMessage logMessage);

        /// <summary>
        /// Clears the logger and all associated logs.
        /// </summary>
        public abstract void Clear();

        #endregion

        #region ILogger proxy implementation

        /// <summary>
        /// Logs a message.
        /// </summary>
        /// <param name="message">
        /// The message to log.
        /// </param>
        public void Log(string message) {
            // The untagged overloads log at Info severity.
            LogInfo(message);
        }

        /// <summary>
        /// Logs a formattable message.
        /// </summary>
        /// <param name="format">
        /// The format string.
        /// </param>
        /// <param name="args">
        /// The format arguments.
        /// </param>
        public void Log(string format, params object[] args) {
            // Formatting is deferred: String.Format runs only when the message function is
            // invoked, so a bad format string fails in the logger, not here.
            LogInfo(format, args);
        }

        /// <summary>
        /// Logs an info message.
        /// </summary>
        /// <param name="message">
        /// The message to log.
        /// </param>
        public void LogInfo(string message) {
            Log(new StaticLogMessage(Severity.Info, message));
        }

        /// <summary>
        /// Logs an info message (with arguments).
        /// </summary>
        /// <param name="format">
        /// The format of the message.
        /// </param>
        /// <param name="args">
        /// The format parameters.
        /// </param>
        public void LogInfo(string format, params object[] args) {
            Log(new StaticLogMessage(Severity.Info, format, args));
        }

        /// <summary>
        /// Logs an info message (as a function).
        /// </summary>
        /// <param name="message">
        /// The producer of the message.
        /// </param>
        public void LogInfo(Func<string> message) {
            // Func overloads let callers avoid building expensive text unless the logger actually
            // reads the message.
            Log(new DynamicLogMessage(Severity.Info, message));
        }

        /// <summary>
        /// Logs a warning message.
        /// </summary>
        /// <param name="message">
        /// The message to log.
        /// </param>
        public void LogWarning(string message) {
            Log(new StaticLogMessage(Severity.Warning, message));
        }

        /// <summary>
        /// Logs a warning message (with arguments).
        /// </summary>
        /// <param name="format">
        /// The format of the message.
        /// </param>
        /// <param name="args">
        /// The format parameters.
        /// </param>
        public void LogWarning(string format, params object[] args) {
            Log(new StaticLogMessage(Severity.Warning, format, args));
        }


        /// <summary>
        /// Logs an warning message (as a function).
        /// </summary>
        /// <param name="message">
        /// The producer of the message.
        /// </param>
        public void LogWarning(Func<string> message) {
            Log(new DynamicLogMessage(Severity.Warning, message));
        }

        /// <summary>
        /// Logs an error message.
        /// </summary>
        /// <param name="message">
        /// The message to log.
        /// </param>
        public void LogError(string message) {
            Log(new StaticLogMessage(Severity.Error, message));
        }

        /// <summary>
        /// Logs an error message (with arguments).
        /// </summary>
        /// <param name="format">
        /// The format of the message.
        /// </param>
        /// <param name="args">
        /// The format parameters.
        /// </param>
        public void LogError(string format, params object[] args) {
            Log(new StaticLogMessage(Severity.Error, format, args));
        }

        /// <summary>
        /// Logs an error message (as a function).
        /// </summary>
        /// <param name="message">
        /// The producer of the message.
        /// </param>
        public void LogError(Func<string> message) {
            Log(new DynamicLogMessage(Severity.Error, message));
        }

        /// <summary>
        /// Logs a fatal message.
        /// </summary>
        /// <param name="message">
        /// The message to log.
        /// </param>
        public void LogFatal(string message) {
            Log(new StaticLogMessage(Severity.Fatal, message));
        }

        /// <summary>
        /// Logs a fatal message (with arguments).
        /// </summary>
        /// <param name="format">
        /// The format of the message.
        /// </param>
        /// <param name="args">
        /// The format parameters.
        /// </param>
        public void LogFatal(string format, params object[] args) {
            Log(new StaticLogMessage(Severity.Fatal, format, args));
        }

        /// <summary>
        /// Logs a fatal message (as a function).
        /// </summary>
        /// <param name="message">
        /// The producer of the message.
        /// </param>
        public void LogFatal(Func<string> message) {
            Log(new DynamicLogMessage(Severity.Fatal, message));
        }

        #endregion
    }

    /// <summary>
    /// Provides a default implementation of <see cref="ILogger{T}"/>.
    /// </summary>
    public abstract class LoggerBase<T> : LoggerBase, ILogger<T>
        where T : ILogMessage {

        /// <summary>
        /// When overridden in a derived class, logs an individual <typeparamref name="T"/> object.
        /// </summary>
        /// <param name="logMessage">
        /// The log message to log.
        /// </param>
        public abstract void Log(T logMessage);

        /// <summary>
        /// Logs the specified log message.
        /// </summary>
        /// <param name="logMessage">
        /// The log message to log.
        /// </param>
        public override void Log(ILogMessage logMessage) {
            // The cast throws InvalidCastException when a message of another ILogMessage type
            // reaches a typed logger, including through the string helpers, which create Static or
            // Dynamic messages.
            Log((T)logMessage);
        }
    }
}
