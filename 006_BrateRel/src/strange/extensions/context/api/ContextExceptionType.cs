namespace strange.extensions.context.api
{
	/// <summary>
	/// Universal list of potential Context errors
	/// </summary>
	public enum ContextExceptionType
	{
		/// No ContextView
		NO_CONTEXT_VIEW,
		/// Mediation Binder not bound. This is almost always a configuration failure. Chances are you forgot to bind it.
		NO_MEDIATION_BINDER
	}
}
