/// @ingroup Command

using strange.framework.api;
using strange.extensions.command.impl;
using strange.extensions.pool.impl;


namespace strange.extensions.command.api
{
	/// <summary>
	/// Pools are requested per command type through GetPool&lt;T&gt;, so each command class has its
	/// own pool.
	/// </summary>
	public interface IPooledCommandBinder
	{
		/// If usePooling is true, exposes the Pool for the desired command. 
		/// Useful for injecting into a class to manually retrieve/return Command Instances
		Pool<T> GetPool<T>();

		/// If true, Commands instances will be constructed from a Pool. 
		/// Instances are constructed if the pool is NOT populated.
		/// Instances are retrieved from the Pool.
		bool usePooling { get; set; }
	}
}
