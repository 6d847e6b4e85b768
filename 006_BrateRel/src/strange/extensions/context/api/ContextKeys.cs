namespace strange.extensions.context.api
{
	/// <summary>
	/// Values are 0 to 3 in declaration order; each member works as a distinct binding key.
	/// </summary>
	public enum ContextKeys
	{
		/// Identifies a Context to its constituent parts. Mostly used internally.
		CONTEXT,
		/// GameObject containing the main Context via the ContextView script
		CONTEXT_VIEW,
		/// A single-Context dispatcher for use with the modern extensions.eventdispatcher
		CONTEXT_DISPATCHER,
		/// A tiny dispatcher used only for cross-context communications between Contexts
		CROSS_CONTEXT_DISPATCHER
	}
}
