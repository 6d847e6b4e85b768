// Stand-in for the StrangeIoC framework: the injection binder (strange.extensions.injector), which
// builds and fills objects from bindings of a type (and optional name) to a type, a singleton or a value.
using System;
using System.Collections.Generic;
using System.Reflection;
using strange.extensions.injector.api;
using strange.framework.api;
using strange.framework.impl;

namespace strange.extensions.injector.api
{
    public interface IInjectionBinding : IBinding
    {
        InjectionBindingType type { get; }
        bool isCrossContext { get; }
        new IInjectionBinding To<T>();
        new IInjectionBinding To(object o);
        new IInjectionBinding ToName(object o);
        IInjectionBinding ToSingleton();
        IInjectionBinding ToValue(object o);
        /// <summary>Makes the binding visible to the injection binders of every context.</summary>
        IInjectionBinding CrossContext();
    }

    public interface IInjectionBinder : IBinder, IInstanceProvider
    {
        new IInjectionBinding Bind<T>();
        new IInjectionBinding Bind(object key);
        new IInjectionBinding GetBinding<T>();
        new IInjectionBinding GetBinding(object key);
        new IInjectionBinding GetBinding(object key, object name);
        object GetInstance(Type key, object name);
        /// <summary>Fills the [Inject] members of target, then calls its [PostConstruct] methods.</summary>
        object Inject(object target);
    }
}

namespace strange.extensions.injector.impl
{
    public class InjectionException : Exception
    {
        public InjectionException(string message) : base(message)
        {
        }
    }

    public class InjectionBinding : Binding, IInjectionBinding
    {
        private readonly InjectionBinder owner;

        public InjectionBinding(object key, InjectionBinder owner) : base(key)
        {
            this.owner = owner;
        }

        public InjectionBindingType type { get; private set; }

        public InjectionBindingScope bindingScope { get; private set; }

        public bool isCrossContext
        {
            get { return bindingScope == InjectionBindingScope.CROSS_CONTEXT; }
        }

        /// <summary>The singleton once made.</summary>
        internal object instance;

        /// <summary>True once the singleton or value has had its members injected.</summary>
        internal bool injected;

        public override IInjectionBinding To<T>()
        {
            return To(typeof(T));
        }

        public override IInjectionBinding To(object o)
        {
            valueList.Clear();
            valueList.Add(o);
            instance = null;
            injected = false;
            if (type == InjectionBindingType.VALUE)
            {
                type = InjectionBindingType.DEFAULT;
            }
            return this;
        }

        public override IInjectionBinding ToName(object o)
        {
            base.ToName(o);
            return this;
        }

        public IInjectionBinding ToSingleton()
        {
            type = InjectionBindingType.SINGLETON;
            return this;
        }

        public IInjectionBinding ToValue(object o)
        {
            To(o);
            type = InjectionBindingType.VALUE;
            return this;
        }

        public IInjectionBinding CrossContext()
        {
            bindingScope = InjectionBindingScope.CROSS_CONTEXT;
            owner.OnCrossContext(this);
            return this;
        }
    }

    /// <summary>Makes the object a binding stands for: its value, its singleton or a new instance.</summary>
    public class InjectorFactory : IInjectorFactory
    {
        public object Get(IInjectionBinding binding)
        {
            return Get(binding, null);
        }

        public object Get(IInjectionBinding binding, object[] args)
        {
            if (binding.type == InjectionBindingType.VALUE)
            {
                return binding.value;
            }
            InjectionBinding b = (InjectionBinding)binding;
            if (binding.type == InjectionBindingType.SINGLETON)
            {
                if (b.instance == null)
                {
                    b.instance = Create(binding, args);
                }
                return b.instance;
            }
            return Create(binding, args);
        }

        private static object Create(IInjectionBinding binding, object[] args)
        {
            object value = binding.value;
            if (value != null && !(value is Type))
            {
                return value;
            }
            Type type = (Type)(value ?? binding.key);
            if (type.IsAbstract)
            {
                throw new InjectionException("Cannot make an instance of " + type + ": bind it To a concrete type.");
            }
            // Only a constructor that matches args is called; with no args, that is the
            // parameterless one. StrangeIoC instead picks a constructor (one marked [Construct],
            // else the one with the fewest parameters) and fills its parameters from bindings.
            return Activator.CreateInstance(type, args);
        }
    }

    public class InjectionBinder : strange.framework.impl.Binder, IInjectionBinder
    {
        private sealed class Point
        {
            public string member;
            public Type type;
            public object name;
            public Action<object, object> set;
        }

        private sealed class Plan
        {
            public readonly List<Point> points = new List<Point>();
            public readonly List<MethodInfo> postConstructs = new List<MethodInfo>();
        }

        private static readonly Dictionary<Type, Plan> plans = new Dictionary<Type, Plan>();

        private readonly IInjectorFactory factory = new InjectorFactory();

        protected override IBinding CreateBinding(object key)
        {
            return new InjectionBinding(key, this);
        }

        public override IInjectionBinding Bind<T>()
        {
            return Bind(typeof(T));
        }

        public override IInjectionBinding Bind(object key)
        {
            return (IInjectionBinding)base.Bind(key);
        }

        public override IInjectionBinding GetBinding<T>()
        {
            return GetBinding(typeof(T), null);
        }

        public override IInjectionBinding GetBinding(object key)
        {
            return GetBinding(key, null);
        }

        public override IInjectionBinding GetBinding(object key, object name)
        {
            return (IInjectionBinding)base.GetBinding(key, name);
        }

        public T GetInstance<T>()
        {
            return (T)GetInstance(typeof(T), null);
        }

        public object GetInstance(Type key, object name)
        {
            IInjectionBinding binding = GetBinding(key, name);
            if (binding == null)
            {
                throw new InjectionException("No injection binding for " + Describe(key, name) + ".");
            }
            return Resolve((InjectionBinding)binding);
        }

        public object Inject(object target)
        {
            Plan plan = PlanFor(target.GetType());
            foreach (Point point in plan.points)
            {
                IInjectionBinding binding = GetBinding(point.type, point.name);
                if (binding == null)
                {
                    throw new InjectionException(target.GetType().Name + "." + point.member
                        + ": no injection binding for " + Describe(point.type, point.name) + ".");
                }
                point.set(target, Resolve((InjectionBinding)binding));
            }
            foreach (MethodInfo method in plan.postConstructs)
            {
                method.Invoke(target, null);
            }
            return target;
        }

        /// <summary>Gets the object of a binding; a new object, a new singleton or a value not yet
        /// injected gets its own [Inject] members filled first.</summary>
        internal virtual object Resolve(InjectionBinding binding)
        {
            object o = factory.Get(binding);
            if (!binding.injected && o != null)
            {
                binding.injected = binding.type != InjectionBindingType.DEFAULT;
                Inject(o);
            }
            return o;
        }

        /// <summary>Binds a value that needs no injection of its own (the context's parts).</summary>
        internal IInjectionBinding BindPrepared(Type key, object value, object name)
        {
            IInjectionBinding binding = Bind(key).ToValue(value).ToName(name);
            ((InjectionBinding)binding).injected = true;
            return binding;
        }

        internal virtual void OnCrossContext(InjectionBinding binding)
        {
        }

        internal void Adopt(IBinding binding)
        {
            bindings.Add(binding);
        }

        internal bool Holds(IBinding binding)
        {
            return bindings.Contains(binding);
        }

        private static string Describe(Type type, object name)
        {
            return name == null ? type.FullName : type.FullName + " named " + name;
        }

        private static Plan PlanFor(Type type)
        {
            Plan plan;
            lock (plans)
            {
                if (plans.TryGetValue(type, out plan))
                {
                    return plan;
                }
            }
            plan = new Plan();
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (PropertyInfo p in t.GetProperties(flags))
                {
                    Inject attr = p.GetCustomAttribute<Inject>();
                    if (attr != null)
                    {
                        PropertyInfo prop = p;
                        plan.points.Add(new Point { member = p.Name, type = p.PropertyType, name = attr.name, set = (o, v) => prop.SetValue(o, v) });
                    }
                }
                foreach (FieldInfo f in t.GetFields(flags))
                {
                    Inject attr = f.GetCustomAttribute<Inject>();
                    if (attr != null)
                    {
                        FieldInfo field = f;
                        plan.points.Add(new Point { member = f.Name, type = f.FieldType, name = attr.name, set = (o, v) => field.SetValue(o, v) });
                    }
                }
                // Base-class [PostConstruct] methods run before derived ones.
                plan.postConstructs.InsertRange(0, Array.FindAll(t.GetMethods(flags), m => m.GetCustomAttribute<PostConstruct>() != null));
            }
            lock (plans)
            {
                plans[type] = plan;
            }
            return plan;
        }
    }

    /// <summary>The injection binder of one context: a lookup that finds nothing here falls back to
    /// the cross-context bindings of the shared binder (the first context's), which also makes
    /// and injects their objects.</summary>
    public class CrossContextInjectionBinder : InjectionBinder, ICrossContextInjectionBinder
    {
        public IInjectionBinder CrossContextBinder { get; set; }

        private InjectionBinder Shared
        {
            get { return CrossContextBinder == this ? null : CrossContextBinder as InjectionBinder; }
        }

        public override IInjectionBinding GetBinding(object key, object name)
        {
            IInjectionBinding binding = base.GetBinding(key, name);
            if (binding == null && Shared != null)
            {
                binding = Shared.GetBinding(key, name);
                if (binding != null && !binding.isCrossContext)
                {
                    binding = null;
                }
            }
            return binding;
        }

        internal override object Resolve(InjectionBinding binding)
        {
            if (Shared != null && !Holds(binding))
            {
                return Shared.Resolve(binding);
            }
            return base.Resolve(binding);
        }

        internal override void OnCrossContext(InjectionBinding binding)
        {
            if (Shared != null && Holds(binding))
            {
                bindings.Remove(binding);
                Shared.Adopt(binding);
            }
        }
    }
}
