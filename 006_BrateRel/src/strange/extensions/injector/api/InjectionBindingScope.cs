using strange.extensions.context.api;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;

namespace strange.extensions.injector.api
{
	/// <summary>
	/// SINGLE_CONTEXT is 0, the value an unset scope takes, which makes it the default.
	/// </summary>
	public enum InjectionBindingScope
	{
		/// One item across the whole context. This is the default.
		SINGLE_CONTEXT,
		/// One item across all contexts
		CROSS_CONTEXT
	}
}
