using strange.extensions.dispatcher.api;
using strange.extensions.injector.api;

namespace strange.extensions.injector.api
{
	/// <summary>
	/// Both an IInjectionBinder and an IInstanceProvider, so one object binds and also supplies
	/// instances.
	/// </summary>
	public interface ICrossContextInjectionBinder : IInjectionBinder, strange.framework.api.IInstanceProvider
	{
		/// CrossContextBinder
		/// The cross-context binder exists in each contexxt and shares bindings between them
		IInjectionBinder CrossContextBinder { get; set;}
	}
}
