/*
 * Exposes a command pool per type and a switch for whether pooling is used.
 */
using strange.extensions.pool.impl;

namespace strange.extensions.command.api
{
	public interface IPooledCommandBinder
	{
		Pool<T> GetPool<T>();
		bool usePooling { get; set; }
	}
}
