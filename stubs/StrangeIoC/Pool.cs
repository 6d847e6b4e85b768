// Stand-in for the StrangeIoC framework: the object pool (strange.extensions.pool.impl) named by
// IPooledCommandBinder; it hands out kept instances first and makes new ones when empty.
using System;
using System.Collections.Generic;

namespace strange.extensions.pool.impl
{
    public class Pool<T>
    {
        private readonly Stack<T> available = new Stack<T>();

        /// <summary>Number of instances waiting in the pool.</summary>
        public int Available
        {
            get { return available.Count; }
        }

        public T GetInstance()
        {
            return available.Count > 0 ? available.Pop() : Activator.CreateInstance<T>();
        }

        public void ReturnInstance(T value)
        {
            available.Push(value);
        }
    }
}
