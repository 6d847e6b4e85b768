/*
 * Base view for the home map area that finds and caches the UI objects of the course popup, the
 * course selection and difficulty windows, and the item rows offered before a course starts.
 * MapAreainit walks fixed child paths under RootBaseModel's recommendOffset, mapAreaOffset,
 * homeRoot and homeUiCanvas. It fills the fields of the nested CourseParameters and
 * MapAreaParameters holders, which derived views reach through protected fields. It must run
 * before the helpers: getGainItemInfo reads check buttons it resolves, and DeleteEventSelecrResult
 * clears children of a parent it resolves. The gold and vitality helpers only work on the values
 * passed in and touch no cached UI.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Telravel.Http;
using Telravel.Json;

namespace BrateRel.vt.root
{
	/// <summary>
	/// ホームのマップエリアベースクラス.
	/// </summary>
	public class HomeMapAreaViewBase : HomeBaseView
	{
#region 変数
		// ウインドウ
		protected class CourseParameters
		{
			/// <summary>
			/// Resolved from recommendOffset/PopUpWindow; the course-type tabs, course image and
			/// move buttons below are looked up inside this window.
			/// </summary>
			public Transform PopUpWindow;									// 周回吉凶メッセージ 

			/// <summary>
			/// Parent of the NormalCourse, WeekCourse and EventCourse1 tabs, so MapAreainit must
			/// resolve it before any of those three.
			/// </summary>
			public Transform CourseTpye;									// コース種別
			public Transform NormalCourseTransform;							// 通常コース
			public Transform NormalCourseOn;								// 通常コースボタンオン
			public Transform NormalCourseOff;								// 通常コースボタンオフ
			/// <summary>
			/// Taken from the NormalCourseOff object, so the clickable component sits on the
			/// off-state visual; every tab set in this class follows the same pattern.
			/// </summary>
			public Button NormalCourseButton;								// 通常コースのボタン
			public Transform WeekCourseTransform;							// 週末コース
			public Transform WeekCourseOn;									// 週末コースボタンオン
			public Transform WeekCourseOff;									// 週末コースボタンオフ
			public Button WeekCourseButton;									// 週末コースボタン
			public Transform EventCourse1Transform;							// イベント限定コース（複数要素で選択）
			public Transform EventCourse1On;								// イベント限定コース１ボタンオン
			public Transform EventCourse1Off;								// イベント限定コース１ボタンオフ
			public Button EventCourse1Button;								// イベント限定コース１ボタン

			//イベント用
			public RectTransform markObectRectTransform;					// イベントマーク
			/// <summary>
			/// Child named Mark under markObectRectTransform; both sit in the Status/Back panel of
			/// CourseSelectWindow.
			/// </summary>
			public RectTransform markTransform;								// マークRectTransform
			public Text EventCourseNumText;									// イベントコース番号を表すテキスト
			public Image EventCourseImage;									// イベントコース画像(枠)
			/// <summary>
			/// Status/Back panel in CourseSelectWindow that holds the mark, the course number text
			/// and the frame image above.
			/// </summary>
			public Transform EventStatusBack;								// イベントステータスウインドウ
			/// <summary>
			/// Status/Ranking panel beside EventStatusBack, holding a best-time row and a rank row,
			/// each with a title Text and a value Text.
			/// </summary>
			public Transform EventRankingStatus;							// イベントランキングステータス
			public Text EventRankingBestTimeText;							// イベントランキング最高記録数値
			public Text EventRankingRankNumText;							// イベントランキング順位数値
			public Text EventRankingBestTimeTitle;							// イベントランキング最高記録タイトル
			public Text EventRankingRankNumTitle;							// イベントランキング順位タイトル
			/// <summary>
			/// Tab set inside CourseSelectWindow; its On and Off children are found under this
			/// Transform and the Button comes from the Off child.
			/// </summary>
			public Transform EventSingleNormalTransform;					// イベント1コース選択時の通常コース用オブジェクトトランスフォーム
			public Transform EventSingleNormalOn;							// イベント1コース選択時の通常コースON状態用オブジェクトトランスフォーム
			public Transform EventSingleNormalOff;							// イベント1コース選択時の通常コースOFF状態用オブジェクトトランスフォーム
			public Button EventSingleNormalButton;							// イベント1コース選択時の通常コースボタン
			public Transform EventSingleWeekTransform;						// イベント1コース選択時の週末コース
			public Transform EventSingleWeekOn;								// イベント1コース選択時の週末コースON状態用オブジェクトトランスフォーム
			public Transform EventSingleWeekOff;							// イベント1コース選択時の週末コースOFF状態用オブジェクトトランスフォーム
			public Button EventSingleWeekButton;							// イベント1コース選択時の週末コースボタン
			public Transform EventStartButton;								// イベントに行くスタートボタン

			/// <summary>
			/// Same tab layout as the single-course set, but found under CourseSelectWindows
			/// instead of CourseSelectWindow.
			/// </summary>
			public Transform EventSelectsNormalTransform;					// イベント複数コース選択時の通常コース用オブジェクトトランスフォーム
			public Transform EventSelectsNormalOn;							// イベント複数コース選択時の通常コースON状態用オブジェクトトランスフォーム
			public Transform EventSelectsNormalOff;							// イベント複数コース選択時の通常コースOFF状態用オブジェクトトランスフォーム
			public Button EventSelectsNormalButton;							// イベント複数コース選択時の通常コースボタン
			public Transform EventSelectsWeekTransform;						// イベント複数コース選択時の週末コース
			public Transform EventSelectsWeekOn;							// イベント複数コース選択時の週末コースON状態用オブジェクトトランスフォーム
			public Transform EventSelectsWeekOff;							// イベント複数コース選択時の週末コースOFF状態用オブジェクトトランスフォーム
			public Button EventSelectsWeekButton;							// イベント複数コース選択時の週末コースボタン


			/// <summary>
			/// Image component on PopUpWindow/Top/CourseImage.
			/// </summary>
			public Image CourseImage;										// コース画像
			public Image CourseSelectImage;									// コース選択画像
			/// <summary>
			/// The move Buttons and their Images are read from the same LeftMove and RightMove
			/// objects, so each Image and Button pair shares one GameObject.
			/// </summary>
			public Button MoveLeftButton;									// 画像左移動ボタン
			public Image MoveLeftImage;										// 画像左移動ボタン画像
			public Button MoveRightButton;									// 画像右移動ボタン
			public Image MoveRightImage;									// 画像右移動ボタン画像
			/// <summary>
			/// Found directly under recommendOffset; its InfoText, DefaultButton, detail image and
			/// single-course tabs are searched beneath it, so it is set first.
			/// </summary>
			public Transform CourseSelectWindow;							// 難易度ウインドウ
			/// <summary>
			/// Multi-course window; EventSelectCourseParent and the multi-course tabs are searched
			/// beneath it.
			/// </summary>
			public Transform CourseSelectWindows;							// コース選択ウインドウ
			/// <summary>
			/// The ScrollRect object whose children DeleteEventSelecrResult destroys.
			/// </summary>
			public Transform EventSelectCourseParent;						// イベントコース複数選択時のコースを子オブジェクトに表示する
			/// <summary>
			/// MapAreainit does not look this one up, so it keeps whatever is assigned to it
			/// elsewhere.
			/// </summary>
			public Transform EventListCourseParent;							// イベントリスト状態時のコースを子オブジェクトに表示する
			public Text CourseSelectWindowInfoText;							// コース未設定
			/// <summary>
			/// Difficulty window; the intermediate and senior entries, the difficulty image and a
			/// third tab set are all found beneath it.
			/// </summary>
			public Transform CourseDifficultyWindow;						// コース難易度

			/// <summary>
			/// Each difficulty entry has a Button child and a ButtonOff child, kept as Transforms
			/// rather than Button components.
			/// </summary>
			public Transform CourseDifficultyIntermediateButton;			// 中級コースのボタン判定用トランスフォーム
			public Transform CourseDifficultySeniorButton;					// 上級コースのボタン判定用トランスフォーム
			public Transform CourseDifficultyIntermediateButtonOff;			// 中級コースボタンOff
			public Transform CourseDifficultySeniorButtonOff;				// 上級コースボタンOff
			public Image CourseDifficultyImage;								// 難易度画像

			/// <summary>
			/// Third tab set, under CourseDifficultyWindow/Top/CourseTpye, built the same way as
			/// the popup and selection-window tabs.
			/// </summary>
			public Transform EventDifficultyNormalTransform;				// イベントコース難易度通常コース間マップ画面移動ボタン用トランスフォーム
			public Transform EventDifficultyNormalOn;						// イベントコース難易度通常コースON状態用オブジェクトトランスフォーム
			public Transform EventDifficultyNormalOff;						// イベントコース難易度通常コースOFF状態用オブジェクトトランスフォーム
			public Button EventDifficultyNormalButton;						// イベントコース難易度通常コース間マップ画面移動へのボタン
			public Transform EventDifficultyWeekTransform;					// イベントコース難易度週末コースコース間マップ画面移動へのボタン用トランスフォーム
			public Transform EventDifficultyWeekOn;							// イベントコース難易度週末コースON状態用オブジェクトトランスフォーム
			public Transform EventDifficultyWeekOff;						// イベントコース難易度週末コースOFF状態用オブジェクトトランスフォーム
			public Button EventDifficultyWeekButton;						// イベントコース難易度週末コースコース間マップ画面移動へのボタン
		}
		/// <summary>
		/// One purchasable item row: name, description, price text and a check pair in which an
		/// active On button marks the item as chosen, as read by getGainItemInfo.
		/// </summary>
		protected class ItemParams
		{
			public Text itemName;											// 該当アイテムの名称
			public Text itemDescription;									// アイテム説明
			public Text coinText;											// 相場テキスト
			public Button backCheckButton;									// 裏側チェックボタン
			public Button frontCheckButton;									// 表側チェックボタン
		}
		/// <summary>
		/// Groups the popup button texts, the four item rows and the map move buttons; the
		/// constructor creates the rows and MapAreainit fills their fields.
		/// </summary>
		protected class MapAreaParameters
		{
			public Text RecommendedButtonText;								// コース未設定
			public Text DefaultButtonText;									// 戻るボタン
			/// <summary>
			/// Gear row in PopUpWindow; its price is argList index 0 in getGainItemInfo.
			/// </summary>
			public ItemParams spGear;										// 上級ギア
			/// <summary>
			/// Row ItemList2 of the map item window; its price is argList index 1.
			/// </summary>
			public ItemParams zmcPutty;										// ZMCパテ
			/// <summary>
			/// Row ItemList3 of the map item window; its price is argList index 2.
			/// </summary>
			public ItemParams gpChip;										// GPチップ
			/// <summary>
			/// Unlike the null-guarded fields, this one and weeklyPopup are overwritten on every
			/// MapAreainit call.
			/// </summary>
			public Transform eventPopup;									// イベントポップアップ
			public Transform weeklyPopup;									// 土日ーイベントポップアップ
			/// <summary>
			/// Gear row in CourseSelectWindow, counted instead of spGear when eventCourseType is
			/// EventCourseSelect.
			/// </summary>
			public ItemParams eventspGear;									// イベント上級ギア
			public Image nextMoveImage;										// コース右移動時の色
			public Image backMoveImage;										// コース左移動時の色
			public Button nextMoveButton;									// コース右移動用ボタン
			public Button backMoveButton;									// コース左移動用ボタン

			/// <summary>
			/// Creates the four item rows up front because MapAreainit reads their fields without
			/// checking the rows themselves, and a null row there would throw.
			/// </summary>
			public MapAreaParameters()
			{
				eventspGear = new ItemParams();
				spGear = new ItemParams ();
				zmcPutty = new ItemParams ();
				gpChip = new ItemParams ();
			}

			/// <summary>
			/// Drops the item rows. After this, MapAreainit and getGainItemInfo would dereference
			/// null rows unless new ItemParams are assigned first, so it belongs after their last
			/// use.
			/// </summary>
			public void Reset()
			{
				spGear = null;
				zmcPutty = null;
				gpChip = null;
				eventspGear = null;
			}
		}
		#endregion

#region メンバ変数
		// 難所ポップアップ用の変数
		[SerializeField] protected CourseParameters courseParameters;		// 難所ポップアップ
		[SerializeField] protected MapAreaParameters mapAreaParameters;		// マップポップアップ

		[SerializeField] protected string 	courseID = string.Empty;			// 難所用ID
		[SerializeField] protected List<CourseInfo> courseInfoList;
		[SerializeField] protected List<EventInfo> eventInfoList;

		[SerializeField] protected Dictionary<string, CourseType> courseOneTabDic;		// コース選択用のdic(種別をkeyにしている)
		[SerializeField] protected List<string> courseIDList;								// コースIDリスト(消す際に必要)
		[SerializeField] protected int index;							// 現在表示しているコースのインデックス
		/// <summary>
		/// These area Transforms are not null-guarded in MapAreainit and are reassigned from the
		/// hierarchy on every call.
		/// </summary>
		protected Transform homeFriendArea;							// 親友カードエリア
		protected Transform homeOtherArea;							// お知らせエリア
		protected Transform homeOtherMoveArea;						// お知らせ画像エリア
		protected Transform homeShopArea;							// ショップ選択エリア
		protected Transform homeGachaArea;						// ガチャエリア
		/// <summary>
		/// This class only reads it: getGainItemInfo compares it with CourseType.EventCourseSelect
		/// to pick which gear row counts.
		/// </summary>
		protected CourseType eventCourseType;						// イベント種別をローカル保存
#endregion

#region 関数
		/// <summary>
		/// Resolves every cached UI reference. Each field is searched only while it is null, so
		/// references set in the inspector or by an earlier call are kept, and repeat calls skip
		/// those searches. Lookups use fixed hierarchy paths. FindChild returns null for a missing
		/// path, and the chained GetComponent or FindChild then throws, so renaming an object in
		/// the prefab requires updating the matching string here.
		/// </summary>
		protected void MapAreainit()
		{
			// Called first, ahead of every lookup on the RootBaseModel roots below.
			RootBaseModel.HomeCommenCanvas();
			// 難所用ポップアップのアイテム名取得
			Transform selectObjEvent = RootBaseModel.recommendOffset.FindChild("CourseSelectWindow/Bottom/Buttons/UseGearButton/Button").transform;
			if(mapAreaParameters.eventspGear.itemName == null){mapAreaParameters.eventspGear.itemName = selectObjEvent.FindChild("Name").GetComponent<Text>();}
			if(mapAreaParameters.eventspGear.itemDescription == null){mapAreaParameters.eventspGear.itemDescription = selectObjEvent.FindChild("Description").GetComponent<Text>();}
			if(mapAreaParameters.eventspGear.coinText == null){mapAreaParameters.eventspGear.coinText =selectObjEvent.FindChild("PointIcon/Price").GetComponent<Text>();}
			if(mapAreaParameters.eventspGear.backCheckButton == null){mapAreaParameters.eventspGear.backCheckButton = selectObjEvent.FindChild("CheckButtonOff").GetComponent<Button>();}
			if(mapAreaParameters.eventspGear.frontCheckButton == null){mapAreaParameters.eventspGear.frontCheckButton = selectObjEvent.FindChild("CheckButtonOn").GetComponent<Button>();}

			// The same five lookups for the gear row in PopUpWindow.
			Transform selectObj1 = RootBaseModel.recommendOffset.FindChild("PopUpWindow/Bottom/Buttons/UseGearButton/Button").transform;
			if(mapAreaParameters.spGear.itemName == null){mapAreaParameters.spGear.itemName = selectObj1.FindChild("Name").GetComponent<Text>();}
			if(mapAreaParameters.spGear.itemDescription == null){mapAreaParameters.spGear.itemDescription = selectObj1.FindChild("Description").GetComponent<Text>();}
			if(mapAreaParameters.spGear.coinText == null){mapAreaParameters.spGear.coinText =selectObj1.FindChild("PointIcon/Price").GetComponent<Text>();}
			if(mapAreaParameters.spGear.backCheckButton == null){mapAreaParameters.spGear.backCheckButton = selectObj1.FindChild("CheckButtonOff").GetComponent<Button>();}
			if(mapAreaParameters.spGear.frontCheckButton == null){mapAreaParameters.spGear.frontCheckButton = selectObj1.FindChild("CheckButtonOn").GetComponent<Button>();}

			// The putty and chip rows come from mapAreaOffset rather than recommendOffset;
			// ItemList2 and ItemList3 supply the prices at argList indices 1 and 2.
			Transform selectObj2 = RootBaseModel.mapAreaOffset.FindChild("MapAreaOffset/UseItemArea/ItemWindow/ItemList/ItemList2").transform;
			if(mapAreaParameters.zmcPutty.itemName == null){mapAreaParameters.zmcPutty.itemName = selectObj2.FindChild("Name").GetComponent<Text>();}
			if(mapAreaParameters.zmcPutty.itemDescription == null){mapAreaParameters.zmcPutty.itemDescription = selectObj2.FindChild("Description").GetComponent<Text>();}
			if(mapAreaParameters.zmcPutty.coinText == null){mapAreaParameters.zmcPutty.coinText =selectObj2.FindChild("PointIcon/Price").GetComponent<Text>();}
			if(mapAreaParameters.zmcPutty.backCheckButton == null){mapAreaParameters.zmcPutty.backCheckButton = selectObj2.FindChild("CheckButtonOff").GetComponent<Button>();}
			if(mapAreaParameters.zmcPutty.frontCheckButton == null){mapAreaParameters.zmcPutty.frontCheckButton = selectObj2.FindChild("CheckButtonOn").GetComponent<Button>();}

			Transform selectObj3 = RootBaseModel.mapAreaOffset.FindChild("MapAreaOffset/UseItemArea/ItemWindow/ItemList/ItemList3").transform;
			if(mapAreaParameters.gpChip.itemName == null){mapAreaParameters.gpChip.itemName = selectObj3.FindChild("Name").GetComponent<Text>();}
			if(mapAreaParameters.gpChip.itemDescription == null){mapAreaParameters.gpChip.itemDescription = selectObj3.FindChild("Description").GetComponent<Text>();}
			if(mapAreaParameters.gpChip.coinText == null){mapAreaParameters.gpChip.coinText = selectObj3.FindChild("PointIcon/Price").GetComponent<Text>();}
			if(mapAreaParameters.gpChip.backCheckButton == null){mapAreaParameters.gpChip.backCheckButton = selectObj3.FindChild("CheckButtonOff").GetComponent<Button>();}
			if(mapAreaParameters.gpChip.frontCheckButton == null){mapAreaParameters.gpChip.frontCheckButton = selectObj3.FindChild("CheckButtonOn").GetComponent<Button>();}

			// Next and Back each carry both an Image and a Button, so each path is searched twice.
			if(mapAreaParameters.nextMoveImage == null){mapAreaParameters.nextMoveImage = RootBaseModel.homeRoot.FindChild("HomeCanvas/MapAreaOffset/MapAreaOffset/OtherArea/Contents/NextButton").GetComponent<Image>();}
			if(mapAreaParameters.backMoveImage == null){mapAreaParameters.backMoveImage = RootBaseModel.homeRoot.FindChild("HomeCanvas/MapAreaOffset/MapAreaOffset/OtherArea/Contents/BackButton").GetComponent<Image>();}
			if(mapAreaParameters.nextMoveButton == null){mapAreaParameters.nextMoveButton = RootBaseModel.homeRoot.FindChild("HomeCanvas/MapAreaOffset/MapAreaOffset/OtherArea/Contents/NextButton").GetComponent<Button>();}
			if(mapAreaParameters.backMoveButton == null){mapAreaParameters.backMoveButton = RootBaseModel.homeRoot.FindChild("HomeCanvas/MapAreaOffset/MapAreaOffset/OtherArea/Contents/BackButton").GetComponent<Button>();}
			// PopUpWindow and CourseTpye are resolved here, well before the popup tab lookups near
			// the end that search under CourseTpye.
			if(courseParameters.PopUpWindow == null){courseParameters.PopUpWindow = RootBaseModel.recommendOffset.FindChild("PopUpWindow");}
			if(courseParameters.CourseTpye == null){courseParameters.CourseTpye = RootBaseModel.recommendOffset.FindChild("PopUpWindow/Top/CourseTpye");}
			// CourseSelectWindow must be set before the next three lines and the single-course tab
			// set, all of which search beneath it.
			if(courseParameters.CourseSelectWindow == null){courseParameters.CourseSelectWindow = RootBaseModel.recommendOffset.FindChild("CourseSelectWindow");}
			if(courseParameters.CourseSelectWindowInfoText == null){courseParameters.CourseSelectWindowInfoText = courseParameters.CourseSelectWindow.FindChild("Top/Contents/InfoText").GetComponent<Text>();}
			if(courseParameters.EventStartButton == null){courseParameters.EventStartButton = courseParameters.CourseSelectWindow.FindChild("Bottom/Buttons/DefaultButton");}
			if(courseParameters.CourseSelectImage == null){courseParameters.CourseSelectImage = courseParameters.CourseSelectWindow.FindChild("Top/Contents/DetailsImage/Image").GetComponent<Image>();}
			// The difficulty window comes first, then its buttons, its image and its tab set.
			if(courseParameters.CourseDifficultyWindow == null){courseParameters.CourseDifficultyWindow = RootBaseModel.recommendOffset.FindChild("CourseDifficultyWindow");}
			if(courseParameters.CourseDifficultyIntermediateButton == null){courseParameters.CourseDifficultyIntermediateButton = courseParameters.CourseDifficultyWindow.FindChild("Bottom/Buttons/Intermediate/Button");}
			if(courseParameters.CourseDifficultyIntermediateButtonOff == null){courseParameters.CourseDifficultyIntermediateButtonOff = courseParameters.CourseDifficultyWindow.FindChild("Bottom/Buttons/Intermediate/ButtonOff");}
			if(courseParameters.CourseDifficultySeniorButton == null){courseParameters.CourseDifficultySeniorButton = courseParameters.CourseDifficultyWindow.FindChild("Bottom/Buttons/Senior/Button");}
			if(courseParameters.CourseDifficultySeniorButtonOff == null){courseParameters.CourseDifficultySeniorButtonOff = courseParameters.CourseDifficultyWindow.FindChild("Bottom/Buttons/Senior/ButtonOff");}
			if(courseParameters.CourseDifficultyImage == null){courseParameters.CourseDifficultyImage = courseParameters.CourseDifficultyWindow.FindChild("Top/Contents/DetailsImage/Image").GetComponent<Image>();}
			if(courseParameters.EventDifficultyNormalTransform == null){courseParameters.EventDifficultyNormalTransform = courseParameters.CourseDifficultyWindow.FindChild("Top/CourseTpye/NormalCourse");}
			// Each tab reads On and Off from its parent Transform, then takes the Button from the
			// Off child; reordering these lines would dereference a Transform that is still null.
			if(courseParameters.EventDifficultyNormalOn == null){courseParameters.EventDifficultyNormalOn = courseParameters.EventDifficultyNormalTransform.FindChild("CourseOn");}
			if(courseParameters.EventDifficultyNormalOff == null){courseParameters.EventDifficultyNormalOff = courseParameters.EventDifficultyNormalTransform.FindChild("CourseOff");}
			if(courseParameters.EventDifficultyNormalButton == null){courseParameters.EventDifficultyNormalButton = courseParameters.EventDifficultyNormalOff.GetComponent<Button>();}
			if(courseParameters.EventDifficultyWeekTransform == null){courseParameters.EventDifficultyWeekTransform = courseParameters.CourseDifficultyWindow.FindChild("Top/CourseTpye/WeekCourse");}
			if(courseParameters.EventDifficultyWeekOn == null){courseParameters.EventDifficultyWeekOn = courseParameters.EventDifficultyWeekTransform.FindChild("CourseOn");}
			if(courseParameters.EventDifficultyWeekOff == null){courseParameters.EventDifficultyWeekOff = courseParameters.EventDifficultyWeekTransform.FindChild("CourseOff");}
			if(courseParameters.EventDifficultyWeekButton == null){courseParameters.EventDifficultyWeekButton = courseParameters.EventDifficultyWeekOff.GetComponent<Button>();}

			// CourseSelectWindows must come before EventSelectCourseParent and the multi-course
			// tab lookups.
			if(courseParameters.CourseSelectWindows == null){courseParameters.CourseSelectWindows = RootBaseModel.recommendOffset.FindChild("CourseSelectWindows");}
			if(courseParameters.EventSelectCourseParent == null){courseParameters.EventSelectCourseParent = courseParameters.CourseSelectWindows.FindChild("Top/Contents/CourseList/ScrollRect");}
			if(courseParameters.EventSingleNormalTransform == null){courseParameters.EventSingleNormalTransform = courseParameters.CourseSelectWindow.FindChild("Top/CourseTpye/NormalCourse");}
			if(courseParameters.EventSingleNormalOn == null){courseParameters.EventSingleNormalOn = courseParameters.EventSingleNormalTransform.FindChild("CourseOn");}
			if(courseParameters.EventSingleNormalOff == null){courseParameters.EventSingleNormalOff = courseParameters.EventSingleNormalTransform.FindChild("CourseOff");}
			if(courseParameters.EventSingleNormalButton == null){courseParameters.EventSingleNormalButton = courseParameters.EventSingleNormalOff.GetComponent<Button>();}
			if(courseParameters.EventSingleWeekTransform == null){courseParameters.EventSingleWeekTransform = courseParameters.CourseSelectWindow.FindChild("Top/CourseTpye/WeekCourse");}
			if(courseParameters.EventSingleWeekOn == null){courseParameters.EventSingleWeekOn = courseParameters.EventSingleWeekTransform.FindChild("CourseOn");}
			if(courseParameters.EventSingleWeekOff == null){courseParameters.EventSingleWeekOff = courseParameters.EventSingleWeekTransform.FindChild("CourseOff");}
			if(courseParameters.EventSingleWeekButton == null){courseParameters.EventSingleWeekButton = courseParameters.EventSingleWeekOff.GetComponent<Button>();}

			if(courseParameters.EventSelectsNormalTransform == null){courseParameters.EventSelectsNormalTransform = courseParameters.CourseSelectWindows.FindChild("Top/CourseTpye/NormalCourse");}
			if(courseParameters.EventSelectsNormalOn == null){courseParameters.EventSelectsNormalOn = courseParameters.EventSelectsNormalTransform.FindChild("CourseOn");}
			if(courseParameters.EventSelectsNormalOff == null){courseParameters.EventSelectsNormalOff = courseParameters.EventSelectsNormalTransform.FindChild("CourseOff");}
			if(courseParameters.EventSelectsNormalButton == null){courseParameters.EventSelectsNormalButton = courseParameters.EventSelectsNormalOff.GetComponent<Button>();}

			if(courseParameters.EventSelectsWeekTransform == null){courseParameters.EventSelectsWeekTransform = courseParameters.CourseSelectWindows.FindChild("Top/CourseTpye/WeekCourse");}
			if(courseParameters.EventSelectsWeekOn == null){courseParameters.EventSelectsWeekOn = courseParameters.EventSelectsWeekTransform.FindChild("CourseOn");}
			if(courseParameters.EventSelectsWeekOff == null){courseParameters.EventSelectsWeekOff = courseParameters.EventSelectsWeekTransform.FindChild("CourseOff");}
			if(courseParameters.EventSelectsWeekButton == null){courseParameters.EventSelectsWeekButton = courseParameters.EventSelectsWeekOff.GetComponent<Button>();}

			// The popup tabs are searched under CourseTpye, which was set near the top of this
			// method.
			if(courseParameters.NormalCourseTransform == null){courseParameters.NormalCourseTransform = courseParameters.CourseTpye.FindChild("NormalCourse");}
			if(courseParameters.NormalCourseOn == null){courseParameters.NormalCourseOn = courseParameters.NormalCourseTransform.FindChild("CourseOn");}
			if(courseParameters.NormalCourseOff == null){courseParameters.NormalCourseOff = courseParameters.NormalCourseTransform.FindChild("CourseOff");}
			if(courseParameters.NormalCourseButton == null){courseParameters.NormalCourseButton = courseParameters.NormalCourseOff.GetComponent<Button>();}
			if(courseParameters.WeekCourseTransform == null){courseParameters.WeekCourseTransform = courseParameters.CourseTpye.FindChild("WeekCourse");}
			if(courseParameters.WeekCourseOn == null){courseParameters.WeekCourseOn = courseParameters.WeekCourseTransform.FindChild("CourseOn");}
			if(courseParameters.WeekCourseOff == null){courseParameters.WeekCourseOff = courseParameters.WeekCourseTransform.FindChild("CourseOff");}
			if(courseParameters.WeekCourseButton == null){courseParameters.WeekCourseButton = courseParameters.WeekCourseOff.GetComponent<Button>();}
			if(courseParameters.EventCourse1Transform == null){courseParameters.EventCourse1Transform = courseParameters.CourseTpye.FindChild("EventCourse1");}
			if(courseParameters.EventCourse1On == null){courseParameters.EventCourse1On = courseParameters.EventCourse1Transform.FindChild("CourseOn");}
			if(courseParameters.EventCourse1Off == null){courseParameters.EventCourse1Off = courseParameters.EventCourse1Transform.FindChild("CourseOff");}
			if(courseParameters.EventCourse1Button == null){courseParameters.EventCourse1Button = courseParameters.EventCourse1Off.GetComponent<Button>();}

			if(courseParameters.CourseImage == null){courseParameters.CourseImage = RootBaseModel.recommendOffset.FindChild("PopUpWindow/Top/CourseImage").GetComponent<Image>();}
			if(courseParameters.MoveLeftImage == null){courseParameters.MoveLeftImage = RootBaseModel.recommendOffset.FindChild("PopUpWindow/Top/MoveButton/LeftMove").GetComponent<Image>();}
			if(courseParameters.MoveLeftButton == null){courseParameters.MoveLeftButton = RootBaseModel.recommendOffset.FindChild("PopUpWindow/Top/MoveButton/LeftMove").GetComponent<Button>();}
			if(courseParameters.MoveRightImage == null){courseParameters.MoveRightImage = RootBaseModel.recommendOffset.FindChild("PopUpWindow/Top/MoveButton/RightMove").GetComponent<Image>();}
			if(courseParameters.MoveRightButton == null){courseParameters.MoveRightButton = RootBaseModel.recommendOffset.FindChild("PopUpWindow/Top/MoveButton/RightMove").GetComponent<Button>();}
			// The event status and ranking parts are found by full path from recommendOffset, not
			// through the cached CourseSelectWindow.
			if(courseParameters.markObectRectTransform == null){courseParameters.markObectRectTransform = RootBaseModel.recommendOffset.FindChild("CourseSelectWindow/Top/Contents/Status/Back/MarkObject").GetComponent<RectTransform>();}
			if(courseParameters.markTransform == null){courseParameters.markTransform = RootBaseModel.recommendOffset.FindChild("CourseSelectWindow/Top/Contents/Status/Back/MarkObject/Mark").GetComponent<RectTransform>();}
			if(courseParameters.EventCourseNumText == null){courseParameters.EventCourseNumText = RootBaseModel.recommendOffset.FindChild("CourseSelectWindow/Top/Contents/Status/Back/Text").GetComponent<Text>();}
			if(courseParameters.EventCourseImage == null){courseParameters.EventCourseImage = RootBaseModel.recommendOffset.FindChild("CourseSelectWindow/Top/Contents/Status/Back/Front").GetComponent<Image>();}
			if(courseParameters.EventStatusBack == null){courseParameters.EventStatusBack = RootBaseModel.recommendOffset.FindChild("CourseSelectWindow/Top/Contents/Status/Back");}
			if(courseParameters.EventRankingStatus == null){courseParameters.EventRankingStatus = RootBaseModel.recommendOffset.FindChild("CourseSelectWindow/Top/Contents/Status/Ranking");}
			if(courseParameters.EventRankingBestTimeText == null){courseParameters.EventRankingBestTimeText = RootBaseModel.recommendOffset.FindChild("CourseSelectWindow/Top/Contents/Status/Ranking/Best/Text").GetComponent<Text>();}
			if(courseParameters.EventRankingBestTimeTitle == null){courseParameters.EventRankingBestTimeTitle = RootBaseModel.recommendOffset.FindChild("CourseSelectWindow/Top/Contents/Status/Ranking/Best/Title").GetComponent<Text>();}
			if(courseParameters.EventRankingRankNumText == null){courseParameters.EventRankingRankNumText = RootBaseModel.recommendOffset.FindChild("CourseSelectWindow/Top/Contents/Status/Ranking/Rank/Text").GetComponent<Text>();}
			if(courseParameters.EventRankingRankNumTitle == null){courseParameters.EventRankingRankNumTitle = RootBaseModel.recommendOffset.FindChild("CourseSelectWindow/Top/Contents/Status/Ranking/Rank/Title").GetComponent<Text>();}
			if(mapAreaParameters.RecommendedButtonText == null){mapAreaParameters.RecommendedButtonText = RootBaseModel.recommendOffset.FindChild("PopUpWindow/Bottom/Buttons/RecommendedButton/Text").GetComponent<Text>();}
			if(mapAreaParameters.DefaultButtonText == null){mapAreaParameters.DefaultButtonText = RootBaseModel.recommendOffset.FindChild("PopUpWindow/Bottom/Buttons/DefaultButton/Text").GetComponent<Text>();}
			// These lines and the two popups below have no null guard, so each call refreshes them
			// from the current hierarchy.
			homeFriendArea = RootBaseModel.homeRoot.FindChild("HomeCanvas/MapAreaOffset/MapAreaOffset/FriendArea");
			homeOtherArea = RootBaseModel.homeRoot.FindChild("HomeCanvas/MapAreaOffset/MapAreaOffset/OtherArea");
			homeShopArea = RootBaseModel.homeRoot.FindChild("HomeCanvas/MapAreaOffset/MapAreaOffset/ShopSelectArea");
			homeGachaArea = RootBaseModel.homeRoot.FindChild("HomeCanvas/MapAreaOffset/MapAreaOffset/GachaArea");
			homeOtherMoveArea = RootBaseModel.homeRoot.FindChild("HomeCanvas/MapAreaOffset/MapAreaOffset/OtherArea/Contents/Window/Buttons/ScrollRect");
			mapAreaParameters.eventPopup = RootBaseModel.homeUiCanvas.FindChild("BottomOffset/Buttons/Background/NextButton/eventPopup");
			mapAreaParameters.weeklyPopup = RootBaseModel.homeUiCanvas.FindChild("BottomOffset/Buttons/Background/NextButton/weeklyPopup");
		}
		/// <summary>
		/// 使用アイテム作成処理.
		/// </summary>
		protected Dictionary<string, bool> getGainItemInfo(out int consumption, List<TradeInitItem> argList)
		{
			// Maps each item key to whether its On check button is active and adds the chosen
			// prices into consumption. Key "1" is the gear, "2" the putty and "3" the chip, priced
			// by argList entries 0, 1 and 2. An entry is read only when its item is chosen.
			// Example: gear checked at 100, putty off and chip checked at 50 give
			// {"1":true,"2":false,"3":true} and a consumption of 150.
			Dictionary<string, bool> itemKindList = new Dictionary<string, bool>();
			// The out value starts at zero, so choosing no items reports no cost.
			consumption = 0;
			bool itemKind = false;
			// The event selection window has its own gear row, and any other course type reads the
			// popup row. IsActive is false when the On button's object is inactive in the
			// hierarchy or the component is disabled.
			if(eventCourseType == CourseType.EventCourseSelect) { itemKind = mapAreaParameters.eventspGear.frontCheckButton.IsActive();	} else { itemKind = mapAreaParameters.spGear.frontCheckButton.IsActive();	}
			// The three keys are distinct literals, so Add on this fresh dictionary cannot hit a
			// duplicate.
			itemKindList.Add ("1", itemKind ? true : false);
			if(itemKind) { consumption += argList[0].price; }
			// The putty and chip rows are the same for every course type.
			itemKind = mapAreaParameters.zmcPutty.frontCheckButton.IsActive ();
			itemKindList.Add ("2", itemKind ? true : false);
			if(itemKind) { consumption += argList[1].price; }
			itemKind = mapAreaParameters.gpChip.frontCheckButton.IsActive ();
			itemKindList.Add ("3", itemKind ? true : false);
			if(itemKind) { consumption += argList[2].price; }
			return itemKindList;
		}

		/// <summary>
		/// True when the held amount covers the price, equality included: 100 against 100 passes,
		/// 99 against 100 fails. Nothing is subtracted and neither value changes here.
		/// </summary>
		protected bool glodEnoughCheckAndCalculate(int userGlodOld, int itemPrice)
		{
			if(userGlodOld >= itemPrice) { return true; } else { return false; }
		}

		/// <summary>
		/// Reports whether vitalityOld is positive. The out value is 1 for any positive input and 0
		/// otherwise: 5 gives 1 and true, while 0 or -2 gives 0 and false.
		/// </summary>
		protected bool vitalityCheck(out int vitalityNew, int vitalityOld)
		{
			bool flag;
			if (vitalityOld > 0)
			{
				vitalityNew = 1;
				flag = true;
			}
			else
			{
				vitalityNew = 0;
				flag = false;
			}
			return flag;
		}

		/// <summary>
		/// Destroys every child under the multi-course ScrollRect, which MapAreainit must have
		/// resolved first. Unity defers Destroy to the end of the frame, so the children stay in
		/// place while the loop enumerates them and the parent empties only afterwards.
		/// </summary>
		protected void DeleteEventSelecrResult()
		{
			foreach (Transform childTransform in courseParameters.EventSelectCourseParent)
			{
				// Unity's overloaded null check also skips objects that were already destroyed.
				if(childTransform != null) { Destroy(childTransform.gameObject); }
			}
		}
		#endregion
	}
}
