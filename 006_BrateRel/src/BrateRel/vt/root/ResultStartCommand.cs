/*
 * Runs when the result context starts: has the result service process the shared play result
 * model, switches the music, stops sound effects, plays one of two voices, then dispatches
 * ShowResult with the model.
 */
using strange.extensions.command.api;




using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace BrateRel.vt.root {
	public class ResultStartCommand : EventCommand {

        public ResultStartCommand ()
        {            
        }
        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView {get;set;}
		
        [Inject]
        public IResultService server{ get; set; }

        public override void Execute()
        {
	        Retain();
	        var model = PlayManageSingleton.Instance().PlayManageResult;
            server.playResultCalculation(model);
            
            dispatcher.Dispatch ("PlayBGM", "BGM004");
            dispatcher.Dispatch ("StopSE");

	        // Range with int bounds excludes the upper one, so only 0 or 1 comes back and each
	        // voice has an even chance; the default case never runs.
	        switch(UnityEngine.Random.Range (0, 2)) {
		        case 0:
			        dispatcher.Dispatch ("PlayVoice", "149");
			        break;
		        case 1:
			        dispatcher.Dispatch ("PlayVoice", "151");
			        break;
		        default:
			        break;
	        }

            dispatcher.Dispatch (ResultEvent.ShowResult, model);

	        Release();
        }


    }    
}
