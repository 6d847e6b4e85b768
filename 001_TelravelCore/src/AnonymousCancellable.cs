using System;
using Telravel.Core.Interfaces;

namespace Telravel.Core {
    /// <summary>
    /// Provides an implementation of <see cref="ICancellable"/> using getter
    /// and setter callbacks.
    /// </summary>
    public class AnonymousCancellable : ICancellable {
        /// <summary>
        /// The callback responsible for returning the cancelled state.
        /// </summary>
        readonly Func<bool> getter;

        /// <summary>
        /// The callback responsible for updating the cancelled state.
        /// </summary>
        readonly Action<bool> setter;

        /// <summary>
        /// Initializes a new instance of the <see cref="AnonymousCancellable"/> class with the specified
        /// getter callback.
        /// </summary>
        /// <param name="getter">The callback, responsible for returning the cancelled state.
        /// This argument may be null.</param>
        public AnonymousCancellable(Func<bool> getter) {
            // Without a setter, assignments to IsCancelled are dropped.
            this.getter = getter;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AnonymousCancellable"/> class with the specified
        /// setter callbacks.
        /// </summary>
        /// <param name="setter">The callback, responsible for updating the cancelled state.
        /// This argument may be null.</param>
        public AnonymousCancellable(Action<bool> setter) {
            // Without a getter, IsCancelled always reads false, even after a true has been
            // assigned through the setter.
            this.setter = setter;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AnonymousCancellable"/> class with the specified
        /// getter and setter callbacks.
        /// </summary>
        /// <param name="getter">The callback, responsible for returning the cancelled state.
        /// This argument may be null.</param>
        /// <param name="setter">The callback, responsible for updating the cancelled state.
        /// This argument may be null.</param>
        public AnonymousCancellable(Func<bool> getter, Action<bool> setter) {
            this.getter = getter;
            this.setter = setter;
        }

        /// <summary>
        /// Gets or sets the cancelled state.
        /// </summary>
        public bool IsCancelled {
            // A missing getter reads as "not cancelled", so a write-only instance never reports
            // cancellation.
            get { return (getter == null ? false : getter()); }
            set {
                // A missing setter turns the assignment into a no-op rather than an error.
                if (setter != null) {
                    setter(value);
                }                
            }
        }
    }
}
