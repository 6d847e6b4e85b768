/*
 * NO_ARGUMENTS and ONE_ARGUMENT match the parameter counts of EmptyCallback and EventCallback.
 */
namespace strange.extensions.dispatcher.eventdispatcher.api
{
	public enum EventCallbackType
	{
		NO_ARGUMENTS = 0,
		ONE_ARGUMENT,
		NOT_FOUND
	}
}
