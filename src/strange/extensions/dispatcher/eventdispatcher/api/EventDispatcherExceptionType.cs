/*
 * Errors for a null event key, a mismatched event type, or a failed target invocation.
 */
namespace strange.extensions.dispatcher.eventdispatcher.api
{
    public enum EventDispatcherExceptionType
    {
        EVENT_KEY_NULL,
        EVENT_TYPE_MISMATCH,
        TARGET_INVOCATION
    }
}
