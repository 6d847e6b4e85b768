// Stand-in for the StrangeIoC framework: the binder core (strange.framework.api/impl) that every
// extension builds on, plus the global [Inject] and [PostConstruct] attributes.
using System;
using System.Collections.Generic;
using strange.framework.api;

/// <summary>Marks a property or field to be filled by the injection binder; the optional name
/// selects a named binding (an enum value, a string or any other object).</summary>
[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
public class Inject : Attribute
{
    public Inject()
    {
    }

    public Inject(object n)
    {
        name = n;
    }

    public object name { get; set; }
}

/// <summary>Marks a method the injection binder calls once all [Inject] members are set.</summary>
[AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
public class PostConstruct : Attribute
{
}

namespace strange.framework.api
{
    /// <summary>A key, an optional name and one or more values.</summary>
    public interface IBinding
    {
        object key { get; }
        object name { get; }
        /// <summary>The single value, an object[] when there are several, null when none.</summary>
        object value { get; }
        IBinding To<T>();
        IBinding To(object o);
        IBinding ToName(object o);
    }

    public interface IBinder
    {
        IBinding Bind<T>();
        IBinding Bind(object key);
        IBinding GetBinding<T>();
        IBinding GetBinding(object key);
        IBinding GetBinding(object key, object name);
        void Unbind<T>();
        /// <summary>Removes the binding of T with that name; a binding given as the name is removed
        /// itself, and null removes the unnamed binding.</summary>
        void Unbind<T>(object name);
        void Unbind(object key);
        void Unbind(object key, object name);
        void Unbind(IBinding binding);
    }

    public interface IInstanceProvider
    {
        T GetInstance<T>();
    }
}

namespace strange.framework.impl
{
    public class Binding : IBinding
    {
        protected readonly List<object> valueList = new List<object>();

        public Binding(object key)
        {
            this.key = key;
        }

        public object key { get; private set; }

        public object name { get; protected set; }

        public object value
        {
            get
            {
                if (valueList.Count == 0)
                {
                    return null;
                }
                return valueList.Count == 1 ? valueList[0] : valueList.ToArray();
            }
        }

        /// <summary>All values in the order they were added.</summary>
        public IList<object> values
        {
            get { return valueList.AsReadOnly(); }
        }

        public virtual IBinding To<T>()
        {
            return To(typeof(T));
        }

        public virtual IBinding To(object o)
        {
            valueList.Add(o);
            return this;
        }

        public virtual IBinding ToName(object o)
        {
            name = o;
            return this;
        }
    }

    /// <summary>Keeps bindings in the order they were made; a lookup finds the newest binding with
    /// the same key and name, and Unbind removes every such binding.</summary>
    public class Binder : IBinder
    {
        protected readonly List<IBinding> bindings = new List<IBinding>();

        public virtual IBinding Bind<T>()
        {
            return Bind(typeof(T));
        }

        public virtual IBinding Bind(object key)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }
            IBinding binding = CreateBinding(key);
            bindings.Add(binding);
            return binding;
        }

        protected virtual IBinding CreateBinding(object key)
        {
            return new Binding(key);
        }

        public virtual IBinding GetBinding<T>()
        {
            return GetBinding(typeof(T), null);
        }

        public virtual IBinding GetBinding(object key)
        {
            return GetBinding(key, null);
        }

        public virtual IBinding GetBinding(object key, object name)
        {
            for (int i = bindings.Count - 1; i >= 0; i--)
            {
                if (Equals(bindings[i].key, key) && Equals(bindings[i].name, name))
                {
                    return bindings[i];
                }
            }
            return null;
        }

        public virtual void Unbind<T>()
        {
            Unbind(typeof(T), null);
        }

        public virtual void Unbind<T>(object name)
        {
            IBinding binding = name as IBinding;
            if (binding != null)
            {
                Unbind(binding);
            }
            else
            {
                Unbind(typeof(T), name);
            }
        }

        public virtual void Unbind(object key)
        {
            Unbind(key, null);
        }

        public virtual void Unbind(object key, object name)
        {
            bindings.RemoveAll(b => Equals(b.key, key) && Equals(b.name, name));
        }

        public virtual void Unbind(IBinding binding)
        {
            if (binding != null)
            {
                bindings.Remove(binding);
            }
        }
    }
}
