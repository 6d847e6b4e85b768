using System;

namespace Telravel.Core.Logging {
    /// <summary>
    /// Represents an individual log message with a statically resolved message.
    /// </summary>
    public class StaticLogMessage : LogMessageBase {
        /// <summary>
        /// The static log message as function.
        /// </summary>
        private Func<string> message;

        /// <summary>
        /// Gets the function resolving the log message.
        /// </summary>
        public override Func<string> Message {
            get { return message; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StaticLogMessage"/>.
        /// </summary>
        /// <param name="severity">
        /// The severity of the log message.
        /// </param>
        /// <param name="message">
        /// The log message.
        /// </param>
        public StaticLogMessage(Severity severity, string message) : base(severity) {
            // The closure captures the string, so the function always returns the same text.
            this.message = () => message;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StaticLogMessage"/>.
        /// </summary>
        /// <param name="severity">
        /// The severity of the log message.
        /// </param>
        /// <param name="format">
        /// The format string.
        /// </param>
        /// <param name="args">
        /// The format arguments.
        /// </param>
        public StaticLogMessage(Severity severity, string format, params object[] args) : base(severity) {
            // Format and arguments are captured, not formatted; the arguments' ToString runs every
            // time the function is invoked, so mutable arguments can change the output.
            this.message = () => String.Format(format, args);
        }
    }
}
