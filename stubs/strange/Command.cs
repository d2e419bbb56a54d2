// Stand-in for StrangeIoC's command binder: an event bound to EventCommand classes, a new command
// each time with evt and dispatcher set and the rest injected, Once to run a binding one time.
using System;
using System.Collections.Generic;
using strange.extensions.dispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.injector.api;

namespace strange.extensions.command.api
{
    public interface ICommandBinding
    {
        ICommandBinding To<T>();
        ICommandBinding Once();
    }

    public interface ICommandBinder
    {
        ICommandBinding Bind(object trigger);
    }
}

namespace strange.extensions.command.impl
{
    using strange.extensions.command.api;

    public abstract class Command
    {
        public abstract void Execute();
    }

    public abstract class EventCommand : Command
    {
        public IEventDispatcher dispatcher { get; set; }
        public IEvent evt { get; set; }
    }

    public class CommandBinding : ICommandBinding
    {
        public readonly List<Type> commands = new List<Type>();
        public bool isOnce;

        public ICommandBinding To<T>()
        {
            commands.Add(typeof(T));
            return this;
        }

        public ICommandBinding Once()
        {
            isOnce = true;
            return this;
        }
    }

    public class CommandBinder : ICommandBinder, ITriggerable
    {
        private readonly Dictionary<object, CommandBinding> bindings = new Dictionary<object, CommandBinding>();
        private readonly IInjectionBinder injectionBinder;
        private readonly IEventDispatcher dispatcher;

        public CommandBinder(IInjectionBinder injectionBinder, IEventDispatcher dispatcher)
        {
            this.injectionBinder = injectionBinder;
            this.dispatcher = dispatcher;
        }

        public ICommandBinding Bind(object trigger)
        {
            CommandBinding binding;
            if (!bindings.TryGetValue(trigger, out binding))
            {
                binding = new CommandBinding();
                bindings[trigger] = binding;
            }
            return binding;
        }

        public bool Trigger<T>(object data)
        {
            return Trigger(typeof(T), data);
        }

        public bool Trigger(object key, object data)
        {
            CommandBinding binding;
            if (!bindings.TryGetValue(key, out binding)) return false;
            if (binding.isOnce) bindings.Remove(key);
            foreach (Type type in binding.commands)
            {
                EventCommand command = (EventCommand)Activator.CreateInstance(type);
                command.evt = (IEvent)data;
                command.dispatcher = dispatcher;
                injectionBinder.Inject(command);
                command.Execute();
            }
            return true;
        }
    }
}
