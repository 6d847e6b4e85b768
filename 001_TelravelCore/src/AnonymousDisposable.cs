using System;

namespace Telravel.Core {
    /// <summary>
    /// The anonymous disposable, which does not any resources.
    /// </summary>
    /// <remarks>
    /// No exception is raised if the callback is invoked multiple
    /// times.
    /// </remarks>
    public class AnonymousDisposable : IDisposable {
        /// <summary>
        /// Flag, which indicates if the callback has been invoked or not.
        /// </summary>
        private bool isDisposed;

        /// <summary>
        /// The sync root used to lock the callback and prevent
        /// multiple threads from invoking the callback.
        /// </summary>
        private readonly object syncRoot = new object();

        /// <summary>
        /// The callback which is invoked at most once.
        /// </summary>
        private readonly Action onDispose;

        /// <summary>
        /// Initializes a new instance of the <see cref="AnonymousDisposable"/> class
        /// with the specified callback.
        /// </summary>
        /// <param name="onDispose">The callback invoked at most once.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="onDispose"/> was null.
        /// </exception>
        public AnonymousDisposable(Action onDispose) {
            if (onDispose == null) {
                throw new ArgumentNullException("onDispose");
            }

            this.onDispose = onDispose;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AnonymousDisposable"/> class
        /// with the specified inputialization and dispose callbacks.
        /// </summary>
        /// <param name="onInit">The callback invoked at most once to initialize
        /// the instance.</param>
        /// <param name="onDispose">The callback invoked at most once.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="onInit"/> and/or <paramref name="onDispose"/>
        /// was null.
        /// </exception>
        public AnonymousDisposable(Action onInit, Action onDispose) : this(onDispose) {
            // onDispose has already been validated by the chained constructor, so a null onInit
            // throws only after that check has passed.
            if (onInit == null) {
                throw new ArgumentNullException("onInit");
            }

            // onInit runs synchronously inside the constructor; if it throws, no instance is
            // returned and onDispose is never called.
            onInit();                       
        }

        /// <summary>
        /// Invokes the callback function.
        /// </summary>
        public void Dispose() {
            // First, unlocked check skips the lock once disposal has happened; the second check
            // under the lock keeps two racing threads from both invoking the callback.
            if (!isDisposed) {
                lock (syncRoot) {
                    if (!isDisposed) {
                        // The flag is set before the callback runs, so a callback that throws is
                        // still never invoked again, and a re-entrant Dispose from inside it
                        // returns immediately.
                        isDisposed = true;

                        onDispose();
                    }
                }
            }
        }
    }
}
