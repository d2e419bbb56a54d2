/*
 * Registers and unregisters triggerable targets, and exposes how many are registered.
 */
namespace strange.extensions.dispatcher.api
{
	public interface ITriggerProvider
	{
		void AddTriggerable (ITriggerable target);
		void RemoveTriggerable (ITriggerable target);
		int Triggerables{ get;}
	}

}
