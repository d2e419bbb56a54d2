// Stand-in for the parts of StrangeIoC that src/strange's api files name but nothing calls:
// the instance provider, the injection scope and the pool.
using System;

namespace strange.framework.api
{
    public interface IInstanceProvider
    {
        object GetInstance(Type key);
    }
}

namespace strange.extensions.injector.api
{
    public enum InjectionBindingScope
    {
        SINGLE_CONTEXT,
        CROSS_CONTEXT
    }
}

namespace strange.extensions.pool.impl
{
    public class Pool<T>
    {
    }
}
