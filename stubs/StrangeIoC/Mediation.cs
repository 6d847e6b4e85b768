// Stand-in for the StrangeIoC framework: views and mediators (strange.extensions.mediation). A view
// finds its ContextView up the hierarchy when it wakes; the context's mediation binder then injects
// the view and adds, injects and registers its mediators on the view's GameObject.
using System;
using System.Collections.Generic;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.extensions.mediation.api;
using strange.framework.api;
using strange.framework.impl;
using UnityEngine;

namespace strange.extensions.mediation.impl
{
    public class MediationException : Exception
    {
        public MediationException(string message) : base(message)
        {
        }
    }

    public class View : MonoBehaviour, IView
    {
        private bool requires = true;

        public bool requiresContext
        {
            get { return requires; }
            set { requires = value; }
        }

        public bool registeredWithContext { get; set; }

        public virtual bool autoRegisterWithContext
        {
            get { return true; }
        }

        /// <summary>The context this view registered with, told when the view is destroyed.</summary>
        internal IContext registeredContext;

        protected virtual void Awake()
        {
            if (autoRegisterWithContext && !registeredWithContext)
            {
                BubbleToContext(false);
            }
        }

        protected virtual void Start()
        {
            if (autoRegisterWithContext && !registeredWithContext)
            {
                BubbleToContext(true);
            }
        }

        protected virtual void OnDestroy()
        {
            if (registeredContext != null)
            {
                IContext context = registeredContext;
                registeredContext = null;
                context.RemoveView(this);
                return;
            }
            ContextView contextView = FindContextView(transform);
            if (contextView != null)
            {
                contextView.pendingViews.Remove(this);
            }
        }

        /// <summary>Registers with the nearest ContextView's context, or waits in its pending list
        /// until that context starts. With no ContextView above, the last try (Start) falls back to
        /// the first context.</summary>
        private void BubbleToContext(bool finalTry)
        {
            ContextView contextView = FindContextView(transform);
            if (contextView != null)
            {
                if (contextView.context != null)
                {
                    contextView.context.AddView(this);
                }
                else if (!contextView.pendingViews.Contains(this))
                {
                    contextView.pendingViews.Add(this);
                }
                return;
            }
            if (!finalTry)
            {
                return;
            }
            if (Context.firstContext != null)
            {
                Context.firstContext.AddView(this);
            }
            else if (requiresContext)
            {
                throw new MediationException(GetType().Name + " on " + name + " found no context.");
            }
        }

        /// <summary>GetComponents, not GetComponent: the Unity stand-in adds a missing component to
        /// its blank placeholder objects when asked by GetComponent.</summary>
        internal static ContextView FindContextView(Transform t)
        {
            for (; t != null; t = t.parent)
            {
                ContextView[] found = t.GetComponents<ContextView>();
                if (found.Length > 0)
                {
                    return found[0];
                }
            }
            return null;
        }
    }

    /// <summary>A view with its own local dispatcher.</summary>
    public class EventView : View
    {
        [Inject]
        public IEventDispatcher dispatcher { get; set; }
    }

    public class Mediator : MonoBehaviour, IMediator
    {
        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }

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

    /// <summary>A mediator that talks to the rest of the context through its dispatcher.</summary>
    public class EventMediator : Mediator
    {
        [Inject(ContextKeys.CONTEXT_DISPATCHER)]
        public IEventDispatcher dispatcher { get; set; }
    }

    public class MediationBinding : Binding, IMediationBinding
    {
        public MediationBinding(object key) : base(key)
        {
        }

        public IMediationBinding ToMediator<T>()
        {
            To(typeof(T));
            return this;
        }
    }

    public class MediationBinder : Binder, IMediationBinder
    {
        private readonly Dictionary<IView, List<IMediator>> mediators = new Dictionary<IView, List<IMediator>>();

        public IInjectionBinder injectionBinder { get; set; }

        protected override IBinding CreateBinding(object key)
        {
            return new MediationBinding(key);
        }

        public IMediationBinding BindView<T>() where T : MonoBehaviour
        {
            return (IMediationBinding)Bind<T>();
        }

        public void Trigger(MediationEvent evt, IView view)
        {
            if (evt == MediationEvent.AWAKE)
            {
                Map(view);
            }
            else if (evt == MediationEvent.DESTROYED)
            {
                Unmap(view);
            }
        }

        private void Map(IView view)
        {
            injectionBinder.Inject(view);
            MediationBinding binding = (MediationBinding)GetBinding(view.GetType());
            if (binding == null)
            {
                return;
            }
            GameObject gameObject = ((MonoBehaviour)view).gameObject;
            List<IMediator> list = new List<IMediator>();
            mediators[view] = list;
            foreach (object value in binding.values)
            {
                // A new mediator component is added even when one of that type is already on the
                // game object, whereas StrangeIoC adds a mediator only when the object has none of
                // that type.
                IMediator mediator = (IMediator)gameObject.AddComponent((Type)value);
                IInjectionBinding viewBinding = ((InjectionBinder)injectionBinder).BindPrepared(view.GetType(), view, null);
                try
                {
                    injectionBinder.Inject(mediator);
                }
                finally
                {
                    injectionBinder.Unbind(viewBinding);
                }
                list.Add(mediator);
                mediator.PreRegister();
                mediator.OnRegister();
            }
        }

        private void Unmap(IView view)
        {
            List<IMediator> list;
            if (!mediators.TryGetValue(view, out list))
            {
                return;
            }
            mediators.Remove(view);
            // Unmap only calls OnRemove on each mediator and leaves its component on the game
            // object, whereas StrangeIoC also destroys each mediator component when its view is
            // removed.
            foreach (IMediator mediator in list)
            {
                mediator.OnRemove();
            }
        }
    }
}
