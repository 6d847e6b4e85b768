namespace Telravel.Core.Interfaces {
    /// <summary>
    /// Allows an object to support the cancellation pattern.
    /// </summary>
    public interface ICancellable {
        /// <summary>
        /// Gets or sets the cancelled state.
        /// </summary>
        bool IsCancelled { get; set; }
    }
}
