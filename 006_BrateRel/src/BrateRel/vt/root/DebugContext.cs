/*
 * Strange MVCS context for the debug panel. mapBindings pairs each DebugView with a DebugMediator
 * and then calls ContextBind, and DebugRoot calls ContextUnbind when it is destroyed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace BrateRel.vt.root
{
	public class DebugContext : strange.extensions.context.impl.MVCSContext
	{
		public DebugContext(MonoBehaviour view) : base(view)
		{
		}
		
		public DebugContext(MonoBehaviour view, strange.extensions.context.api.ContextStartupFlags flags) : base(view, flags)
		{
		}

		protected override void mapBindings()
		{
			mediationBinder.Bind<DebugView> ().To<DebugMediator> ();
            
			ContextBind();
		}
        
        public void ContextBind()
        {
        }

		public void ContextUnbind()
		{
		}
    }
}
