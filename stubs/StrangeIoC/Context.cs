// Stand-in for the StrangeIoC framework: contexts (strange.extensions.context). The first context
// made is Context.firstContext; later ones join it as children, share its cross-context bindings and
// its crossContextBridge. A context maps its bindings, mediates its views, then dispatches START.
using System;
using System.Collections.Generic;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.dispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.impl;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;
using strange.framework.impl;
using UnityEngine;

namespace strange.extensions.context.api
{
    public interface IContext
    {
        /// <summary>Maps the bindings, mediates the views present and (unless MANUAL_LAUNCH) launches.</summary>
        IContext Start();
        /// <summary>Dispatches ContextEvent.START.</summary>
        void Launch();
        IContext AddContext(IContext context);
        /// <summary>Detaches a child; given the context itself, detaches it from its parent, and the
        /// first context stops being Context.firstContext.</summary>
        IContext RemoveContext(IContext context);
        void AddView(object view);
        void RemoveView(object view);
        /// <summary>Called when the context goes away: it removes itself (RemoveContext(this)).</summary>
        void OnRemove();
    }

    public interface ICrossContextCapable
    {
        ICrossContextInjectionBinder injectionBinder { get; set; }
        /// <summary>Relays every event dispatched on it to all contexts.</summary>
        IEventDispatcher crossContextDispatcher { get; set; }
        void AssignCrossContext(ICrossContextCapable child);
        void RemoveCrossContext(ICrossContextCapable child);
    }
}

namespace strange.extensions.context.impl
{
    public class ContextException : Exception
    {
        public ContextException(string message) : base(message)
        {
        }
    }

    /// <summary>The component whose GameObject roots a context; views below it join that context.</summary>
    public class ContextView : MonoBehaviour, IContextView
    {
        /// <summary>Views that woke before the context was made; registered when it starts.</summary>
        internal readonly List<View> pendingViews = new List<View>();

        public IContext context { get; set; }

        public bool requiresContext { get; set; }

        public bool registeredWithContext { get; set; }

        public bool autoRegisterWithContext
        {
            get { return false; }
        }

        protected virtual void OnDestroy()
        {
            if (context != null)
            {
                context.OnRemove();
            }
        }
    }

    public class Context : IContext
    {
        /// <summary>The first context made (the root); null again once it is removed.</summary>
        public static IContext firstContext;

        protected ContextStartupFlags startupFlags;

        private Context parent;

        public Context(object view, ContextStartupFlags flags)
        {
            if (view == null)
            {
                throw new ContextException("A context needs a context view.");
            }
            contextView = view;
            startupFlags = flags;
            IContextView iContextView = view as IContextView;
            if (iContextView != null)
            {
                iContextView.context = this;
            }
            addCoreComponents();
            if (firstContext == null || ((Context)firstContext).IsGone)
            {
                firstContext = this;
            }
            else
            {
                firstContext.AddContext(this);
            }
            if ((flags & ContextStartupFlags.MANUAL_MAPPING) == 0)
            {
                Start();
            }
        }

        public Context(object view) : this(view, ContextStartupFlags.AUTOMATIC)
        {
        }

        public object contextView { get; set; }

        /// <summary>True once the context view (a Unity object) has been destroyed.</summary>
        internal bool IsGone
        {
            get
            {
                UnityEngine.Object view = contextView as UnityEngine.Object;
                return !ReferenceEquals(view, null) && view == null;
            }
        }

        public virtual IContext Start()
        {
            instantiateCoreComponents();
            mapBindings();
            postBindings();
            if ((startupFlags & ContextStartupFlags.MANUAL_LAUNCH) == 0)
            {
                Launch();
            }
            return this;
        }

        public virtual void Launch()
        {
        }

        /// <summary>Makes the binders and dispatchers (before joining the first context).</summary>
        protected virtual void addCoreComponents()
        {
        }

        /// <summary>Binds the context's own parts (after joining the first context).</summary>
        protected virtual void instantiateCoreComponents()
        {
        }

        protected virtual void mapBindings()
        {
        }

        protected virtual void postBindings()
        {
        }

        public virtual IContext AddContext(IContext context)
        {
            Context child = context as Context;
            if (child != null)
            {
                child.parent = this;
            }
            return this;
        }

        public virtual IContext RemoveContext(IContext context)
        {
            if (context == this)
            {
                if (parent != null)
                {
                    parent.RemoveContext(this);
                }
                else if (firstContext == this)
                {
                    firstContext = null;
                }
                return this;
            }
            Context child = context as Context;
            if (child != null && child.parent == this)
            {
                child.parent = null;
            }
            return this;
        }

        public virtual void AddView(object view)
        {
        }

        public virtual void RemoveView(object view)
        {
        }

        public virtual void OnRemove()
        {
            RemoveContext(this);
        }
    }

    /// <summary>Keys bound here are relayed: dispatched on any member context's dispatcher, they
    /// reach every member context's dispatcher once. A context whose ContextView is destroyed
    /// leaves, even when its view's OnDestroy did not remove it.</summary>
    public class CrossContextBridge : Binder
    {
        internal readonly List<CrossContext> members = new List<CrossContext>();

        internal bool Relays(object key)
        {
            return GetBinding(key) != null;
        }

        internal void Relay(EventDispatcher origin, object key, object data)
        {
            origin.Deliver(new TmEvent(key, origin, data));
            members.RemoveAll(member => member.IsGone);
            foreach (CrossContext member in members.ToArray())
            {
                EventDispatcher target = (EventDispatcher)member.dispatcher;
                if (target != origin && members.Contains(member))
                {
                    target.Deliver(new TmEvent(key, origin, data));
                }
            }
        }
    }

    public class CrossContext : Context, ICrossContextCapable
    {
        public CrossContext(object view, ContextStartupFlags flags) : base(view, flags)
        {
        }

        public CrossContext(object view) : base(view)
        {
        }

        public ICrossContextInjectionBinder injectionBinder { get; set; }

        /// <summary>This context's dispatcher (ContextKeys.CONTEXT_DISPATCHER).</summary>
        public IEventDispatcher dispatcher { get; set; }

        public IEventDispatcher crossContextDispatcher { get; set; }

        public CrossContextBridge crossContextBridge { get; set; }

        protected override void addCoreComponents()
        {
            base.addCoreComponents();
            injectionBinder = new CrossContextInjectionBinder();
            crossContextBridge = new CrossContextBridge();
            EventDispatcher own = new EventDispatcher();
            own.bridge = crossContextBridge;
            dispatcher = own;
            crossContextBridge.members.Add(this);
            EventDispatcher relay = new EventDispatcher();
            relay.bridge = crossContextBridge;
            relay.relayAll = true;
            crossContextDispatcher = relay;
        }

        protected override void instantiateCoreComponents()
        {
            base.instantiateCoreComponents();
            InjectionBinder binder = (InjectionBinder)injectionBinder;
            binder.BindPrepared(typeof(IContext), this, ContextKeys.CONTEXT);
            binder.BindPrepared(typeof(IEventDispatcher), dispatcher, ContextKeys.CONTEXT_DISPATCHER);
            binder.BindPrepared(typeof(IEventDispatcher), crossContextDispatcher, ContextKeys.CROSS_CONTEXT_DISPATCHER);
            // An unnamed IEventDispatcher is a new local dispatcher each time (views, services).
            injectionBinder.Bind<IEventDispatcher>().To<EventDispatcher>();
        }

        public override void Launch()
        {
            dispatcher.Dispatch(ContextEvent.START);
        }

        public override IContext AddContext(IContext context)
        {
            base.AddContext(context);
            ICrossContextCapable child = context as ICrossContextCapable;
            if (child != null)
            {
                AssignCrossContext(child);
            }
            return this;
        }

        public override IContext RemoveContext(IContext context)
        {
            ICrossContextCapable child = context as ICrossContextCapable;
            if (child != null)
            {
                RemoveCrossContext(child);
            }
            return base.RemoveContext(context);
        }

        /// <summary>Gives the child this context's cross-context bindings, bridge and relay.</summary>
        public virtual void AssignCrossContext(ICrossContextCapable child)
        {
            child.injectionBinder.CrossContextBinder = injectionBinder;
            child.crossContextDispatcher = crossContextDispatcher;
            CrossContext cross = child as CrossContext;
            if (cross == null)
            {
                return;
            }
            cross.crossContextBridge.members.Remove(cross);
            cross.crossContextBridge = crossContextBridge;
            ((EventDispatcher)cross.dispatcher).bridge = crossContextBridge;
            crossContextBridge.members.Add(cross);
        }

        /// <summary>The child stops receiving bridged events (what it still dispatches goes out).</summary>
        public virtual void RemoveCrossContext(ICrossContextCapable child)
        {
            CrossContext cross = child as CrossContext;
            if (cross != null)
            {
                crossContextBridge.members.Remove(cross);
            }
        }
    }

    /// <summary>Adds a command binder run by the context dispatcher and a mediation binder.</summary>
    public class MVCSContext : CrossContext
    {
        public MVCSContext(MonoBehaviour view) : base(view)
        {
        }

        public MVCSContext(MonoBehaviour view, ContextStartupFlags flags) : base(view, flags)
        {
        }

        public ICommandBinder commandBinder { get; set; }

        public IMediationBinder mediationBinder { get; set; }

        protected override void addCoreComponents()
        {
            base.addCoreComponents();
            EventCommandBinder commands = new EventCommandBinder();
            commands.injectionBinder = injectionBinder;
            commandBinder = commands;
            ((EventDispatcher)dispatcher).AddTriggerable(commands);
            MediationBinder mediation = new MediationBinder();
            mediation.injectionBinder = injectionBinder;
            mediationBinder = mediation;
        }

        protected override void instantiateCoreComponents()
        {
            base.instantiateCoreComponents();
            GameObject viewObject = ((MonoBehaviour)contextView).gameObject;
            ((InjectionBinder)injectionBinder).BindPrepared(typeof(GameObject), viewObject, ContextKeys.CONTEXT_VIEW);
        }

        /// <summary>Registers the views that waited for this context and the views already under
        /// the context view whose nearest ContextView is this one.</summary>
        protected override void postBindings()
        {
            base.postBindings();
            ContextView view = contextView as ContextView;
            if (view == null)
            {
                return;
            }
            List<View> views = new List<View>(view.pendingViews);
            view.pendingViews.Clear();
            foreach (View found in view.GetComponentsInChildren<View>())
            {
                if (!views.Contains(found) && View.FindContextView(found.transform) == view)
                {
                    views.Add(found);
                }
            }
            foreach (View pending in views)
            {
                AddView(pending);
            }
        }

        public override void AddView(object view)
        {
            IView iView = (IView)view;
            if (iView.registeredWithContext)
            {
                return;
            }
            iView.registeredWithContext = true;
            View asView = view as View;
            if (asView != null)
            {
                asView.registeredContext = this;
            }
            mediationBinder.Trigger(MediationEvent.AWAKE, iView);
        }

        public override void RemoveView(object view)
        {
            mediationBinder.Trigger(MediationEvent.DESTROYED, (IView)view);
        }
    }
}
