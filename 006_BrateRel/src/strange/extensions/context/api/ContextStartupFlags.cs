using System;
namespace strange.extensions.context.api
{
	/// A set of mutually exclusive flags
	/// Specify the startup behavior of a launched many-context system.
	/// Depricated
	[Flags]
	public enum ContextStartupFlags
	{
		/// Forces an immediate launch when a context is loaded.
		AUTOMATIC 			= 0, 
		/// Allows to perform custom bindings after a context is loaded but before it's launched.
		MANUAL_MAPPING 		= 1, // ..but not ViewContainer instantiation
		/// Launches context, but delays the firing of the ContextEvent.START event until the user elects to launch startup. Useful for slower load or otherwise busy startups, or to time the start moment after binding AbstractContextView	
		MANUAL_LAUNCH 		= 2, // ..but requires manual firing of CONTEXT_START somewhere
	}
}
