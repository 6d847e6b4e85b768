using System;

namespace strange.extensions.dispatcher.api
{
	/// Triggerables have a single method -- Trigger -- that can be overloaded by
	/// type, key, or type and key.
	public interface ITriggerable
	{
		/// Trigger a typed method
		/// <param name="data">Data to inject into a listener. This will overlay an injector.</param>
		bool Trigger<T>(Object data);

		/// Trigger a keyed method, optionally injecting a data payload
		/// <param name="key">The id of the target trigger</param>
		/// <param name="data">Data to inject into a listener</param>
		bool Trigger(Object key, Object data);
	}
}
