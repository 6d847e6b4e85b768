/*
 * Runs when the map context starts and passes the current course's four background sprites to
 * listeners. SetBackground reads the course key from PlayManageSingleton and asks
 * RootManageSingleton for one sprite per background key. It stores them in a new BackGroundModel
 * and dispatches that model with Background_InitSprite.
 */
using UnityEngine;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.dispatcher.api;
namespace BrateRel.vt.root
{
	public class BackgroundStartCommand : EventCommand
	{
        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }

        /// <summary>
        /// 実行
        /// </summary>
        public override void Execute ()
        {

            // Retain and Release bracket the work, but SetBackground finishes synchronously, so
            // the command is released before Execute returns.
            Retain();
            SetBackground();
            Release();
        }

        /// <summary>
        /// 背景表示設定
        /// </summary>
        private void SetBackground()
        {
            BackGroundModel backGrounModel = new BackGroundModel();
            string courseId = PlayManageSingleton.Instance ().courseInfo.keyName;
            backGrounModel.courseID = courseId;
            backGrounModel.Background_1 = RootManageSingleton.Instance().getMapBackGroundSprite(courseId, MapConst.BackgroundKeyName_1);
            backGrounModel.Background_2 = RootManageSingleton.Instance().getMapBackGroundSprite(courseId, MapConst.BackgroundKeyName_2);
            backGrounModel.Background_3 = RootManageSingleton.Instance().getMapBackGroundSprite(courseId, MapConst.BackgroundKeyName_3);
            backGrounModel.Background_4 = RootManageSingleton.Instance().getMapBackGroundSprite(courseId, MapConst.BackgroundKeyName_4);
            // Listeners to Background_InitSprite get the filled model as the event payload, with
            // courseID set to the key used for all four lookups.
            dispatcher.Dispatch(MapEvent.Background_InitSprite, backGrounModel);
        }
	}
}
