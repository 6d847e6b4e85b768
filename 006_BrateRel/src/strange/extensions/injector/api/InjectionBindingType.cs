namespace strange.extensions.injector.api
{
	/// <summary>
	/// DEFAULT is 0, so a binding with no type set makes a fresh instance on each request.
	/// </summary>
	public enum InjectionBindingType
	{
		/// Create an new instance in response to each injection request.
		/// This is the default binding.
		DEFAULT,
		/// Create a new instance the first time a particular injection is requested
		/// and use this instance for all subsequent injections.
		SINGLETON,
		/// Inject a provided value.
		VALUE
	}
}
