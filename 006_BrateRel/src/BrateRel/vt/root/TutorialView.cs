/*
 * Drives the tutorial's entry screens: the agreement, name input, confirmation and notification
 * canvases under the TutorialContextView object. init must run first, since it caches every
 * Transform and Text the other methods use. The user moves from agreement to name input when the
 * mediator calls OnInputNameActive, then to confirmation once the name passes a remote word check
 * and a character check. OnTutorialstart then sends the chosen name out as LoadPlayScene. When the
 * TutorialName preference is 0 or unset, OnTutorialStartOption skips all screens and requests the
 * play scene with an empty name after one second.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using System.Collections;
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using Ralbenor;
using LitJson;

namespace BrateRel.vt.root
{
	public class TutorialView :View
	{
		[Inject]
		public IEventDispatcher dispatcher { get; set; }

		private Transform tutorialContextView;
		private Transform agreementCanvas;
		private Transform inputNameCanvas;
		private Transform confirmationCanvas;
		private Transform notificationCanvas;
		
		private Text takeOverButton;
		private Text committedButton;
		private Text inheritingText;
		private Text inheritingAndroidText;
		private Transform displayPanelAndroid;
		private Transform displayPanelIos;
		
		private Text name;
		private Text description;
		private Text confirmationOkButton;
		
		private Text backButton;
		private Transform nameInputField;
		private Text nameInputText;
		private Text inputOkButton;
		
		private Transform takeOverButtonObject;

		private Text alertDescription;
		private Text notificationOkButton;
		
		public RectTransform webviewDisplayPanel;

		/// <summary>
		/// Read from the RalbenorLoginFlag preference in init, with 0 when the key is unset.
		/// </summary>
		int ralbenorloginFlag;

		internal void init() 
		{
			tutorialContextView = GameObject.Find("TutorialContextView").transform;
			agreementCanvas = tutorialContextView.FindChild("AgreementCanvas");
			inputNameCanvas = tutorialContextView.FindChild("InputNameCanvas");
			confirmationCanvas = tutorialContextView.FindChild("ConfirmationCanvas");
			notificationCanvas = tutorialContextView.FindChild("NotificationCanvas");
			
			nameInputField = inputNameCanvas.FindChild("Offset/Window/InputName/InputField");
			nameInputText = inputNameCanvas.FindChild("Offset/Window/InputName/InputField/Placeholder").GetComponent<Text>();
			takeOverButton = agreementCanvas.FindChild("Offset/Window/Takeover/Button/Text").GetComponent<Text>();
			takeOverButtonObject = agreementCanvas.FindChild("Offset/Window/Takeover");
			committedButton = agreementCanvas.FindChild("Offset/Window/Committed/Button/Text").GetComponent<Text>();
			
			webviewDisplayPanel = agreementCanvas.FindChild ("Offset/Window/WebViewBackGround/Image/DisplayPanel")as RectTransform;
			inheritingText = agreementCanvas.FindChild("Offset/Window/WebViewBackGround/Image/DisplayPanel/IOSDetail/Detail/Text").GetComponent<Text>();
			
			inheritingAndroidText = agreementCanvas.FindChild("Offset/Window/WebViewBackGround/Image/DisplayPanelAndroid/AndroidDetail/Text").GetComponent<Text>();
			displayPanelAndroid = agreementCanvas.FindChild("Offset/Window/WebViewBackGround/Image/DisplayPanelAndroid");

			displayPanelIos = agreementCanvas.FindChild("Offset/Window/WebViewBackGround/Image/DisplayPanel");
			
			confirmationOkButton = inputNameCanvas.FindChild("Offset/Window/Button/Text").GetComponent<Text>();
			alertDescription = notificationCanvas.FindChild("Offset/Window/Info/Image/Text").GetComponent<Text>();
			notificationOkButton = notificationCanvas.FindChild("Offset/Window/Ok/Button/Text").GetComponent<Text>();
			
			name = confirmationCanvas.FindChild("Offset/Window/InputName/TextField/Text").GetComponent<Text>();
			description = confirmationCanvas.FindChild("Offset/Window/Description/Text").GetComponent<Text>();
			inputOkButton = confirmationCanvas.FindChild("Offset/Window/Buttons/OK/Button/Text").GetComponent<Text>();
			backButton = confirmationCanvas.FindChild("Offset/Window/Buttons/BACK/Button/Text").GetComponent<Text>();

			// The coroutine is started by its name string, which must match the method name
			// StartOpenWeb.
			StartCoroutine("StartOpenWeb");
			ralbenorloginFlag = PlayerPrefsUtils.GetIntFromPlayerPrefs("RalbenorLoginFlag",0);
			// Any nonzero RalbenorLoginFlag hides the takeover option.
			if (ralbenorloginFlag != 0) {
				ComponentUtils.SetActiveGameobject (takeOverButtonObject.gameObject, false);
			}
		}

		IEnumerator StartOpenWeb() {
			// Waits one frame, so the Android text and panel are set up on the frame after init
			// rather than during it.
			yield return null;
			inheritingAndroidText.text = LabelUtils.GetLabel ("Tutorial_00000025") + LabelUtils.GetLabel ("Tutorial_00000024");
			ComponentUtils.SetActiveGameobject (displayPanelAndroid.gameObject,true);
		}

		public void OnGamestart()
		{
			dispatcher.Dispatch(TutorialEvent.HomeOpening);
		}

		public void OnTakeover()
		{
			dispatcher.Dispatch(TutorialEvent.RalbenorStart);
		}

		public void OnInputNameActive()
		{
			// Any open web view is closed before the name input is shown.
			MonoSingleton<UniWebUtils>.Instance.CloseWebView ();

			// Unity's integer Random.Range excludes its upper bound, so ramdom is 1 to 5 and each
			// case picks one of five suggested names for the input placeholder; for example, 3
			// shows label Tutorial_00000028.
			int ramdom = UnityEngine.Random.Range (1, 6);
			switch (ramdom) {
				case 5:
					nameInputText.text = LabelUtils.GetLabel ("Tutorial_00000026");
					break;
				case 4:
					nameInputText.text = LabelUtils.GetLabel ("Tutorial_00000027");
					break;
				case 3:
					nameInputText.text = LabelUtils.GetLabel ("Tutorial_00000028");
					break;
				case 2:
					nameInputText.text = LabelUtils.GetLabel ("Tutorial_00000029");
					break;
				case 1:
					nameInputText.text = LabelUtils.GetLabel ("Tutorial_00000030");
					break;
				default:
					nameInputText.text = LabelUtils.GetLabel ("Tutorial_00000026");
					break;
			}

			// Of these three canvases, only the name input is left visible.
			ComponentUtils.SetActiveGameobject(agreementCanvas.gameObject, false);
			ComponentUtils.SetActiveGameobject(inputNameCanvas.gameObject, true);
			ComponentUtils.SetActiveGameobject(confirmationCanvas.gameObject, false);
		}
		
		public void OnConfirmationActive()
		{
			// With no network an error dialog opens and nothing else happens. On either reachable
			// kind, the trimmed input goes to RalbenorPlugin.RequestCheckText, whose answer
			// arrives in OnReceivedCheckTextResult.
			switch (Application.internetReachability) {
				case NetworkReachability.NotReachable:
					NavigationDialogUtils.OpenCustomMessageBox (CustomDialogUtils.ButtonType.one, LabelUtils.GetLabel ("Tutorial_00000033"), LabelUtils.GetLabel ("Tutorial_00000032"), null);
					break;
				case NetworkReachability.ReachableViaCarrierDataNetwork:
				case NetworkReachability.ReachableViaLocalAreaNetwork:
					RalbenorPlugin.RequestCheckText("text", nameInputField.GetComponent<InputField>().text.Trim(), OnReceivedCheckTextResult);
					break;
			}
		}

		/// <summary>
		/// A res above 0 means the name contains NG words, 0 means it does not, and anything below
		/// 0 is treated as an error; the first and last cases only open a dialog and leave the
		/// input canvas up.
		/// </summary>
		void OnReceivedCheckTextResult(int res)
		{
			string word;
			
			if (res > 0) {
				word = "INCLUDE NG WORDS";
				NavigationDialogUtils.OpenCustomMessageBox (CustomDialogUtils.ButtonType.one, LabelUtils.GetLabel ("Tutorial_00000033"), LabelUtils.GetLabel ("Tutorial_00000031"), null);
			}
			else if( res == 0 ) {
				word = "NOT INCLUDE NG WORDS";
				string inputNameValue = nameInputField.GetComponent<InputField> ().text.Trim ();
				// An empty trimmed input still advances, and the confirmation then shows the
				// placeholder name, which matches what OnTutorialstart will send.
				if (inputNameValue.Length > 0) {
					// When IllegalCharacterCheck returns false, the input canvas stays open with
					// no message.
					if (StringUtils.IllegalCharacterCheck (inputNameValue)) {
						name.text = inputNameValue;
						ComponentUtils.SetActiveGameobject (inputNameCanvas.gameObject, false);
						ComponentUtils.SetActiveGameobject (confirmationCanvas.gameObject, true);
					}
				} else {
						ComponentUtils.SetActiveGameobject (inputNameCanvas.gameObject, false);
						ComponentUtils.SetActiveGameobject (confirmationCanvas.gameObject, true);
						name.text = nameInputText.text;
				}
			}
			else {
				word = "ERROR";
				NavigationDialogUtils.OpenCustomMessageBox (CustomDialogUtils.ButtonType.one, LabelUtils.GetLabel ("Tutorial_00000033"), LabelUtils.GetLabel ("Tutorial_00000032"), null);
			}
			Debug.Log("Words" + word);
		}

		public void OnNotificationActive()
		{
			ComponentUtils.SetActiveGameobject(notificationCanvas.gameObject, true);
		}

		public void OnNotificationClose()
		{
			ComponentUtils.SetActiveGameobject(notificationCanvas.gameObject, false);
		}

		public void OnTutorialstart()
		{
			// DestroyImmediate removes the main camera within this call rather than at the end of
			// the frame.
			DestroyImmediate(Camera.main.gameObject);

			string inputValue = nameInputField.GetComponent<InputField>().text.Trim();

			// This follows the same rule as the confirmation screen: " abc " is sent as "abc",
			// while an input of only spaces sends the placeholder name.
			if (inputValue.Length > 0) {
				dispatcher.Dispatch (TutorialViewMediaEvent.LoadPlayScene, inputValue);
			} else {
				dispatcher.Dispatch (TutorialViewMediaEvent.LoadPlayScene, nameInputText.text);
			}
	
			ComponentUtils.SetActiveGameobject(confirmationCanvas.gameObject, false);
		}

		public void OnTutorialStartOption()
		{
			// Convert.ToBoolean is true for any nonzero int, so this branch runs only when
			// TutorialName is 0 or missing.
			if (!Convert.ToBoolean (PlayerPrefsUtils.GetIntFromPlayerPrefs ("TutorialName", 0))) {
				DestroyImmediate (Camera.main.gameObject);
				
				ComponentUtils.SetActiveGameobject (agreementCanvas.gameObject, false);
				ComponentUtils.SetActiveGameobject (inputNameCanvas.gameObject, false);
				ComponentUtils.SetActiveGameobject (confirmationCanvas.gameObject, false);
				ComponentUtils.SetActiveGameobject (notificationCanvas.gameObject, false);

				
				// Invoke calls MovetoPlayScene by name after 1 second, so that method name must
				// not change.
				Invoke ("MovetoPlayScene", 1 );
			}
		}

		public void MovetoPlayScene()
		{
			// An empty string is sent as the name, and the mediator forwards it like a typed name.
			dispatcher.Dispatch (TutorialViewMediaEvent.LoadPlayScene, string.Empty);
		}
	}
}
