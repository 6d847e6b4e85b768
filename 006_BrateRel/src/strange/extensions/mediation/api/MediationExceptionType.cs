namespace strange.extensions.mediation.api
{
	/// <summary>
	/// Universal list of potential Mediation errors
	/// </summary>
	public enum MediationExceptionType
	{
		/// No Context
		NO_CONTEXT,
		/// <summary>
		/// NO_CONTEXT is 0 and the rest follow in order, so add new codes only at the end.
		/// </summary>
		MEDIATOR_VIEW_STACK_OVERFLOW,
		NULL_MEDIATOR,
		IMPLICIT_BINDING_MEDIATOR_TYPE_IS_NULL,
		IMPLICIT_BINDING_VIEW_TYPE_IS_NULL
	}
}
