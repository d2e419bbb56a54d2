/*
 * An injection binder that also provides instances and exposes a second binder as
 * CrossContextBinder.
 */
using strange.framework.api;

namespace strange.extensions.injector.api
{
	public interface ICrossContextInjectionBinder : IInjectionBinder, IInstanceProvider
	{
		IInjectionBinder CrossContextBinder { get; set;}
	}
}
