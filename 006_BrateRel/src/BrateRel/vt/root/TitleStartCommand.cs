/*
 * On context start, destroys any leftover TutorialContextView object, then dispatches Title_Open.
 * All work is synchronous, so Release runs before Execute returns.
 */
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;

namespace BrateRel.vt.root
{
public class TitleStartCommand : EventCommand
{
    [Inject(ContextKeys.CONTEXT_VIEW)]
    public GameObject contextView { get; set; }

    public override void Execute(){
		Retain ();

		GameObject tutorialContextView = GameObject.Find("TutorialContextView");
		if(tutorialContextView != null)
		{
			UnityEngine.Object.Destroy(tutorialContextView);
		}

        //アプリ起動時にタイトル表示
        dispatcher.Dispatch(TitleEvent.Title_Open);
		
		Release ();
    }

}
}
