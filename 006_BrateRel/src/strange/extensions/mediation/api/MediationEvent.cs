namespace strange.extensions.mediation.api
{
	/// What's happening to the View? AWAKE usually maps to Unity's Awake(). DESTROYED usually maps
	/// to OnDestroy().
	public enum MediationEvent
	{
		/// <summary>
		/// Values are pinned 0 to 3, so reordering members keeps their numbers.
		/// </summary>
		AWAKE = 0,
		DESTROYED = 1,
		ENABLED = 2,
		DISABLED = 3
	}
}
