// Stand-in for StrangeIoC's views and mediators: a View registers with a context when it wakes
// under a ContextView, else when it starts, with the first context; each mediator bound to its
// type is added to its GameObject, given the view and the context's bindings, then OnRegister;
// OnRemove when the view is destroyed.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.injector.api;

namespace strange.extensions.mediation.api
{
    public interface IView
    {
        bool registeredWithContext { get; set; }
    }

    public interface IMediationBinding
    {
        IMediationBinding To<T>();
    }

    public interface IMediationBinder
    {
        IMediationBinding Bind<T>();
    }
}

namespace strange.extensions.mediation.impl
{
    using strange.extensions.context.impl;
    using strange.extensions.mediation.api;

    public class View : MonoBehaviour, IView
    {
        public bool registeredWithContext { get; set; }

        protected virtual void Awake()
        {
            if (!registeredWithContext) bubbleToContext(true, false);
        }

        protected virtual void Start()
        {
            if (!registeredWithContext) bubbleToContext(true, true);
        }

        protected virtual void OnDestroy()
        {
            if (registeredWithContext) bubbleToContext(false, true);
        }

        /// <summary>
        /// The nearest ContextView above with a context takes the view; on the last try the first
        /// context does.
        /// </summary>
        protected virtual void bubbleToContext(bool toAdd, bool finalTry)
        {
            IContext context = null;
            for (Transform t = transform.parent; t != null && context == null; t = t.parent)
            {
                ContextView contextView = t.gameObject.GetComponent<ContextView>();
                if (contextView != null) context = contextView.context;
            }
            if (context == null && finalTry) context = Context.firstContext;
            if (context == null) return;
            if (toAdd)
            {
                registeredWithContext = true;
                context.AddView(this);
            }
            else
            {
                context.RemoveView(this);
            }
        }
    }

    public class Mediator : MonoBehaviour
    {
        public virtual void PreRegister()
        {
        }

        public virtual void OnRegister()
        {
        }

        public virtual void OnRemove()
        {
        }
    }

    public class EventMediator : Mediator
    {
        [Inject(ContextKeys.CONTEXT_DISPATCHER)]
        public IEventDispatcher dispatcher { get; set; }
    }

    public class MediationBinding : IMediationBinding
    {
        public readonly List<Type> mediators = new List<Type>();

        public IMediationBinding To<T>()
        {
            mediators.Add(typeof(T));
            return this;
        }
    }

    public class MediationBinder : IMediationBinder
    {
        private readonly Dictionary<Type, MediationBinding> bindings = new Dictionary<Type, MediationBinding>();
        private readonly IInjectionBinder injectionBinder;

        public MediationBinder(IInjectionBinder injectionBinder)
        {
            this.injectionBinder = injectionBinder;
        }

        public IMediationBinding Bind<T>()
        {
            MediationBinding binding;
            if (!bindings.TryGetValue(typeof(T), out binding))
            {
                binding = new MediationBinding();
                bindings[typeof(T)] = binding;
            }
            return binding;
        }

        /// <summary>
        /// An [Inject] property whose type the view is (its own type or a base type) gets the
        /// view; the others come from the injection binder.
        /// </summary>
        public void AddView(View view)
        {
            MediationBinding binding;
            if (!bindings.TryGetValue(view.GetType(), out binding)) return;
            foreach (Type type in binding.mediators)
            {
                Mediator mediator = (Mediator)view.gameObject.AddComponent(type);
                for (Type t = type; t != null; t = t.BaseType)
                {
                    foreach (PropertyInfo p in t.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                    {
                        if (p.GetCustomAttribute<Inject>() != null && typeof(View).IsAssignableFrom(p.PropertyType) && p.PropertyType.IsInstanceOfType(view))
                        {
                            p.SetValue(mediator, view);
                        }
                    }
                }
                injectionBinder.Inject(mediator);
                mediator.PreRegister();
                mediator.OnRegister();
            }
        }

        public void RemoveView(View view)
        {
            MediationBinding binding;
            if (!bindings.TryGetValue(view.GetType(), out binding)) return;
            foreach (Type type in binding.mediators)
            {
                Mediator mediator = (Mediator)view.gameObject.GetComponent(type);
                if (mediator != null) mediator.OnRemove();
            }
        }
    }
}
