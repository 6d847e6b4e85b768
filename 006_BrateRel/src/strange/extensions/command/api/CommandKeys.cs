/*
 * Holds one key, COMMAND_POOL, whose underlying value is 0.
 */
namespace strange.extensions.command.api
{
	public enum CommandKeys
	{
		COMMAND_POOL
	}
}
