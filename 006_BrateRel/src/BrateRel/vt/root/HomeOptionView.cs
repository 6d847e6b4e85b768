/*
 * Drives the home screen's option panels: the sound switches, left/right handedness, the help and
 * notice pages, the Ralbenor panels, the shop link, and the record and purchase summaries. init
 * must run first because it creates the OptionParameters that the other methods read, and UnInit
 * sets it back to null. Settings are kept in player prefs as 0/1 ints under BGMSwitch, SESwitch,
 * VoiceSwitch and LRSwitch. A sound click only dispatches Ui_SoundOnOff; the mediator writes the
 * flag and calls ResetSountButtonText back. Panels are switched with base-class helpers, using
 * canvases taken from RootBaseModel.
 */
using System;  
using UnityEngine;
using UnityEngine.UI;


namespace BrateRel.vt.root
{
	public class HomeOptionView : HomeOptionBase
	{
		private string helpPageUrl;
		private string noticePageUrl;
		internal void init ()
		{
			// This is created first because OptionInit follows and the lines below read its
			// fields.
			optionParameters=new OptionParameters();
			OptionInit ();
			//-------音楽処理
			bool isBgmOn = System.Convert.ToBoolean (PlayerPrefsUtils.GetIntFromPlayerPrefs ("BGMSwitch", 1));
			bool isSeOn = System.Convert.ToBoolean(PlayerPrefsUtils.GetIntFromPlayerPrefs("SESwitch",1));
			bool isVoiceOn = System.Convert.ToBoolean(PlayerPrefsUtils.GetIntFromPlayerPrefs("VoiceSwitch",1));
			// The handedness switch defaults to 0 (off), while the three sound switches default to
			// 1 (on).
			bool isLeftRightOn=System.Convert.ToBoolean(PlayerPrefsUtils.GetIntFromPlayerPrefs("LRSwitch",0));

			ResetSountButtonText(SoundType.BGM,isBgmOn);
			ResetSountButtonText(SoundType.SE,isSeOn);
			ResetSountButtonText(SoundType.Voice,isVoiceOn);

			helpPageUrl=@"http://static.example/Live/Android/html/help/help.html";
			noticePageUrl=@"https://static.example/Live/Android/html/informationlist.html";

            Debug.Log(HomeManageSingleton.Instance().homeManageModel.ralbenorLoginInfo);

            // A loginStatus of 0 shows the name label and hides the logo, and any other value
            // shows the logo instead. OnRalbenorStart and OnRalbenorClose branch on the same test.
            if (HomeManageSingleton.Instance().homeManageModel.ralbenorLoginInfo.loginStatus == 0)
            {
                ComponentUtils.SetActiveGameobject(optionParameters.ralbenorButtonLogo, false);
                ComponentUtils.SetActiveGameobject(optionParameters.ralbenorButtonName.gameObject, true);
            }
            else
            {
                ComponentUtils.SetActiveGameobject(optionParameters.ralbenorButtonLogo, true);
                ComponentUtils.SetActiveGameobject(optionParameters.ralbenorButtonName.gameObject, false);
            }
            //----------- 左右切り替え
            OnLeftRightButtonChange(isLeftRightOn);
            optionParameters.myInvitationId.text = HomeManageSingleton.Instance().homeManageModel.profileInfo.invitedCodeID;
            optionParameters.titleText.text = LabelUtils.GetLabel("Option_00000014");
            optionParameters.descriptionText.text = LabelUtils.GetLabel("Option_00000015");
            optionParameters.alertText.text = LabelUtils.GetLabel("Option_00000016");
        }

		internal void UnInit()
		{
			// From here until init runs again, any method that reads optionParameters throws.
			optionParameters = null;
		}

//  ========================= メニュークリック ========================
		public void OnBackHomeStart()
		{
            dispatcher.Dispatch(SoundEvent.PlaySE, "SE047");
			SetHomeActive(RootBaseModel.optionCanvas,RootBaseModel.travelingDistanceCanvas,RootBaseModel.purchaseInformationCanvas);
		}

		/// <summary>
		/// Only the on-button of each sound type is shown or hidden. SoundType values not listed
		/// fall through and change nothing.
		/// </summary>
		internal void ResetSountButtonText(SoundType soundType,bool isOn)
		{
			switch (soundType) 
			{
			case SoundType.BGM:
			{
				if (isOn) 
				{
					ComponentUtils.SetActiveGameobject (optionParameters.bgmOnButton.gameObject, true);
				} 
				else
				{
					ComponentUtils.SetActiveGameobject (optionParameters.bgmOnButton.gameObject, false);
				}
                    break;
			}
			case SoundType.SE:
			{ 
				if (isOn) {
					ComponentUtils.SetActiveGameobject(optionParameters.seOnButton.gameObject,true);
				}
				else
				{
					ComponentUtils.SetActiveGameobject(optionParameters.seOnButton.gameObject,false);
				}
                    break;
			}
			case SoundType.Voice:
			{ 
				if (isOn) {
					ComponentUtils.SetActiveGameobject(optionParameters.voiceOnButton.gameObject,true);
				}
				else
				{
					ComponentUtils.SetActiveGameobject(optionParameters.voiceOnButton.gameObject,false);
				}
                    break;
			}
			}
		}

		public void BGMOnOff()
		{
            // No preference is written here. The mediator's Ui_SoundOnOff handler flips the stored
            // flag and calls ResetSountButtonText to match.
            dispatcher.Dispatch(HomeViewEvent.Ui_SoundOnOff, SoundType.BGM);
            dispatcher.Dispatch(SoundEvent.PlaySE, "SE047");
		}

		public void SEOnOff()
		{
            dispatcher.Dispatch(HomeViewEvent.Ui_SoundOnOff, SoundType.SE);
            dispatcher.Dispatch(SoundEvent.PlaySE, "SE047");
		}

		public void VoiceOnOff()
		{
            dispatcher.Dispatch(HomeViewEvent.Ui_SoundOnOff, SoundType.Voice);
            dispatcher.Dispatch(SoundEvent.PlaySE, "SE047");
        }

		/// <summary>
		/// Stores true as 1 and false as 0 under LRSwitch, the key that init reads, and then
		/// redraws the four left/right buttons.
		/// </summary>
		public void OnLeftRightSwith(bool lrFlag)
		{
			if (lrFlag) 
			{
				
				PlayerPrefsUtils.SetIntToPlayerPrefs ("LRSwitch", 1);
			} 
			else
			{  
				PlayerPrefsUtils.SetIntToPlayerPrefs ("LRSwitch", 0);
			}
			OnLeftRightButtonChange (lrFlag);
            dispatcher.Dispatch(SoundEvent.PlaySE, "SE047");
		}

		public void OnOptionStart()
		{
            dispatcher.Dispatch(SoundEvent.PlaySE, "SE047");
			SetOptionCanvasChange(RootBaseModel.optionCanvas,RootBaseModel.travelingDistanceCanvas,RootBaseModel.purchaseInformationCanvas
				,RootBaseModel.helpCanvas,RootBaseModel.ralbenorCanvas,RootBaseModel.notRalbenorCanvas);

		}

		public void OnPurchaseInformationStart()
		{
            dispatcher.Dispatch(SoundEvent.PlaySE, "SE047");

			SetOptionCanvasChange(RootBaseModel.purchaseInformationCanvas,RootBaseModel.travelingDistanceCanvas,RootBaseModel.optionCanvas);
		}

		public void OnTravelingDistanceStart()
		{
            dispatcher.Dispatch(SoundEvent.PlaySE, "SE047");
            SetOptionCanvasChange(RootBaseModel.travelingDistanceCanvas,RootBaseModel.purchaseInformationCanvas,RootBaseModel.optionCanvas);
		}

		public void OnHelpStart()
		{
            dispatcher.Dispatch(SoundEvent.PlaySE, "SE047");
			SetOptionCanvasChange (RootBaseModel.helpCanvas,RootBaseModel.optionCanvas);
			// The help page opens in a web view placed over webviewDisplayPanel, and OnHelpClose
			// closes it through the same utility.
			MonoSingleton<UniWebUtils>.Instance.OpenWebViewAtRect (helpPageUrl, optionParameters.webviewDisplayPanel);
		}

		public void OnHelpClose()
		{
			MonoSingleton<UniWebUtils>.Instance.CloseWebView ();
			ComponentUtils.SetActiveGameobject (RootBaseModel.helpCanvas.gameObject, false);
		}

		public void OnClickInquiry()
		{
            dispatcher.Dispatch(SoundEvent.PlaySE, "SE047");
			Application.OpenURL("http://support.example/contact");
		}

        public void OnNoticeStart()
        {
            // Nothing happens while DbRequestIng is set. Otherwise Unity's SendMessage calls
            // OpenNewsPostingForOther by name on every script of this GameObject that has it.
            if (!DbRequestIng)
            {
                dispatcher.Dispatch(SoundEvent.PlayVoice,"009");
                SendMessage("OpenNewsPostingForOther",JumpToNews.Option);
            }
        }

		public void OnHandednessStart()
		{
			ComponentUtils.SetActiveGameobject (RootBaseModel.handednessSettingCanvas.gameObject, true);
		}

		public void OnHandednessClose()
		{
			ComponentUtils.SetActiveGameobject (RootBaseModel.handednessSettingCanvas.gameObject, false);
		}
		public void OnTutorialRun(){
			dispatcher.Dispatch (OptionEvent.OptionTutorial);
		}

		public void OnRalbenorStart()
		{
            dispatcher.Dispatch(SoundEvent.PlaySE, "SE047");
            // The branch must match OnRalbenorClose so the canvas that opens is the same one that
            // closes.
            if (HomeManageSingleton.Instance().homeManageModel.ralbenorLoginInfo.loginStatus == 0)
            {
                SetOptionCanvasChange(RootBaseModel.notRalbenorCanvas, RootBaseModel.optionCanvas);
            }
            else
            {
                SetOptionCanvasChange(RootBaseModel.ralbenorCanvas, RootBaseModel.optionCanvas);
            }
		}

		public void OnRalbenorClose()
		{
			// The web view is closed first. Then the panel hidden is the one that matches the
			// current loginStatus, the same test OnRalbenorStart used to open it.
			MonoSingleton<UniWebUtils>.Instance.CloseWebView ();
            if (HomeManageSingleton.Instance().homeManageModel.ralbenorLoginInfo.loginStatus == 0)
            {
                ComponentUtils.SetActiveGameobject(RootBaseModel.notRalbenorCanvas.gameObject, false);
            }
            else
            {
                ComponentUtils.SetActiveGameobject(RootBaseModel.ralbenorCanvas.gameObject, false);
            }
		}

        public void ShowDashBoardButtonClick()
        {
            dispatcher.Dispatch(OptionEvent.LoadRalbenor);
        }


        public void OnShopStart()
        {
            ComponentUtils.SetActiveGameobject(RootBaseModel.purchaseInformationCanvas.gameObject, false);
            // The purchase canvas is hidden first. The mediator turns LoadHomeShop into a click
            // sound and a LoadShopScene dispatch.
            dispatcher.Dispatch("LoadHomeShop");
        }

		public void OnMetapsStart()
		{
			// The plugin's callbacks are attached before it is initialised. On Android the current
			// thread is attached to the Java VM before any JNI call is made.
			MetapsPluginAndroid.retrievePoints += MetapsRetrivePoints;
			MetapsPluginAndroid.finalizeOfferOnError += MetapsFinalizeOfferOnError;
			if (Application.platform == RuntimePlatform.Android)
			{
				AndroidJNI.AttachCurrentThread();
			}
			Debug.Log("MetapsPluginAndroid initialization");
			MetapsPluginAndroid.Initialize("YOUR_METAPS_APP_ID", true, MetapsPluginAndroid.SdkModeTest());
			MetapsPluginAndroid.LaunchOfferWall(null, null);
		}

		public void MetapsRetrivePoints (int points, MetapsPluginAndroid.Offer offer)
		{
			Debug.Log ("Points retrieved " + points + " from " + offer.AppName);
		}

		public void MetapsFinalizeOfferOnError (MetapsPluginAndroid.Offer offer)
		{
			Debug.Log ("Error with " + offer.AppName);
		}

		/// <summary>
		/// Redraws the panel from the high-score and star records cached in the home manage model
		/// instead of from a service event.
		/// </summary>
		public void ResetOptionViewData()
		{
            HighScoreInfo highScoreInfo = HomeManageSingleton.Instance().homeManageModel.highScoreInfo;
            StarLatestRecord starLatestRecord = HomeManageSingleton.Instance().homeManageModel.starLatestRecord;
            InitOptionViewData(highScoreInfo, starLatestRecord);
		}

	    /// <summary>
	    /// Sets the localised titles first and then the values. Both arguments must be non-null,
	    /// because their fields are read without a check.
	    /// </summary>
	    public void InitOptionViewData(HighScoreInfo highScoreInfo, StarLatestRecord starLatestRecord)
		{
            optionParameters.bestRecordTitle.text = LabelUtils.GetLabel("Option_00000002");
            optionParameters.maximumDistanceTitle.text = LabelUtils.GetLabel("Option_00000003");
            optionParameters.getPointTitle.text = LabelUtils.GetLabel("Option_00000004");
            optionParameters.playCountTitle.text = LabelUtils.GetLabel("Option_00000005");
            optionParameters.successTrickTitle.text = LabelUtils.GetLabel("Option_00000006");
            optionParameters.getGoldTitle.text = LabelUtils.GetLabel("Option_00000007");

            optionParameters.bestRecord.text = highScoreInfo.bestRecord.ToString();
			optionParameters.maximumDistance.text = highScoreInfo.highestDistance.ToString();
			optionParameters.getPoint.text = highScoreInfo.getPoint.ToString();
			optionParameters.playCount.text = highScoreInfo.playCount.ToString();
			optionParameters.successTrick.text = highScoreInfo.successTrick.ToString();
			optionParameters.getGold.text = highScoreInfo.getGold.ToString();

			optionParameters.itemName.text = starLatestRecord.itemName;
            optionParameters.buyInfoTitle.text = LabelUtils.GetLabel("Option_00000010");
            optionParameters.compensation.text = LabelUtils.GetLabel("Option_00000011");
            optionParameters.freeCharge.text = LabelUtils.GetLabel("Option_00000012");
            optionParameters.compensationPram.text = starLatestRecord.buyStar.ToString();
			optionParameters.freeChargePram.text = starLatestRecord.freeStar.ToString();
		}

		/// <summary>
		/// All four buttons are hidden, then exactly two are shown. True shows left-on with
		/// right-off, and false shows right-on with left-off, so one side always reads as on.
		/// </summary>
		public void OnLeftRightButtonChange(bool lrFlag)
		{
			ComponentUtils.SetActiveGameobject (optionParameters.leftButtonOn.gameObject, false);
			ComponentUtils.SetActiveGameobject (optionParameters.leftButtonOff.gameObject, false);
			ComponentUtils.SetActiveGameobject (optionParameters.rifhtButtonOn.gameObject, false);
			ComponentUtils.SetActiveGameobject (optionParameters.rifhtButtonOff.gameObject, false);
			if (lrFlag) 
			{
				ComponentUtils.SetActiveGameobject (optionParameters.leftButtonOn.gameObject, true);
				ComponentUtils.SetActiveGameobject (optionParameters.rifhtButtonOff.gameObject, true);
			}
			else
			{
				ComponentUtils.SetActiveGameobject (optionParameters.rifhtButtonOn.gameObject, true);
				ComponentUtils.SetActiveGameobject (optionParameters.leftButtonOff.gameObject, true);
			}
		}
	}
}
