/*
 * Scene object that owns the result context: Awake builds the context and registers it as this
 * view's context. OnDestroy strips its bindings and asks AssetBundleManager to unload unused
 * assets before the base teardown.
 */
using strange.extensions.command.api;




using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.context.impl;

namespace BrateRel.vt.root
{
    public class ResultRoot  : ContextView
    {
        ResultContext ResultContext;
        public ResultRoot()
        {            
        }

        void Awake()
        {            
            context = ResultContext = new ResultContext(this);
        }
        protected override void OnDestroy()
        {
            if (ResultContext != null)
            {
                ResultContext.unbind();
                AssetBundleManager.SetUnloadUnusedAssets();
                
            }
            base.OnDestroy();
        }
    }
    
    
}
