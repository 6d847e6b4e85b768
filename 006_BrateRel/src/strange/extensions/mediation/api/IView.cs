using UnityEngine;

namespace strange.extensions.mediation.api
{
	public interface IView 
	{
		/// <summary>
		/// Unlike the other two flags, autoRegisterWithContext has no setter, so each implementing
		/// view decides it itself.
		/// </summary>
		bool requiresContext {get;set;}

		/**
		 * True if the View is already registered with a context. Prevents double-registration.
		 */
		bool registeredWithContext {get;set;}

		/**
		 * Whether a View should automatically register with a Context.
		 * 
		 * This should be true for all objects unless you're planning to use the View inactively
		 * as, say, a fake to test the Mediator.
		 */
		bool autoRegisterWithContext { get;}
	}
}
