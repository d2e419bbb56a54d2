/*
 * Callback shapes, numbered from 0: no arguments, one argument, or not found.
 */
namespace strange.extensions.dispatcher.eventdispatcher.api
{
    public enum EventCallbackType
    {
        NO_ARGUMENTS = 0,
        ONE_ARGUMENT,
        NOT_FOUND
    }
}
