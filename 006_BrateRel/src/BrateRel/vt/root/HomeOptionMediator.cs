/*
 * Connects the option view to the home service and to the context's dispatcher in StrangeIoC's
 * mediator pattern. OnRegister initialises the view and then subscribes handlers to the service's
 * and the view's dispatchers, and OnRemove removes the same pairs before tearing the view down, so
 * each AddListener needs a matching RemoveListener. View clicks for the shop, the tutorial and the
 * Ralbenor link become scene-load events, and sound requests are passed on. Sound toggles flip a
 * 0/1 flag in player prefs and then update the view's button.
 */
using System;  
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;

namespace BrateRel.vt.root
{
	public class HomeOptionMediator : EventMediator   
	{
        [Inject]
        public HomeOptionView view { get; set; }

        [Inject]
        public IHomeService service { get;  set; }

        public override void OnRegister()
        {   
            // The view is initialised before any listener is attached, so its option parameters
            // exist before a handler can reach them.
            view.init ();
            service.dispatcher.AddListener(HomeInitEvent.HomeOptionData, OnOptionInitData);
            view.dispatcher.AddListener(HomeViewEvent.Ui_SoundOnOff, OnSoundOnOff);
            view.dispatcher.AddListener("LoadHomeShop", OnShopStart);
            view.dispatcher.AddListener(SoundEvent.PlaySE, OnPlaySE);
            view.dispatcher.AddListener(SoundEvent.PlayVoice, OnPlayVoice);
            view.dispatcher.AddListener(OptionEvent.LoadRalbenor, OnLinkToRalbenor);
            view.dispatcher.AddListener(OptionEvent.OptionTutorial, OnOptionTutorial);
        }
		
        public override void OnRemove()
        {
            service.dispatcher.RemoveListener(HomeInitEvent.HomeOptionData, OnOptionInitData);
            view.dispatcher.RemoveListener(HomeViewEvent.Ui_SoundOnOff, OnSoundOnOff);
            view.dispatcher.RemoveListener("LoadHomeShop", OnShopStart);
            view.dispatcher.RemoveListener(SoundEvent.PlaySE, OnPlaySE);
            view.dispatcher.RemoveListener(SoundEvent.PlayVoice, OnPlayVoice);
            view.dispatcher.RemoveListener(OptionEvent.LoadRalbenor, OnLinkToRalbenor);
            view.dispatcher.RemoveListener(OptionEvent.OptionTutorial, OnOptionTutorial);
            // UnInit clears the view's parameters, so it runs only after every listener is gone.
            view.UnInit ();
        }


		public void OnShopStart ()
		{
            dispatcher.Dispatch(SoundEvent.PlaySE, "SE047");
            dispatcher.Dispatch (HomeSceneEvent.LoadShopScene);
		}

		public void OnLinkToRalbenor ()
		{
		    dispatcher.Dispatch (OptionEvent.OptionScene);
		}
		public void OnOptionTutorial(){
			dispatcher.Dispatch (SceneLoadEvent.LoadTutorialScene);
		}


        private void OnPlaySE(IEvent evt)
        {
            dispatcher.Dispatch(SoundEvent.PlaySE, evt);
        }

        private void OnPlayVoice(IEvent evt)
        {
            dispatcher.Dispatch(SoundEvent.PlayVoice, evt);
        }

		public void OnOptionInitData(IEvent evt)	
		{
            dispatcher.Dispatch(SoundEvent.PlaySE, "SE047");
		    // The event data is cast straight to HomeModel, and any other payload throws
		    // InvalidCastException.
		    HomeModel model = (HomeModel)evt.data;
            view.InitOptionViewData(model.highScoreInfo, model.starLatestRecord);
		}

		private void OnSoundOnOff( IEvent evt )
		{
            // The view sends boxed SoundType values, and a boxed enum unboxes to its underlying
            // int, so this double cast accepts them.
            SoundType soundType=(SoundType)(int)evt.data;

	
			switch(soundType) 
			{
			case SoundType.BGM:
			{
					// Each branch reads the stored flag (default 1 means on), dispatches the
					// matching mute event, writes the opposite value and passes the new state to
					// the view. Example: with no saved key, isBgmOn is true, 0 is stored and the
					// BGM on-button is hidden. SoundType values without a case do nothing.
					bool isBgmOn = System.Convert.ToBoolean (PlayerPrefsUtils.GetIntFromPlayerPrefs ("BGMSwitch", 1));
					dispatcher.Dispatch (SoundEvent.MuteBGM);

					if (isBgmOn) 
					{
						PlayerPrefsUtils.SetIntToPlayerPrefs ("BGMSwitch", 0);
					} 
					else
					{
						PlayerPrefsUtils.SetIntToPlayerPrefs ("BGMSwitch", 1);
					}
					view.ResetSountButtonText(soundType,!isBgmOn);
                    break;
			}
			case SoundType.SE:
			{
					bool isSEOn = System.Convert.ToBoolean (PlayerPrefsUtils.GetIntFromPlayerPrefs ("SESwitch", 1));
					dispatcher.Dispatch (SoundEvent.MuteSE);
					if (isSEOn) 
					{
						PlayerPrefsUtils.SetIntToPlayerPrefs ("SESwitch", 0);
					} 
					else
					{
						PlayerPrefsUtils.SetIntToPlayerPrefs ("SESwitch", 1);
					}
					view.ResetSountButtonText(soundType,!isSEOn);
                    break;
			}
			case SoundType.Voice:
			{
					bool isVoiceOn = System.Convert.ToBoolean (PlayerPrefsUtils.GetIntFromPlayerPrefs ("VoiceSwitch", 1));
					dispatcher.Dispatch (SoundEvent.MuteVoice);
					if (isVoiceOn) 
					{
						PlayerPrefsUtils.SetIntToPlayerPrefs ("VoiceSwitch", 0);
					} 
					else
					{
						PlayerPrefsUtils.SetIntToPlayerPrefs ("VoiceSwitch", 1);
					}
					view.ResetSountButtonText(soundType,!isVoiceOn);
                    break;
			}
			}

		}
			

	}
		
	
}
