/*
 * A target triggered either by type parameter or by key, each time with data, and returning a
 * bool.
 */
namespace strange.extensions.dispatcher.api
{
	public interface ITriggerable
	{
		bool Trigger<T>(object data);
		bool Trigger (object key, object data);
	}
}
