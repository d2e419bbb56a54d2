/*
 * Errors for a dispatcher lacking a factory or given an unusable callback handler.
 */
namespace strange.extensions.dispatcher.api
{
    public enum DispatcherExceptionType
    {
        NULL_FACTORY,
        ILLEGAL_CALLBACK_HANDLER
    }

}
