/*
 * Event dispatcher error kinds; EVENT_KEY_NULL is pinned to 0, the default value.
 */
namespace strange.extensions.dispatcher.eventdispatcher.api
{
	public enum EventDispatcherExceptionType
	{
		EVENT_KEY_NULL = 0,
		
		EVENT_TYPE_MISMATCH,
		
		TARGET_INVOCATION
	}
}
