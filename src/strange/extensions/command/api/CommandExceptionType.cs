/*
 * Error kinds for command binding: missing Execute override, null binding, or bad constructor.
 */
namespace strange.extensions.command.api
{
	public enum CommandExceptionType
	{
		EXECUTE_OVERRIDE,
		NULL_BINDING,
		BAD_CONSTRUCTOR
	}
}
