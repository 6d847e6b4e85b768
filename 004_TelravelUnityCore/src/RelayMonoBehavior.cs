using System;
using System.Collections;
using UnityEngine;

namespace Telravel.Unity.Core
{
    /// <summary>
    /// Provides simple encoding towards a <see cref="MonoBehaviour"/> class in addition with coroutine handling.
    /// </summary>
    public class RelayMonoBehavior
    {
        #region Private Fields

        private IEnumerator lastRoutine;

        #endregion

        #region Protected Fields

        /// <summary>
        /// The instance of the mono behavior that is handling our events.
        /// </summary>
        protected readonly MonoBehaviour monoBehavior;

        #endregion

        #region Constructor

        /// <summary>
        /// A constructor that takes an instance of a Mono behavior as the handler for the <see cref="RelayMonoBehavior"/> implementation.
        /// </summary>
        /// <param name="monoBehavior">The mono behavior to handle events and coroutines.</param>
        public RelayMonoBehavior(MonoBehaviour monoBehavior)
        {
            // Every routine is started through this component, so a missing one is rejected here
            // rather than at the first Run.
            if (monoBehavior == null)
            {
                throw new ArgumentNullException("monoBehavior");
            }

            this.monoBehavior = monoBehavior;
        }

        #endregion

        #region Protected Properties

        /// <summary>
        /// Retrieves the last value that was returned by the running coroutine.
        /// </summary>
        protected object ReturnValue
        {
            get
            {
                // Before any routine has been run there is nothing to read, so callers get null.
                if (lastRoutine == null)
                {
                    return null;
                }

                // Current holds whatever the routine last yielded, so this value changes as the
                // engine steps the routine and stays at its final yield once it ends.
                return lastRoutine.Current;
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Runs the given coroutine using the mono handler.
        /// </summary>
        /// <param name="routine">The coroutine to execute.</param>
        protected Coroutine Run(IEnumerator routine)
        {
            // Only the most recent routine is tracked; starting another replaces what ReturnValue
            // reports, even if the earlier one is still running.
            lastRoutine = routine;
            return monoBehavior.StartCoroutine(routine);
        }

        #endregion
    }
}
