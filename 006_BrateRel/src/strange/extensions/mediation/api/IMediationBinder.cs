/*
 * Binds MonoBehaviour view types and passes MediationEvents for a view to the binder.
 */
using strange.framework.api;
using UnityEngine;

namespace strange.extensions.mediation.api
{
	public interface IMediationBinder : IBinder
	{
		void Trigger(MediationEvent evt, IView view);

		IMediationBinding BindView<T>() where T : MonoBehaviour;
	}
}
