/*
 * Defines the gacha event names and the command that opens the gacha screen. GachaEvent's
 * constants are string keys passed to dispatchers, such as GachaInit, which GachaMediator listens
 * for. GachaStartCommand hides the home objects, the garage canvas and the garage UI camera. It
 * then dispatches GachaInit with the cached GachaModel so the mediator can fill the view.
 */
using UnityEngine;

using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.context.api;
using strange.extensions.context.impl;

namespace BrateRel.vt.root
{
	public class GachaEvent
	{
		public GachaEvent ()
		{
		}

		/// <summary>
		/// Its event data must be a GachaModel, because GachaMediator.OnGachaInit casts it to that
		/// type.
		/// </summary>
		public const string GachaInit = "GachaInit";
		public const string LoadHomeGacha = "LoadHomeGacha";
		
		public const string Normal_Init = "Normal_Init";
		public const string Normal_Close = "Normal_Close";
		public const string Normal_Active = "Normal_Active";
		public const string Normal_SendParamsToPremium = "Normal_SendParamsToPremium";
	    
		public const string Premium_Init = "Premium_Init";
	    public const string Premium_Active = "Premium_Active";
	    public const string Premium_Close = "Premium_Close";

		public const string TimeLimited_Active = "TimeLimited_Active";
		public const string TimeLimited_Close = "TimeLimited_Close";
	    
	   
		public const string CanvasActiveControll="CanvasActiveControll";
		public const string Gacha_RestartInitData="Gacha_RestartInitData";



		public const string Normal_CanNotTap = "Normal_CanNotTap";
		public const string Premium_CanNotTap = "Premium_CanNotTap";
		public const string TimeLimited_CanNotTap="TimeLimited_CanNotTap";


		public const string OnceGachaPopUp_Active = "OnceGachaPopUp_Active";
		public const string GachaPopUp_Close = "GachaPopUp_Close";
		public const string ContinuityGachaPopUp_Active = "ContinuityGachaPopUp_Active";
		public const string BuyOnceGachaClose = "BuyOnceGachaClose";
		public const string OnceGachaResultPopUp_Active = "OnceGachaResultPopUp_Active";



		public const string BuyContinuityGachaClose = "BuyContinuityGachaClose";
		public const string ContinuityGachaResultPopUp_Active = "ContinuityGachaResultPopUp_Active";

		//Gacha Loading
		public const string LoadGacha = "LoadGacha";
		public const string OpenGacha = "OpenGacha";
		public const string NormalGacha = "NormalGacha";
		public const string PremiumGacha = "PremiumGacha";
	}

    public class GachaStartCommand : EventCommand
    {
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView {
			get;
			set;
		}
        /// <summary>
        /// Hiding the home and garage objects comes before the dispatch, so they are already hidden
        /// when the view is populated.
        /// </summary>
        public override void Execute()
        {
            Retain();
            HomeManageSingleton.Instance().setHomeObjectShow(false);
            ComponentUtils.SetActiveTransform(RootBaseModel.GarageCanvas, false);
            ComponentUtils.SetActiveTransform(RootBaseModel.GarageUICamera, false);
            // The home model's own instance is sent rather than a copy, so the view reads the same
            // object that GachaModel.Reset clears.
            GachaModel model = HomeManageSingleton.Instance().homeManageModel.gachaModel;
			dispatcher.Dispatch(GachaEvent.GachaInit, model);
			Release ();
        }
    }
}
