using System;

namespace Telravel.Core.Logging {
    /// <summary>
    /// Serves as base class for all log messages.
    /// </summary>
    public abstract class LogMessageBase : ILogMessage {
        #region Construction

        /// <summary>
        /// Initializes a new instances of the <b>LogMessageBase</b> class.
        /// </summary>
        /// <param name="severity">
        /// The severity of the log message.  This value is returned
        /// by the severity member.
        /// </param>
        protected LogMessageBase(Severity severity) {
            // The severity is fixed at construction and cannot be changed afterwards.
            this.Severity = severity;
        }

        #endregion

        #region ILogMessage Members

        /// <summary>
        /// Gets the severity of the log message.
        /// </summary>
        public Severity Severity { get; private set; }

        /// <summary>
        /// Gets a function producing the log message.
        /// </summary>
        public abstract Func<string> Message { get; }

        #endregion
    }
}
