/*
 * Single injection key that names the command pool binding.
 */
namespace strange.extensions.command.api
{
	public enum CommandKeys
	{
		COMMAND_POOL
	}
}
