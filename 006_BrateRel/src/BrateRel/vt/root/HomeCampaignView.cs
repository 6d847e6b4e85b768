/*
 * Drives the campaign screens: an invitation canvas, a serial-code canvas and a shared notice
 * canvas, the first two each paired with an embedded web view. Button handlers play a sound
 * through the dispatcher, hide or close the current web view and switch canvases; code submissions
 * are trimmed and dispatched for the mediator to forward. When a result arrives,
 * InvitationNoticeActive or CampaignNoticeActive fills the notice text, records the flow in
 * afterScene and opens the notice, and CloseNotice uses that value to return to the right canvas
 * and web view. Anything that reads campaignParameters needs init to have run and unInit not yet.
 */
using UnityEngine;
using System.Collections;
using strange.extensions.context.api;
using strange.extensions.dispatcher.api;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

namespace BrateRel.vt.root
{
	public class HomeCampaignView : HomeCampaignViewBase
	{
		public HomeCampaignView()
		{
		}
		
		//招待コードか契約コードか次の画面遷移で判断させるフラグ。6が招待、7が契約。
		private int afterScene;
		
		/// <summary>
		/// Builds the cached references in the base class; must run before any member that reads
		/// campaignParameters or the input fields.
		/// </summary>
		internal void init()
		{
			CampaignInit();
		}
		
		//やっつけでUnInit不要なパラメータをnull
		internal void unInit()
		{
			// After this, every handler that reads these fields throws NullReferenceException, so
			// it belongs only at teardown.
			serialCodeInputField = null;
			invitationInputField = null;
			campaignNoticeSucces = null;
			campaignParameters = null;
		}
		
		#region キャンペーンUnity画面遷移関連

		public void OnBackHomeStart()
		{
			//SE再生
			dispatcher.Dispatch("PlaySE", "SE047");
			// Leaves both campaign canvases for home and closes the web view rather than hiding
			// it.
			SetHomeActive (new Transform[] {RootBaseModel.campaignCanvas,RootBaseModel.serialCodeCanvas});
			//報酬WebView閉じる
			UniWebUtils.Instance.CloseWebView();
		}
		
		public void OnSerialCodeButtonClick()
		{
			//SE再生
			dispatcher.Dispatch("PlaySE", "SE047");
			
			//報酬WebView一旦隠す
			UniWebUtils.Instance.HideWebView();

			SetCampaignCanvasChange(RootBaseModel.serialCodeCanvas, new Transform[]{RootBaseModel.campaignCanvas});
			//シリアルWebView
			UniWebUtils.Instance.OpenWebViewAtRect(campaignParameters.eventWebViewURL, campaignParameters.serialWebviewDisplayPanel);
		}
		
		public void OnCampaignButtonClick()
		{
			//SE再生
			dispatcher.Dispatch("PlaySE", "SE047");
			
			//シリアルWebView一旦隠す
			UniWebUtils.Instance.HideWebView();

			SetCampaignCanvasChange (RootBaseModel.campaignCanvas, new Transform[] { RootBaseModel.serialCodeCanvas });
			//報酬WebView
			UniWebUtils.Instance.OpenWebViewAtRect(campaignParameters.rewardWebViewURL, campaignParameters.invitationWebviewDisplayPanel);
		}
		
		public void OpenNotice()
		{
			//SE再生
			dispatcher.Dispatch("PlaySE", "SE047");
			
			//表示中のwebviewは閉じておく
			UniWebUtils.Instance.CloseWebView();
			// Closes rather than hides the web view, since CloseNotice reopens the matching one by
			// URL afterwards.
			SetCampaignCanvasChange(RootBaseModel.campaignNoticeCanvas, new Transform[]{RootBaseModel.campaignCanvas,RootBaseModel.serialCodeCanvas});
		}
		
		public void CloseNotice()
		{
			if(afterScene == 6)
			{
				//報酬WebView
				SetCampaignCanvasChange (RootBaseModel.campaignCanvas, new Transform[] { RootBaseModel.campaignNoticeCanvas });
				UniWebUtils.Instance.OpenWebViewAtRect(campaignParameters.rewardWebViewURL, campaignParameters.invitationWebviewDisplayPanel);
			}
			else if(afterScene == 7)
			{
				//シリアルWebView
				SetCampaignCanvasChange (RootBaseModel.serialCodeCanvas, new Transform[] { RootBaseModel.campaignNoticeCanvas });
				UniWebUtils.Instance.OpenWebViewAtRect(campaignParameters.eventWebViewURL, campaignParameters.serialWebviewDisplayPanel);
			}
			
		}

		public void OnNewsButtonClick()
		{
			//SE再生
			dispatcher.Dispatch("PlaySE", "SE047");
			
			// Hides the web view and the serial canvas, then asks the HomeView on this same
			// GameObject to open the news posting; GetComponent returns null if no HomeView is
			// there.
			MonoSingleton<UniWebUtils>.Instance.HideWebView();
			ComponentUtils.SetActiveGameobject(RootBaseModel.serialCodeCanvas.gameObject, false);
			HomeView homeView = this.GetComponent<HomeView>();
			homeView.OpenNewsPostingForOther(JumpToNews.Campain);
		}
		#endregion

		#region シリアルコード、招待コード送信ハンドリング関連
		
		public void SendSerialCodeId()
		{
			// Whitespace-only input trims to empty and dispatches nothing; SendInvitationId
			// follows the same rule.
			string serialCodeId = serialCodeInputField.GetComponent<InputField>().text.Trim();
			
			if(!string.IsNullOrEmpty(serialCodeId))
			{
				dispatcher.Dispatch(CampaignEvent.SendSerialCode, serialCodeId);
			}
		}
		
		public void SendInvitationId()
		{
			string invitationId = invitationInputField.GetComponent<InputField>().text.Trim();
			
			if(! string.IsNullOrEmpty(invitationId))
			{
				dispatcher.Dispatch(CampaignEvent.SendInvitationCode, invitationId);
			}
		}
		
		public void SendTwitter()
		{
			// The post text is the campaign label formatted with the invitation code as currently
			// shown, so it carries an empty code until InitInvitationData has filled it; the
			// Facebook and Line methods do the same.
			SocialConnector.PostMessage(SocialConnector.ServiceType.Twitter,
			                            string.Format(LabelUtils.GetLabel("Campaign_00000007"), campaignParameters.myInvitationId.text));
		}
		
		public void SendFacebook()
		{
			SocialConnector.PostMessage(SocialConnector.ServiceType.Facebook,
			                            string.Format(LabelUtils.GetLabel("Campaign_00000007"), campaignParameters.myInvitationId.text));
		}
		
		public void SendLine()
		{
			SocialConnector.PostMessage(SocialConnector.ServiceType.Line,
			                            string.Format(LabelUtils.GetLabel("Campaign_00000007"), campaignParameters.myInvitationId.text));
		}
		
		public void SendAppStore()
		{
			Application.OpenURL ("https://itunes.apple.com/jp/app/example-app/id000000000?mt=8&uo=4");
		}

		public void ShareButton()
		{		
			StartCoroutine(screenshot());
		}

		/// <summary>
		/// CaptureScreenshot is given a bare file name and the share uses that name under
		/// persistentDataPath; the half-second wait gives the capture time to be written before
		/// sharing.
		/// </summary>
		public IEnumerator screenshot()
		{
			string texture_url =  Application.persistentDataPath + "/screenShot.png";
			Application.CaptureScreenshot("screenShot.png");
			
			yield return new WaitForSeconds(0.5f);
			SocialConnector.Share (string.Format(LabelUtils.GetLabel("Campaign_00000007"), campaignParameters.myInvitationId.text),null,texture_url);

		}

		#endregion
		
		public void InitInvitationData()
		{
			// A receive response of 1 disables and greys out the invitation send button; other
			// values leave it as it is, so nothing here re-enables it.
			campaignParameters.myInvitationId.text = HomeManageSingleton.Instance().homeManageModel.profileInfo.invitedCodeID;
			
			int receiveResponse = HomeManageSingleton.Instance().homeManageModel.profileInfo.invitedReceiveResponse;
			if(receiveResponse == 1)
			{
				campaignParameters.invitationSendButton.GetComponent<Button>().enabled = false;
				campaignParameters.invitationSendButton.GetComponent<Image>().color = Color.gray;
				campaignParameters.invitationSendButtonText.GetComponent<Text>().color = Color.gray;
			}
		}
		
		/// <summary>
		/// Result codes 1 to 3 each pick a notice label; any other code leaves the previous notice
		/// text. The button greying matches InitInvitationData.
		/// </summary>
		public void InvitationNoticeActive(int result, int receive)
		{
			if(receive == 1)
			{
				campaignParameters.invitationSendButton.GetComponent<Button>().enabled = false;
				campaignParameters.invitationSendButton.GetComponent<Image>().color = Color.gray;
				campaignParameters.invitationSendButtonText.GetComponent<Text>().color = Color.gray;
			}
			
			if(result == 1)
			{
				campaignParameters.noticeInfoText.text = LabelUtils.GetLabel("Campaign_00000002");
				campaignParameters.noticeDescriptionText.text = LabelUtils.GetLabel("Campaign_00000006");
			}
			
			if(result == 2)
			{
				campaignParameters.noticeInfoText.text = LabelUtils.GetLabel("Campaign_00000001");
				campaignParameters.noticeDescriptionText.text = string.Empty;
			}
			
			if(result == 3)
			{
				campaignParameters.noticeInfoText.text = LabelUtils.GetLabel("Campaign_00000008");
				campaignParameters.noticeDescriptionText.text = string.Empty;
			}

			// Set before OpenNotice so CloseNotice returns to the invitation canvas and reward web
			// view.
			afterScene = 6;
			OpenNotice();

		}

		public void CampaignNoticeActive(int result)
		{			
			if(result == 1)
			{
				campaignParameters.noticeInfoText.text = LabelUtils.GetLabel("Campaign_00000002");
				campaignParameters.noticeDescriptionText.text = LabelUtils.GetLabel("Campaign_00000006");
			}
			
			if(result == 2)
			{
				campaignParameters.noticeInfoText.text = LabelUtils.GetLabel("Campaign_00000003");
				campaignParameters.noticeDescriptionText.text = string.Empty;
			}
			
			if(result == 3)
			{
				campaignParameters.noticeInfoText.text = LabelUtils.GetLabel("Campaign_00000004");
				campaignParameters.noticeDescriptionText.text = string.Empty;
			}

			// Marks the serial flow, so closing the notice reopens the serial canvas and its web
			// view.
			afterScene = 7;
			OpenNotice();
		}
		
		public void OnClickCopyMyInvitationCode()
		{
			ExportString(HomeManageSingleton.Instance().homeManageModel.profileInfo.invitedCodeID);
		}

		/// <summary>
		/// Works only on Android through the JNI bridge: it fetches the current activity and posts
		/// the clipboard write to that activity's UI thread with runOnUiThread.
		/// </summary>
		public static void ExportString(string exportData)
		{
			AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject cu = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

			cu.Call("runOnUiThread", new AndroidJavaRunnable(() =>
			                                                 {

				//クリップボードを扱うサービスのオブジェクトを取得する
				AndroidJavaObject objCB = cu.Call<AndroidJavaObject>("getSystemService", "clipboard");
				//クリップボードに保存するデータの型を定義する
				AndroidJavaClass clipData = new AndroidJavaClass("android.content.ClipData");
				//クリップボードに保存するデータを作る
				AndroidJavaObject objClip = clipData.CallStatic<AndroidJavaObject>("newPlainText", "simple text", exportData);
				//クリップボードにデータを保存する
				objCB.Call("setPrimaryClip", objClip);
			}));
	
		}


	}
}
