/*
 * A view that holds a reference to the context it belongs to.
 */
using strange.extensions.mediation.api;

namespace strange.extensions.context.api
{
	public interface IContextView: IView
	{
		IContext context { get;set;}
	}
}
