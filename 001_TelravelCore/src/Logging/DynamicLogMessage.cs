using System;

namespace Telravel.Core.Logging {
    /// <summary>
    /// Represents an individual log message with a dynamically resolved message.
    /// </summary>
    public class DynamicLogMessage : LogMessageBase {
        /// <summary>
        /// The function producing the log message.
        /// </summary>
        private Func<string> message;

        /// <summary>
        /// Gets the function resolving the log message.
        /// </summary>
        public override Func<string> Message {
            get { return message; }
        }

        /// <summary>
        /// Initializes a new instances of the <see cref="DynamicLogMessage"/>.
        /// </summary>
        /// <param name="severity">
        /// The severity of the log message.
        /// </param>
        /// <param name="messageProducer">
        /// The function producing the log message.
        /// </param>
        public DynamicLogMessage(Severity severity, Func<string> messageProducer) : base(severity) {
            // Null is rejected here, unlike in StaticLogMessage, where a null text is captured as
            // is.
            if (messageProducer == null) {
                throw new ArgumentNullException("messageProducer");
            }

            this.message = messageProducer;
        }
    }
}
