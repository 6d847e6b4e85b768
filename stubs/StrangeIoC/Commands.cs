// Stand-in for the StrangeIoC framework: commands and the command binder (strange.extensions.command),
// which runs the commands bound to an event key when it is dispatched.
using System;
using System.Collections.Generic;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.injector.api;
using strange.framework.api;
using strange.framework.impl;

namespace strange.extensions.command.api
{
    public interface ICommand
    {
        void Execute();
        /// <summary>Keeps the command alive after Execute returns, until Release.</summary>
        void Retain();
        void Release();
        bool retain { get; }
    }

    public interface ICommandBinding : IBinding
    {
        new ICommandBinding To<T>();
        new ICommandBinding To(object o);
        new ICommandBinding ToName(object o);
        /// <summary>Removes the binding when it first runs.</summary>
        ICommandBinding Once();
        bool isOneOff { get; }
    }

    public interface ICommandBinder : IBinder
    {
        new ICommandBinding Bind<T>();
        new ICommandBinding Bind(object key);
        new ICommandBinding GetBinding<T>();
        new ICommandBinding GetBinding(object key);
        /// <summary>Runs the commands bound to key, each given data.</summary>
        void ReactTo(object key, object data);
        void ReleaseCommand(ICommand command);
    }
}

namespace strange.extensions.command.impl
{
    public class CommandException : Exception
    {
        public CommandException(string message) : base(message)
        {
        }
    }

    public class Command : ICommand
    {
        public ICommandBinder commandBinder { get; set; }

        public IInjectionBinder injectionBinder { get; set; }

        public bool retain { get; private set; }

        public virtual void Execute()
        {
            throw new CommandException(GetType().Name + " must override Execute.");
        }

        public virtual void Retain()
        {
            retain = true;
        }

        public virtual void Release()
        {
            retain = false;
            if (commandBinder != null)
            {
                commandBinder.ReleaseCommand(this);
            }
        }
    }

    /// <summary>A command run by an event: evt is that event, dispatcher the context's dispatcher.</summary>
    public class EventCommand : Command
    {
        [Inject(ContextKeys.CONTEXT_DISPATCHER)]
        public IEventDispatcher dispatcher { get; set; }

        public IEvent evt { get; set; }
    }

    public class CommandBinding : Binding, ICommandBinding
    {
        public CommandBinding(object key) : base(key)
        {
        }

        public bool isOneOff { get; private set; }

        public override ICommandBinding To<T>()
        {
            return To(typeof(T));
        }

        public override ICommandBinding To(object o)
        {
            base.To(o);
            return this;
        }

        public override ICommandBinding ToName(object o)
        {
            base.ToName(o);
            return this;
        }

        public ICommandBinding Once()
        {
            isOneOff = true;
            return this;
        }
    }

    /// <summary>Makes, injects and executes the commands of a binding in order. A retained command
    /// is kept until Release.</summary>
    public class CommandBinder : Binder, ICommandBinder
    {
        private readonly HashSet<ICommand> retained = new HashSet<ICommand>();

        public IInjectionBinder injectionBinder { get; set; }

        protected override IBinding CreateBinding(object key)
        {
            return new CommandBinding(key);
        }

        public override ICommandBinding Bind<T>()
        {
            return Bind(typeof(T));
        }

        public override ICommandBinding Bind(object key)
        {
            return (ICommandBinding)base.Bind(key);
        }

        public override ICommandBinding GetBinding<T>()
        {
            return GetBinding(typeof(T));
        }

        public override ICommandBinding GetBinding(object key)
        {
            return (ICommandBinding)base.GetBinding(key, null);
        }

        public virtual void ReactTo(object key, object data)
        {
            CommandBinding binding = (CommandBinding)GetBinding(key);
            if (binding == null)
            {
                return;
            }
            if (binding.isOneOff)
            {
                Unbind(binding);
            }
            foreach (object type in new List<object>(binding.values))
            {
                Command command = CreateCommand((Type)type, data);
                command.Execute();
                if (command.retain)
                {
                    retained.Add(command);
                }
            }
        }

        public virtual void ReleaseCommand(ICommand command)
        {
            retained.Remove(command);
        }

        protected virtual Command CreateCommand(Type type, object data)
        {
            // The command is made by plain reflection, which needs a public parameterless
            // constructor, and the dispatched data reaches only an EventCommand's evt. In
            // StrangeIoC the injection binder builds the command and binds the data, so any
            // command can have the data injected.
            Command command = (Command)Activator.CreateInstance(type);
            command.commandBinder = this;
            command.injectionBinder = injectionBinder;
            EventCommand eventCommand = command as EventCommand;
            if (eventCommand != null)
            {
                eventCommand.evt = data as IEvent;
            }
            // With no injection binder set, the command runs with its injected properties, such as
            // dispatcher, left null. StrangeIoC's command binder always builds commands through
            // its injection binder.
            if (injectionBinder != null)
            {
                injectionBinder.Inject(command);
            }
            return command;
        }
    }

    /// <summary>The command binder of a context: triggered by the context dispatcher.</summary>
    public class EventCommandBinder : CommandBinder, ITriggerable
    {
        public bool Trigger<T>(object data)
        {
            return Trigger(typeof(T), data);
        }

        public bool Trigger(object key, object data)
        {
            if (GetBinding(key) == null)
            {
                return false;
            }
            ReactTo(key, data);
            return true;
        }
    }
}
