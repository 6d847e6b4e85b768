// Stand-in for the StrangeIoC framework: the object pool type (strange.extensions.pool.impl) that
// IPooledCommandBinder names; nothing in the build pools, so it holds nothing.
namespace strange.extensions.pool.impl
{
    public class Pool<T>
    {
    }
}
