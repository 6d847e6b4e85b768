using System;
using System.Threading;

namespace Telravel.Core.Extensions {
    /// <summary>
    /// Provides extensions methods for <see cref="SynchronizationContext"/>.
    /// </summary>
    public static class SynchronizationContextExtensions {
        /// <summary>
        /// Sends a synchronous message to the synchronization context.  The caller
        /// thread is blcoked until the in receiving thread finished processing the
        /// message.
        /// </summary>
        /// <param name="context">
        /// The <see cref="SynchronizationContext"/> to send the message to.
        /// </param>
        /// <param name="action">
        /// The <see cref="Action"/> to execute.
        /// </param>
        public static void Send(
            this SynchronizationContext context,
            Action action) {

            if (context == null) {
                throw new ArgumentNullException("context");
            }

            if (action == null) {
                throw new ArgumentNullException("action");
            }

            // Adapts the parameterless action to the SendOrPostCallback signature; the state
            // argument is unused.
            context.Send(_ => action(), null);
        }

        /// <summary>
        /// Sends a synchronous message to the synchronization context.  The caller
        /// thread is blcoked until the in receiving thread finished processing the
        /// message.
        /// </summary>
        /// <typeparam name="T">
        /// The type of state passed to the callback.
        /// </typeparam>
        /// <param name="context">
        /// The <see cref="SynchronizationContext"/> to send the message to.
        /// </param>
        /// <param name="action">
        /// The <see cref="Action{T}"/> to execute.
        /// </param>
        /// <param name="state">
        /// State to be passed to the callback.
        /// </param>
        public static void Send<T>(
            this SynchronizationContext context,
            Action<T> action,
            T state) {

            if (context == null) {
                throw new ArgumentNullException("context");
            }

            if (action == null) {
                throw new ArgumentNullException("action");
            }

            // The state is boxed to object for the callback and cast back, so value-type state is
            // boxed once per call.
            context.Send(s => action((T)s), state);
        }

        /// <summary>
        /// Send a message to the synchronization context and waits until the
        /// callback has been executed.
        /// </summary>
        /// <typeparam name="T">
        /// The type of data returned from the operation.
        /// </typeparam>
        /// <param name="context">
        /// The <see cref="SynchronizationContext"/> to send the message to.
        /// </param>
        /// <param name="action">
        /// The callback to be invoked.  It must return a value of type <b>T</b>.
        /// </param>
        /// <returns>
        /// The <see cref="T"/> value returned from the invoked callback.
        /// </returns>
        public static T Return<T>(
            this SynchronizationContext context,
            Func<T> action) {

            // The result is captured by the lambda and written inside the context; because Send
            // blocks until the callback finishes, the value is set by the time it is returned.
            T result = default(T);

            if (context == null) {
                throw new ArgumentNullException("context");
            }

            if (action == null) {
                throw new ArgumentNullException("action");
            }

            // Whether this runs inline or is marshalled depends on the context implementation;
            // exceptions thrown by the action reach the caller only if the context propagates them
            // from Send.
            context.Send(_ => result = action(), null);

            return result;
        }

        /// <summary>
        /// Send a message to the synchronization context and waits until the
        /// callback has been executed.
        /// </summary>
        /// <typeparam name="TResult">
        /// The type of data returned from the operation.
        /// </typeparam>
        /// <typeparam name="TState">
        /// The type of state passed to the invoked callback.
        /// </typeparam>
        /// <param name="context">
        /// The <see cref="SynchronizationContext"/> to send the message to.
        /// </param>
        /// <param name="action">
        /// The callback to be invoked.  It must return a value of type <b>T</b>.
        /// </param>
        /// <param name="state">
        /// The state to pass to the <paramref name="action"/> when it is
        /// invoked.
        /// </param>
        /// <returns>
        /// The <see cref="TResult"/> value returned from the invoked callback.
        /// </returns>
        public static TResult Return<TResult, TState>(
            this SynchronizationContext context,
            Func<TState, TResult> action,
            TState state) {

            TResult result = default(TResult);

            if (context == null) {
                throw new ArgumentNullException("context");
            }

            if (action == null) {
                throw new ArgumentNullException("action");
            }

            // The same capture pattern as Return<T>, with the state passed through Send and cast
            // back to TState.
            context.Send(
                s => result = action((TState)s),
                state);

            return result;
        }

        /// <summary>
        /// Sends an asynchronous message to the synchronization context.
        /// </summary>
        /// <param name="context">
        /// The <see cref="SynchronizationContext"/> to send the message to.
        /// </param>
        /// <param name="action">
        /// The <see cref="Action"/> to execute.
        /// </param>
        public static void Post(
            this SynchronizationContext context,
            Action action) {

            if (context == null) {
                throw new ArgumentNullException("context");
            }

            if (action == null) {
                throw new ArgumentNullException("action");
            }

            // Post returns without waiting, so the action may run after this method has returned,
            // and its exceptions do not reach the caller.
            context.Post(_ => action(), null);
        }

        /// <summary>
        /// Sends an asynchronous message to the synchronization context.
        /// </summary>
        /// <typeparam name="T">
        /// The type of state passed to the callback.
        /// </typeparam>
        /// <param name="context">
        /// The <see cref="SynchronizationContext"/> to send the message to.
        /// </param>
        /// <param name="action">
        /// The <see cref="Action{T}"/> to execute.
        /// </param>
        /// <param name="state">
        /// State to be passed to the callback.
        /// </param>
        public static void Post<T>(
            this SynchronizationContext context,
            Action<T> action,
            T state) {

            if (context == null) {
                throw new ArgumentNullException("context");
            }

            if (action == null) {
                throw new ArgumentNullException("action");
            }

            context.Post(s => action((T)s), state);
        }
    }
}
