using System;
using System.Collections.Generic;

namespace Telravel.Core {
    /// <summary>
    /// Provides a mechanism for encapsulating multiple <see cref="IDisposable"/> objects into a single,
    /// disposable object.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Once disposed, a <see cref="AggregateDisposable"/> object will be dispose all individual disposable
    /// objects it encapsulates.
    /// </para>
    /// <para>
    /// Multiple calls to <see cref="Add(IDisposable)"/>, <see cref="Add(IEnumerable{IDisposable})"/> and
    /// <see cref="Add(IDisposable[])"/> can be combined into a single statement, by leveraging the
    /// fluent API.
    /// </para>
    /// </remarks>
    /// <example>
    /// <para>
    /// Watchers, i.e. IDisposable implementations, can be registered with an AggregateDisposable, by
    /// calling one of the Add methods. Once all disposable objects have been registered, the 
    /// AggregateDisposable object can be disposed of, which will cause Dispose to be called on all
    /// registered disposable objects.
    /// </para>
    /// <code>
    /// AggregateDisposable aggregateDisposable = new AggregateDisposable();
    /// aggregateDisposable.Add(disposable1);
    /// aggregateDisposable.Add(disposable2);
    /// aggregateDisposable.Add(disposable3);
    /// 
    /// // Dispose disposable1, disposable2 and disposable3
    /// aggregateDisposable.Dispose();
    /// </code>
    /// <para>
    /// Multiple additions can be combined into a single statement by using the fluent
    /// API. Also, the constructor allows the same objects to be registered.
    /// </para>
    /// <code>           
    /// AggregateDisposable aggregateDisposable = new AggregateDisposable(disposable1);
    /// aggregateDisposable
    ///    .Add(disposable2)
    ///    .Add(disposable3, disposable4);
    ///    
    /// // Disposable1, 2, 3 and 4 will be disposed when 'aggregateDisposable' is disposed.
    /// aggregateDisposable.Dispose();
    /// </code>
    /// </example>
    public class AggregateDisposable : IDisposable {
        /// <summary>
        /// Holds the registered disposables in insertion order; set to null once Dispose has run,
        /// which is what makes a second Dispose call a no-op.
        /// </summary>
        List<IDisposable> disposables;

        /// <summary>
        /// Initializes a new instance of the <see cref="AggregateDisposable"/> class.
        /// </summary>
        public AggregateDisposable() {
            disposables = new List<IDisposable>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AggregateDisposable"/> class.
        /// </summary>
        /// <param name="disposables">
        /// An <see cref="IEnumerable{T}"/> collection containing the disposable objects to encapsulate.
        /// </param>
        public AggregateDisposable(IEnumerable<IDisposable> disposables) {
            // A null sequence is treated as empty rather than rejected, so the params overload can
            // be called with an explicit null.
            if (disposables != null) {
                // The sequence is copied, so later changes to the caller's collection do not
                // affect what gets disposed; null elements inside it are kept as they are.
                this.disposables = new List<IDisposable>(disposables);
            } else {
                this.disposables = new List<IDisposable>();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AggregateDisposable"/> class.
        /// </summary>
        /// <param name="disposables">
        /// An array containing the disposable objects to encapsulate.
        /// </param>
        public AggregateDisposable(params IDisposable[] disposables) : this((IEnumerable<IDisposable>)disposables) { }

        /// <summary>
        /// Creates a new <see cref="IDisposable"/> instance.
        /// </summary>
        /// <returns>
        /// A new <see cref="AggregateDisposable"/> instance.
        /// </returns>
        public static AggregateDisposable Create() {
            return new AggregateDisposable();
        }

        /// <summary>
        /// Adds the specified disposable to the aggregate and returns the instance to allow
        /// fluent composition of methods.
        /// </summary>
        /// <param name="disposable"> The disposable object to add.</param>
        /// <returns>The instance to allow a fluent API.</returns>
        public AggregateDisposable Add(IDisposable disposable) {
            // Null is silently ignored here, unlike the enumerable overload, which adds every
            // element it is given.
            if (disposable != null) {
                disposables.Add(disposable);
            }

            return this;
        }

        /// <summary>
        /// Adds the specified disposables to the aggregate and returns the instance to
        /// allow fluent composition of methods.
        /// </summary>
        /// <param name="disposables"> The disposable objects to add.</param>
        /// <returns>The instance to allow a fluent API.</returns>
        public AggregateDisposable Add(IEnumerable<IDisposable> disposables) {
            if (disposables != null) {
                // AddRange copies elements without filtering, so a null element in the sequence is
                // added and will fault when Dispose reaches it.
                this.disposables.AddRange(disposables);
            }

            return this;
        }

        /// <summary>
        /// Adds the specified disposables to the aggregate and returns the instance to
        /// allow fluent composition of methods.
        /// </summary>
        /// <param name="disposables"> The disposable objects to add.</param>
        /// <returns>The instance to allow a fluent API.</returns>
        public AggregateDisposable Add(params IDisposable[] disposables) {
            // The cast routes the params array to the enumerable overload instead of recursing
            // into this method.
            return Add((IEnumerable<IDisposable>)disposables);
        }

        /// <summary>
        /// Disposes of the encapsulated disposable objects added to the disposable.
        /// </summary>
        public void Dispose() {
            if (disposables != null) {
                // Disposes in registration order. If one Dispose throws, the rest are skipped and
                // the list stays in place, so a later call starts again from the first item.
                foreach (IDisposable disposable in disposables) {
                    disposable.Dispose();
                }

                // Clearing the list only after every item has succeeded makes repeated calls do
                // nothing; Add after disposal would throw because the list is gone.
                disposables = null;
            }
        }
    }
}
