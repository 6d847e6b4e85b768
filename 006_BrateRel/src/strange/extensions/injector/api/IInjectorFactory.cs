namespace strange.extensions.injector.api
{
	/// <summary>
	/// The args array carries constructor arguments; the one-argument overload supplies none.
	/// </summary>
	public interface IInjectorFactory
	{
		/// Get an object in response to a binding and any arguments supplied by a constructor
		/// Optionally prevent caching on a case-by-case basis
		object Get(IInjectionBinding binding);

		/// Get an object in response to a binding and any arguments supplied by a constructor,
		/// Optionally prevent caching on a case-by-case basis
		object Get(IInjectionBinding binding, object[] args);
	}
}
