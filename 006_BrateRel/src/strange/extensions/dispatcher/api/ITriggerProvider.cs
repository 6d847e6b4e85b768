namespace strange.extensions.dispatcher.api
{
	/// This basic interface defines how a trigger may be both added and removed
	/// as a target.
	public interface ITriggerProvider
	{

		/// Add a Triggerable object as a target for any trigger hits.
		/// For instance, CommandBinder uses this to enable bindings to find
		/// this binder instance.
		void AddTriggerable(ITriggerable target);

		/// Remove a Triggerable object as a target for any trigger hits.
		void RemoveTriggerable(ITriggerable target);

		/// Identifies the number of Triggers
		int Triggerables {get;}
	}
}
