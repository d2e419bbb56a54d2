/*
 * Context lifecycle event keys; START is the only member.
 */
namespace strange.extensions.context.api
{
    public enum ContextEvent
    {
        START,
    }

}
