/*
 * Dispatches an event key, either alone or with a data payload.
 */
namespace strange.extensions.dispatcher.api
{
	public interface IDispatcher
	{
		void Dispatch(object eventType);
		void Dispatch(object eventType, object data);
	}
}
