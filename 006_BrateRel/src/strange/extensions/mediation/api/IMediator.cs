using UnityEngine;


namespace strange.extensions.mediation.api
{
	public interface IMediator
	{
		/// <summary>
		/// A plain GameObject, not an IContextView. The hooks run PreRegister, then OnRegister,
		/// with OnRemove at teardown.
		/// </summary>
		GameObject contextView {get;set;}

		/**
		 * Called prior to Mediator registration. This gives you the chance to shove in any injectable dependencies
		 * that may affect the initialization of the View.
		 *
		 * For instance, there may be a service that MUST be instantiated first -- say, a map, or an audio player,
		 * and you wish to inject it into the View.
		 */
		void PreRegister();

		/**
		 * Called after the view is injected. This is like a Start() function.
		 */
		void OnRegister();

		/**
		 * Called on approach to destruction.
		 */
		void OnRemove();
	}
}
