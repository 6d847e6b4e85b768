/*
 * Sends an event key, with or without a data payload, both typed as Object.
 */
using System;

namespace strange.extensions.dispatcher.api
{
	public interface IDispatcher
	{
		void Dispatch(Object eventType);

		void Dispatch(Object eventType, Object data);
	}
}
