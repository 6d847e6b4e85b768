/*
 * Discards every message passed to Log, and Clear does nothing.
 */
namespace Telravel.Core.Logging {
    public class NullLogger : LoggerBase {
        public override void Log(ILogMessage logMessage) { }

        public override void Clear() { }
    }
}
