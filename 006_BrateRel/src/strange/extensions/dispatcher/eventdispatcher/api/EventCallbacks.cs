/*
 * Two listener shapes: EmptyCallback takes nothing, and EventCallback receives an IEvent.
 */
namespace strange.extensions.dispatcher.eventdispatcher.api
{
	public delegate void EmptyCallback();
	public delegate void EventCallback(IEvent payload);
}
