/*
 * Defines an event carrying a type key, a dispatching target and data, plus callback delegates
 * that take either the event or nothing.
 */
using strange.extensions.dispatcher.api;

namespace strange.extensions.dispatcher.eventdispatcher.api
{
    public delegate void EventCallback(IEvent payload);
    public delegate void EmptyCallback();

    public interface IEvent
    {
        #region Properties
        object type { get; set; }
        IEventDispatcher target { get; set; }
        object data { get; set; }
        #endregion
    }

}
