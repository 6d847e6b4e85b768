/*
 * START is pinned to 0, so it is also default(ContextEvent).
 */
using strange.extensions.injector.api;

namespace strange.extensions.context.api
{
	public enum ContextEvent
	{
		START = 0
	}
}
