/*
 * Connects the scrolling background view to game events. On register it prepares the view before
 * it starts listening. While the view is running, each play or game-over update is passed on to
 * the view's movement step. A BackGroundModel from the sprite event is handed to the view.
 */
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;


namespace BrateRel.vt.root
{
	public class BackGroundMediator : EventMediator
	{
		[Inject]
		public BackGroundView view{ get; set; }
		public BackGroundMediator()
		{
		}
		public override void OnRegister()
		{
			view.init();
			UpdateListeners(true);
		}
		public override void OnRemove()
		{
			UpdateListeners(false);
			view.unInit();
		}
		
		private void UpdateListeners(bool value)
		{
			dispatcher.UpdateListener(value, GameEvent.GAME_PLAY_UPDATE, OnGameUpdate);
			// Game-over updates use the same handler, so the background keeps scrolling after play
			// ends.
			dispatcher.UpdateListener(value, GameEvent.GAME_PLAY_OVER_UPDATE, OnGameUpdate);
			if(value){
				dispatcher.AddListener ("Background_InitSprite", OnInitBackground);
				
			}else{
				dispatcher.RemoveListener ("Background_InitSprite", OnInitBackground);
			}
		}

		private void OnInitBackground (IEvent evt)
		{
			// Event data must be a BackGroundModel; any other type throws on this cast.
			BackGroundModel backGround = (BackGroundModel)evt.data;

			view.InitBackgroundSprite(backGround);
		}


		private void OnGameUpdate()
		{
			if(view.isRunStart)
			{
				view.OnMoveUpdate();	
			}
		}
	}
}
