using strange.extensions.mediation.api;

namespace strange.extensions.context.api
{
	/// Identifies views with an attached Context. Mostly used internally.
	public interface IContextView : IView
	{
		/// The Context identified by this ContextView
		IContext context { get; set; }
	}

}
