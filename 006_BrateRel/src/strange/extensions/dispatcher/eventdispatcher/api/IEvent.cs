/*
 * One event: its type key, the dispatcher it is tied to and an optional data object, all settable.
 */
namespace strange.extensions.dispatcher.eventdispatcher.api
{
	public interface IEvent
	{
		object type {get; set;}
		
		IEventDispatcher target {get; set;}
		
		object data{get; set;}
	}
}
