/*
 * Injection keys for a context, its root view, its dispatcher and the cross-context dispatcher.
 */
namespace strange.extensions.context.api
{
	public enum ContextKeys
	{
		CONTEXT,
		CONTEXT_VIEW,
		CONTEXT_DISPATCHER,
		CROSS_CONTEXT_DISPATCHER
	}
}
