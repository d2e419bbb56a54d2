// Stand-in for StrangeIoC's injection binder: interfaces bound to classes (new or singleton) or
// to values, by type and optional name, filling [Inject] properties, inherited ones included.
using System;
using System.Collections.Generic;
using System.Reflection;
using strange.framework.api;

namespace strange.extensions.injector.api
{
    public interface IInjectionBinding
    {
        IInjectionBinding To<T>();
        IInjectionBinding ToSingleton();
        IInjectionBinding ToValue(object value);
        IInjectionBinding ToName(object name);
    }

    public interface IInjectionBinder : IInstanceProvider
    {
        IInjectionBinding Bind<T>();
        IInjectionBinding Bind(Type key);
        object GetInstance(Type key, object name);
        void Inject(object target);
    }
}

namespace strange.extensions.injector.impl
{
    using strange.extensions.injector.api;

    public class InjectionBinding : IInjectionBinding
    {
        public readonly Type key;
        public object name;
        public Type concrete;
        public object value;
        public bool isSingleton;
        public bool hasValue;

        public InjectionBinding(Type key)
        {
            this.key = key;
            concrete = key;
        }

        public IInjectionBinding To<T>()
        {
            concrete = typeof(T);
            return this;
        }

        public IInjectionBinding ToSingleton()
        {
            isSingleton = true;
            return this;
        }

        public IInjectionBinding ToValue(object value)
        {
            this.value = value;
            hasValue = true;
            return this;
        }

        public IInjectionBinding ToName(object name)
        {
            this.name = name;
            return this;
        }
    }

    public class InjectionBinder : IInjectionBinder
    {
        private readonly List<InjectionBinding> bindings = new List<InjectionBinding>();

        public IInjectionBinding Bind<T>()
        {
            return Bind(typeof(T));
        }

        public IInjectionBinding Bind(Type key)
        {
            InjectionBinding binding = new InjectionBinding(key);
            bindings.Add(binding);
            return binding;
        }

        public object GetInstance(Type key)
        {
            return GetInstance(key, null);
        }

        /// <summary>
        /// A singleton is made and injected on its first request; a plain binding makes a new
        /// instance each time.
        /// </summary>
        public object GetInstance(Type key, object name)
        {
            InjectionBinding binding = bindings.FindLast(b => b.key == key && Equals(b.name, name));
            // A missing binding raises InvalidOperationException here. StrangeIoC's binder raises
            // its own InjectionException.
            if (binding == null) throw new InvalidOperationException("No binding for " + key.Name + (name == null ? "" : " named " + name));
            if (binding.hasValue) return binding.value;
            // Only a parameterless constructor is used, and no [PostConstruct] method is called.
            // StrangeIoC's injector also fills constructor arguments and then calls those methods.
            object instance = Activator.CreateInstance(binding.concrete);
            if (binding.isSingleton)
            {
                binding.ToValue(instance);
            }
            Inject(instance);
            return instance;
        }

        public void Inject(object target)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                foreach (PropertyInfo p in t.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    Inject inject = p.GetCustomAttribute<Inject>();
                    if (inject == null || p.GetValue(target) != null) continue;
                    p.SetValue(target, GetInstance(p.PropertyType, inject.name));
                }
            }
        }
    }
}
