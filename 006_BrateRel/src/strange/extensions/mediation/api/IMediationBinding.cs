using strange.framework.api;

namespace strange.extensions.mediation.api
{
	/// Interface for the magic that is the Mediator.
	public interface IMediationBinding : IBinding
	{
		/// <summary>
		/// Returns a binding, so calls can chain straight after BindView&lt;T&gt;().
		/// </summary>
		IMediationBinding ToMediator<T>();
	}
}
