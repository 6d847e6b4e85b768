/*
 * Holds the campaign screens' shared references. CampaignInit creates a fresh CampaignParameters,
 * replacing any value set before, and fills it by looking up fixed child paths under the three
 * canvases held in RootBaseModel, together with the input fields and the two web view URLs. The
 * derived HomeCampaignView reads these references, which stay null until CampaignInit has run.
 */
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.dispatcher.api;
using UnityEngine.UI;

namespace BrateRel.vt.root
{
	public class HomeCampaignViewBase : HomeBaseView
	{

		/// <summary>
		/// The input fields are stored as Transforms; the send methods fetch their InputField
		/// component on each call.
		/// </summary>
		protected Transform serialCodeInputField;
		
		protected Transform invitationInputField;

		protected Transform campaignNoticeSucces;

		//キャンペーン機能関連等パラメーター
		[SerializeField]
		protected CampaignParameters campaignParameters;

		/// <summary>
		/// A plain holder of UI references and web view settings; each field is filled by
		/// CampaignInit or left null.
		/// </summary>
		protected class CampaignParameters
		{
			public Text invitationinputTextInfo;
			
			public Text serialInputTextInfo;
			
			public Text invitationIdInfo;

			public Text myInvitationId;

			public Text invitationIdCopy;

			public Text infoLink;

			public Text invitationSendButtonText;

			public Transform invitationSendButton;

			public Text serialCodeSendButtonText;

			/// <summary>
			/// Set by CampaignInit; the reward URL loads in the invitation panel and the event URL
			/// in the serial panel.
			/// </summary>
			public string rewardWebViewURL;

			public string eventWebViewURL;
			
			public Text noticeInfoText;
			
			public Text noticeDescriptionText;

			/// <summary>
			/// Looked up with an as cast, so these are null when the found child is not a
			/// RectTransform; the web views are opened at these rects.
			/// </summary>
			public RectTransform invitationWebviewDisplayPanel;

			public RectTransform serialWebviewDisplayPanel;
		}

		#region 初期処理等

		/// <summary>
		/// RootBaseModel's campaign, serial-code and notice canvases must be set beforehand. A path
		/// that is not found makes FindChild return null, and the GetComponent call on it throws
		/// NullReferenceException.
		/// </summary>
		protected void CampaignInit()
		{
			//キャンペーン関連初期化
			campaignParameters = new CampaignParameters();

			//招待コード入力説明テキスト
			campaignParameters.invitationinputTextInfo = RootBaseModel.campaignCanvas.FindChild("Offset/Background/Center/Contents/Left/BackGround/InputField/Placeholder").GetComponent<Text>();

			//招待コード説明テキスト
			campaignParameters.invitationIdInfo = RootBaseModel.campaignCanvas.FindChild("Offset/Background/Center/Contents/Right/Info/Text").GetComponent<Text>();

			//マイ招待コードテキスト
			campaignParameters.myInvitationId = RootBaseModel.campaignCanvas.FindChild("Offset/Background/Center/Contents/Right/OwnWindow/BackGround/Number").GetComponent<Text>();

			//招待ボタンテキスト
			campaignParameters.invitationSendButtonText = RootBaseModel.campaignCanvas.FindChild("Offset/Background/Center/Contents/Left/BackGround/SendButton/Text").GetComponent<Text>();

			//招待ボタン
			campaignParameters.invitationSendButton = RootBaseModel.campaignCanvas.FindChild("Offset/Background/Center/Contents/Left/BackGround/SendButton");

			//マイ招待コードコピーボタン
			campaignParameters.invitationIdCopy = RootBaseModel.campaignCanvas.FindChild("Offset/Background/Center/Contents/Right/CopyButton/Button/Text").GetComponent<Text>();

			//シリアルID入力説明テキスト
			campaignParameters.serialInputTextInfo = RootBaseModel.serialCodeCanvas.FindChild("Offset/Background/Center/Window/Contents/IdInputArea/InputField/Placeholder").GetComponent<Text>();

			//契約コードボタンテキスト
			campaignParameters.serialCodeSendButtonText = RootBaseModel.serialCodeCanvas.FindChild("Offset/Background/Center/Window/Contents/Send/Button/Text").GetComponent<Text>();

			//お知らせリンクテキスト
			campaignParameters.infoLink = RootBaseModel.serialCodeCanvas.FindChild("Offset/Background/Center/Window/Contents/Notice/Button/Text").GetComponent<Text>();

			//招待・シリアルお知らせ画面テキスト
			campaignParameters.noticeInfoText = RootBaseModel.campaignNoticeCanvas.FindChild("Offset/Background/Center/Window/Notice/Main").GetComponent<Text>();
			
			//招待・シリアルお知らせ画面テキスト
			campaignParameters.noticeDescriptionText = RootBaseModel.campaignNoticeCanvas.FindChild("Offset/Background/Center/Window/Notice/Description").GetComponent<Text>();
			
			//招待入力画面
			campaignParameters.invitationWebviewDisplayPanel = RootBaseModel.campaignCanvas.FindChild("Offset/Background/Center/Contents/Left/BackGround/DisplayPanel") as RectTransform;
			
			//契約入力画面
			campaignParameters.serialWebviewDisplayPanel = RootBaseModel.serialCodeCanvas.FindChild("Offset/Background/Center/Window/DisplayPanel") as RectTransform;
			
			//招待・シリアル成功~
			campaignNoticeSucces = RootBaseModel.campaignNoticeCanvas.FindChild("Offset/Background/Center/Window/Success/Description");
			
			//契約コードInputField
			serialCodeInputField = RootBaseModel.serialCodeCanvas.FindChild("Offset/Background/Center/Window/Contents/IdInputArea/InputField");
			
			//招待コードInputField
			invitationInputField = RootBaseModel.campaignCanvas.FindChild("Offset/Background/Center/Contents/Left/BackGround/InputField");

			// 運用表記
			campaignParameters.eventWebViewURL = "http://static.example/Live/Android/html/bannerpage/eventWebView.html";

			// 運用表記
			campaignParameters.rewardWebViewURL = "http://static.example/Live/Android/html/bannerpage/rewardWebView.html";
		}
		
		#endregion

	}
}
