using System;

namespace Telravel.Core.Logging {
    /// <summary>
    /// Defines the minimum set of methods a logger message shohuld expose.
    /// </summary>
    public interface ILogMessage {
        #region Properties

        /// <summary>
        /// Gets the severity of the log message.
        /// </summary>
        Severity Severity { get; }

        /// <summary>
        /// Gets a function producing the log message.
        /// </summary>
        Func<string> Message { get; }

        #endregion
    }
}
