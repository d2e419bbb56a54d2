// Stand-in for StrangeIoC's context: MVCSContext makes the injection, command and mediation
// binders and the context's event dispatcher, calls mapBindings, then sends ContextEvent.START.
// The first context takes the views that sit under no ContextView; when its ContextView is
// destroyed, the next context made takes its place.
using UnityEngine;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.impl;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;

namespace strange.extensions.context.api
{
    public interface IContext
    {
        void AddView(object view);
        void RemoveView(object view);
        void OnRemove();
    }
}

namespace strange.extensions.context.impl
{
    public class Context
    {
        public static IContext firstContext;
    }

    public class ContextView : MonoBehaviour, IContextView
    {
        public IContext context { get; set; }
        public bool registeredWithContext { get; set; }

        protected virtual void OnDestroy()
        {
            if (context != null) context.OnRemove();
        }
    }

    public class MVCSContext : Context, IContext
    {
        public IInjectionBinder injectionBinder { get; private set; }
        public ICommandBinder commandBinder { get; private set; }
        public IMediationBinder mediationBinder { get; private set; }
        public IEventDispatcher dispatcher { get; private set; }
        public GameObject contextView { get; private set; }

        public MVCSContext(MonoBehaviour view)
        {
            contextView = view.gameObject;
            if (view is IContextView iContextView) iContextView.context = this;
            if (firstContext == null) firstContext = this;
            injectionBinder = new InjectionBinder();
            EventDispatcher eventDispatcher = new EventDispatcher();
            dispatcher = eventDispatcher;
            CommandBinder commands = new CommandBinder(injectionBinder, dispatcher);
            eventDispatcher.AddTriggerable(commands);
            commandBinder = commands;
            mediationBinder = new MediationBinder(injectionBinder);
            // Only the dispatcher and the context view are bound here. StrangeIoC's MVCSContext
            // also binds its own binders, so they can be injected.
            injectionBinder.Bind<IEventDispatcher>().ToValue(dispatcher).ToName(ContextKeys.CONTEXT_DISPATCHER);
            injectionBinder.Bind<GameObject>().ToValue(contextView).ToName(ContextKeys.CONTEXT_VIEW);
            mapBindings();
            dispatcher.Dispatch(ContextEvent.START);
        }

        protected virtual void mapBindings()
        {
        }

        public void AddView(object view)
        {
            ((MediationBinder)mediationBinder).AddView((View)view);
        }

        public void RemoveView(object view)
        {
            ((MediationBinder)mediationBinder).RemoveView((View)view);
        }

        public void OnRemove()
        {
            if (firstContext == this) firstContext = null;
        }
    }
}
