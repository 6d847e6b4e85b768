namespace strange.extensions.dispatcher.api
{
	/// <summary>
	/// Universal list of potential Dispatcher errors
	/// </summary>
	public enum DispatcherExceptionType
	{
		/// <summary>
		/// There is no factory method for this dispatcher. 
		/// </summary>
		NULL_FACTORY,

		/// <summary>
		/// The callback signature found does not match any allowed handler.
		/// </summary>
		ILLEGAL_CALLBACK_HANDLER
	}
}
