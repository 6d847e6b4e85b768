namespace strange.extensions.command.api
{
	/// <summary>
	/// Universal list of potential Command errors
	/// </summary>
	public enum CommandExceptionType
	{
		/// <summary>
		/// Codes follow declaration order from 0, so add new ones at the end.
		/// </summary>
		EXECUTE_OVERRIDE,
		NULL_BINDING,
		BAD_CONSTRUCTOR
	}
}
