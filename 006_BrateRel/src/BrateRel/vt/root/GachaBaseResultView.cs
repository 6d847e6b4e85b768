/*
 * Resolves and caches references to the single-result, multi-result, rarity-star, draw-animation
 * and selection-tab UI objects by walking fixed child paths under canvases exposed by
 * RootBaseModel. It also provides helpers that the result views use to show a draw. GachaInit has
 * to run before the title helper, because that helper toggles the title Transforms that GachaInit
 * fills. Inside GachaInit, the animation root is resolved before anything else, since every
 * animation lookup is relative to it or to its Machine child. The other helpers pick the higher
 * rarity, dispatch a rarity-dependent voice event, enable one result title, and hand control back
 * to the GachaView under GachaContextRoot.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using System.Text;

namespace BrateRel.vt.root
{
	public class GachaBaseResultView:GachaBaseView
	{
		protected GachaUpdateModel gachaUpdateModel;
		
		#region OnceResultView
		[SerializeField]
		protected OnceGachaResult onceGachaResult;
		/// <summary>
		/// Widgets of the single-draw result screen; GachaInit fills every field from
		/// OnceGachaResultCanvas.
		/// </summary>
		protected class OnceGachaResult
		{
			public Text itemRarity;
			public Text itemuName;
			public Text itemDescription;
			public Image itemIcon;
			public Text cancelButtonText;
			public Text RetryButtonText;
			public Transform specialMark;
		}
		#endregion
		
		#region MultiResultView
		[SerializeField]
		protected List<GachaGroupResult> groupGachaResult;
		/// <summary>
		/// One slot of the multi-draw grid; GachaInit builds 11 of these, slot i coming from the
		/// canvas child "Parts" followed by i.
		/// </summary>
		protected class GachaGroupResult
		{
			public Image itemIcon;
			public Text itemRarity;
			public Transform gachaView;
		}
		
		[SerializeField]
		protected ContinuityGachaResultParameters groupGachaResultItem;
		protected class ContinuityGachaResultParameters
		{
			public Text cancelButtonText;
			public Text RetryButtonText;
			public Transform GachaViewCenter;
		}
		#endregion
		
		#region ResultStar
		[SerializeField]
		protected GachaRareResult gachaRareResult;
		/// <summary>
		/// The five star objects in the single-draw name window, looked up as Star01 to Star05.
		/// </summary>
		protected class GachaRareResult
		{
			public GameObject star1;
			public GameObject star2;
			public GameObject star3;
			public GameObject star4;
			public GameObject star5;
		}
		#endregion
		
		#region GachaAnimation
		[SerializeField]
		protected GachaAnimationEffectStatus gachaAnimationEffectStatus;
		protected class GachaAnimationEffectStatus
		{
			public int state = 0;
			public int maxState = 1;
		}
		
		[SerializeField]
		protected GachaAnimationEffect gachaAnimationEffect;
		/// <summary>
		/// References inside the draw animation; apart from GachaAnimationPrefab itself, each is
		/// found under that prefab, its Machine child, or an object already resolved from those.
		/// </summary>
		protected class GachaAnimationEffect
		{
			///ガシャアニメーション
			public Transform GachaAnimationPrefab;//ガシャアニメーションprefab
			public Animator animatorOfGachaAnimationPrefab;//ガシャアニメーションprefabのAnimator
			//マシンアニメーション
			public Transform GachaAnimationMachinePrefab;//マシンアニメーションprefab
			public Animator animatorOfGachaAnimationMachinePrefab;//マシンアニメーションprefabのAnimator
			//カラーONとカラーOFFの生成
			public Transform GachaAnimationImagePrefab;//カラーONとカラーOFFのImageのprefabの親
			public Transform BackGroundN;//カラーOFF
			public Transform BackGroundR;//カラーOFF
			public Transform BackGroundSR;//カラーOFF
			public Transform BackGroundSSR;//カラーOFF
			//ロゴ画像
			public Image LogoWindow;//ロゴ画像のWindow
			public Image Logo;//ロゴ
			//マシンのシャドウ
			public Image MachineShadow;//マシンのシャドウ
			public Image MachineShadowSecond;

			//リザルトマシンの表示シーケンス用
			public Image MachineShadowImage;
			public Image MachineShadowSecondImage;
			//定型色の表示シーケンス用
			public Image MachineSingleColor;
			public Image MachineColor;

			//☆の生成
			public Transform star1;//★1のprefabの親
			public Transform star2;//★2のprefabの親
			public Transform star3;//★3のprefabの親
			public Transform star4;//★4のprefabの親
			public Transform star5;//★5のprefabの親

			//ランダムゾーンのランダム処理
			public Transform MachineSet;//マシンの親
			public Transform PartsSet;//パーツの親
			/// <summary>
			/// Both arrays hold 10 slots, so RandomZoneChildren must stay at 10 or less or the fill
			/// loops in GachaInit index past the end.
			/// </summary>
			public Image[] RandomZoneMachine = new Image[10];//マシンのIcon
			public Image[] RandomZoneParts = new Image[10];//パーツのIcon

			//レアリティの透過
			public Transform RareImage; //Rレアリティの親
			public Transform SRImage; //SRレアリティの親
			public Transform SSRImage; //SSRレアリティの親

			/// <summary>
			/// These use the three-argument Color constructor, so alpha stays 1; they are fixed
			/// tints for the N, R, SR and SSR rarities.
			/// </summary>
			public Color NormalColor = new Color (1,0.04f,1);//マシンアニメーションのレアリティ:N
			public Color RareColor = new Color (0.5f,1f,1);     //マシンアニメーションのレアリティ　:R
			public Color SRColor = new Color (1f,0.43f,0.30f);	 //マシンアニメーションのレアリティ　:SR
			public Color SSRColor = new Color (1f,0.89f,0.3f); //マシンアニメーションのレアリティ　:SSR
		}
		#endregion
		
		#region GachaRandomZone
		public Transform normalGachaEventButton;
		public Transform premiumGachaEventButton;
		
		/// <summary>
		/// Number of ItemN children read from each of MachineSet and PartsSet; with the default of
		/// 10, Item0 to Item9 are read.
		/// </summary>
		public int RandomZoneChildren = 10;
		#endregion
		
		#region ResultTitle
		public Transform partsTitile;
		public Transform machineTitile;
		
		public Transform morePartsTitile;
		public Transform moreMachineTitile;
		public Transform getTitile;
		#endregion

		public Transform specialParts;//Parts(Special)のアイコン

		/// <summary>
		/// Resolves every UI reference by path, then localizes the multi-draw buttons.
		/// </summary>
		protected void GachaInit(){
			// The holders are recreated here, so their reference fields start as null and each
			// lookup below runs on every call, replacing earlier references. The view's own public
			// Transforms (titles, tab buttons, specialParts) are not reset, so their lookups only
			// fill the ones still unassigned.
			onceGachaResult = new OnceGachaResult();
			groupGachaResult = new List<GachaGroupResult>();
			groupGachaResultItem = new ContinuityGachaResultParameters();
			gachaRareResult = new GachaRareResult();
			gachaAnimationEffectStatus = new GachaAnimationEffectStatus ();
			gachaAnimationEffect = new GachaAnimationEffect ();
			
			#region OnceResult
			if(onceGachaResult.itemRarity == null){
				// FindChild returns null for a missing path, and GetComponent on that null throws,
				// so a renamed child in the canvas stops GachaInit at that lookup.
				onceGachaResult.itemRarity = RootBaseModel.OnceGachaResultCanvas.FindChild("Offset/Background/Center/MessageWindow/NameWindow/Star/Text").GetComponent<Text>();
			}
			if(onceGachaResult.itemuName == null){
				onceGachaResult.itemuName = RootBaseModel.OnceGachaResultCanvas.FindChild("Offset/Background/Center/MessageWindow/NameWindow/Name/Text").GetComponent<Text>();
			}
			if(onceGachaResult.itemDescription == null){
				onceGachaResult.itemDescription = RootBaseModel.OnceGachaResultCanvas.FindChild("Offset/Background/Center/MessageWindow/DescriptionWindow/Text").GetComponent<Text>();
			}
			if(onceGachaResult.itemIcon == null){
				onceGachaResult.itemIcon = RootBaseModel.OnceGachaResultCanvas.FindChild("Offset/Background/Center/PartWindow/Window/Icon").GetComponent<Image>();
			}
			if(onceGachaResult.cancelButtonText == null){
				onceGachaResult.cancelButtonText = RootBaseModel.OnceGachaResultCanvas.FindChild("Offset/Background/Bottom/Cancel/Button/Text").GetComponent<Text>();
			}
			if(onceGachaResult.RetryButtonText == null){
				onceGachaResult.RetryButtonText = RootBaseModel.OnceGachaResultCanvas.FindChild("Offset/Background/Bottom/Retry/Button/Text").GetComponent<Text>();
			}
			if(onceGachaResult.specialMark == null) {
				onceGachaResult.specialMark = RootBaseModel.OnceGachaResultCanvas.FindChild("Offset/Background/Center/PartWindow/Window/Special");
			}
			#endregion
			
			#region Rare
			if(gachaRareResult.star1 == null){
				gachaRareResult.star1 = RootBaseModel.OnceGachaResultCanvas.FindChild("Offset/Background/Center/MessageWindow/NameWindow/Star/Icon/Star01").gameObject;
			}
			if(gachaRareResult.star2 == null){
				gachaRareResult.star2 = RootBaseModel.OnceGachaResultCanvas.FindChild("Offset/Background/Center/MessageWindow/NameWindow/Star/Icon/Star02").gameObject;
			}
			if(gachaRareResult.star3 == null){
				gachaRareResult.star3 = RootBaseModel.OnceGachaResultCanvas.FindChild("Offset/Background/Center/MessageWindow/NameWindow/Star/Icon/Star03").gameObject;
			}
			if(gachaRareResult.star4 == null){
				gachaRareResult.star4 = RootBaseModel.OnceGachaResultCanvas.FindChild("Offset/Background/Center/MessageWindow/NameWindow/Star/Icon/Star04").gameObject;
			}
			if(gachaRareResult.star5 == null){
				gachaRareResult.star5 = RootBaseModel.OnceGachaResultCanvas.FindChild("Offset/Background/Center/MessageWindow/NameWindow/Star/Icon/Star05").gameObject;
			}
			#endregion
			
			#region ResultTitle
			if(machineTitile == null){
				machineTitile = RootBaseModel.OnceGachaResultCanvas.FindChild("Offset/Background/Top/MachineTitle");
			}
			if(partsTitile == null){
				partsTitile = RootBaseModel.OnceGachaResultCanvas.FindChild("Offset/Background/Top/PartsTitle");
			}
			if(moreMachineTitile == null){
				moreMachineTitile = RootBaseModel.ContinuityGachaResultCanvas.FindChild("Offset/Background/Top/MachineTitle");
			}
			if(morePartsTitile == null){
				morePartsTitile = RootBaseModel.ContinuityGachaResultCanvas.FindChild("Offset/Background/Top/PartsTitle");
			}
			if(getTitile == null){
				getTitile = RootBaseModel.ContinuityGachaResultCanvas.FindChild("Offset/Background/Top/GetTitle");
			}
			#endregion
			
			#region ContinuityResult
			if(groupGachaResultItem.cancelButtonText == null){
				groupGachaResultItem.cancelButtonText = RootBaseModel.ContinuityGachaResultCanvas.FindChild("Offset/Background/Bottom/Cancel/Button/Text").GetComponent<Text>();
			}
			if(groupGachaResultItem.RetryButtonText == null){
				groupGachaResultItem.RetryButtonText = RootBaseModel.ContinuityGachaResultCanvas.FindChild("Offset/Background/Bottom/Retry/Button/Text").GetComponent<Text>();
			}
			if(groupGachaResultItem.GachaViewCenter == null) {
				groupGachaResultItem.GachaViewCenter = RootBaseModel.ContinuityGachaResultCanvas.FindChild("Offset/Background/Center");
			}

			
			// Creates 11 slots, Parts0 to Parts10. For i = 4, the icon path is
			// "Offset/Background/Center/Parts4/Window/Icon". The list was replaced above, so it
			// holds exactly 11 entries after each call.
			for(int i = 0 ; i < 11; i++) {
				var gachaGroupResultElement = new GachaGroupResult();
				gachaGroupResultElement.itemIcon = RootBaseModel.ContinuityGachaResultCanvas.FindChild(new StringBuilder("Offset/Background/Center/Parts").Append(i.ToString()).Append("/Window/Icon").ToString()).GetComponent<Image>();
				gachaGroupResultElement.itemRarity = RootBaseModel.ContinuityGachaResultCanvas.FindChild(new StringBuilder("Offset/Background/Center/Parts").Append(i.ToString()).Append("/Window/Star/Text").ToString()).GetComponent<Text>();
				gachaGroupResultElement.gachaView = RootBaseModel.ContinuityGachaResultCanvas.FindChild(new StringBuilder("Offset/Background/Center/Parts").Append(i.ToString()).ToString());
				groupGachaResult.Add(gachaGroupResultElement);
			}
			
			// Must follow the button-text lookups above, because it writes into those Text
			// components.
			this.InitUILocalization();
			#endregion
			
			#region GachaAnimation
			if (gachaAnimationEffect.GachaAnimationPrefab == null) {
				// Resolved first: the Animator, the Machine and Image children, and through them
				// every later animation reference depend on this Transform.
				gachaAnimationEffect.GachaAnimationPrefab = RootBaseModel.GachaAnimationCavas.FindChild ("Offset/GachaAnimation");
			}
			if (gachaAnimationEffect.animatorOfGachaAnimationPrefab == null) {
				gachaAnimationEffect.animatorOfGachaAnimationPrefab = gachaAnimationEffect.GachaAnimationPrefab.GetComponent<Animator> ();
			}

			if (gachaAnimationEffect.GachaAnimationMachinePrefab == null) {
				gachaAnimationEffect.GachaAnimationMachinePrefab = gachaAnimationEffect.GachaAnimationPrefab.FindChild ("Machine");
			}
			
			if (gachaAnimationEffect.GachaAnimationImagePrefab == null) {
				gachaAnimationEffect.GachaAnimationImagePrefab = gachaAnimationEffect.GachaAnimationPrefab.FindChild ("Image");
			}

			if (gachaAnimationEffect.BackGroundN == null) {
				gachaAnimationEffect.BackGroundN = gachaAnimationEffect.GachaAnimationImagePrefab.FindChild ("BackGroundN");
			}

			if (gachaAnimationEffect.BackGroundR == null) {
				gachaAnimationEffect.BackGroundR = gachaAnimationEffect.GachaAnimationImagePrefab.FindChild ("BackGroundR");
			}

			if (gachaAnimationEffect.BackGroundSR == null) {
				gachaAnimationEffect.BackGroundSR = gachaAnimationEffect.GachaAnimationImagePrefab.FindChild ("BackGroundSR");
			}

			if (gachaAnimationEffect.BackGroundSSR == null) {
				gachaAnimationEffect.BackGroundSSR = gachaAnimationEffect.GachaAnimationImagePrefab.FindChild ("BackGroundSSR");
			}
			
			if (gachaAnimationEffect.animatorOfGachaAnimationMachinePrefab == null) {
				gachaAnimationEffect.animatorOfGachaAnimationMachinePrefab = gachaAnimationEffect.GachaAnimationMachinePrefab.GetComponent<Animator> ();
			}
			
			if (gachaAnimationEffect.LogoWindow == null) {
				gachaAnimationEffect.LogoWindow = gachaAnimationEffect.GachaAnimationMachinePrefab.FindChild ("LogoWindow").GetComponent<Image>();
			}
			if (gachaAnimationEffect.Logo == null) {
				gachaAnimationEffect.Logo = gachaAnimationEffect.LogoWindow.transform.FindChild ("Logo").GetComponent<Image>();
			}
			
			if (gachaAnimationEffect.MachineShadow == null) {
				gachaAnimationEffect.MachineShadow = gachaAnimationEffect.GachaAnimationMachinePrefab.FindChild ("MachineShadow").GetComponent<Image>();
			}
			if (gachaAnimationEffect.MachineShadowSecond == null) {
				gachaAnimationEffect.MachineShadowSecond = gachaAnimationEffect.GachaAnimationMachinePrefab.FindChild ("MachineShadowSecond").GetComponent<Image>();
			}
			//定型色の表示シーケンス用
			if (gachaAnimationEffect.MachineSingleColor == null) {
				gachaAnimationEffect.MachineSingleColor = gachaAnimationEffect.GachaAnimationMachinePrefab.FindChild ("MachineSingleColor").GetComponent<Image>();
			}
			if (gachaAnimationEffect.MachineColor == null) {
				gachaAnimationEffect.MachineColor = gachaAnimationEffect.GachaAnimationMachinePrefab.FindChild ("MachineColor").GetComponent<Image>();
			}
			if (gachaAnimationEffect.star1 == null) {
				gachaAnimationEffect.star1 = gachaAnimationEffect.GachaAnimationMachinePrefab.FindChild ("Stars/Star1");
			}
			if (gachaAnimationEffect.star2 == null) {
				gachaAnimationEffect.star2 = gachaAnimationEffect.GachaAnimationMachinePrefab.FindChild ("Stars/Star2");
			}
			if (gachaAnimationEffect.star3 == null) {
				gachaAnimationEffect.star3 = gachaAnimationEffect.GachaAnimationMachinePrefab.FindChild ("Stars/Star3");
			}
			if (gachaAnimationEffect.star4 == null) {
				gachaAnimationEffect.star4 = gachaAnimationEffect.GachaAnimationMachinePrefab.FindChild ("Stars/Star4");
			}
			if (gachaAnimationEffect.star5 == null) {
				gachaAnimationEffect.star5 = gachaAnimationEffect.GachaAnimationMachinePrefab.FindChild ("Stars/Star5");
			}
			if (gachaAnimationEffect.MachineSet == null) {
				gachaAnimationEffect.MachineSet = gachaAnimationEffect.GachaAnimationMachinePrefab.FindChild ("RandomZone/MachineSet");
			}
			if (gachaAnimationEffect.PartsSet == null) {
				gachaAnimationEffect.PartsSet = gachaAnimationEffect.GachaAnimationMachinePrefab.FindChild ("RandomZone/PartsSet");
			}

			//リザルトマシンの表示シーケンス用
			if (gachaAnimationEffect.MachineShadowImage == null) {
				// Needs MachineShadow and MachineShadowSecond resolved above, since each Image is
				// a child of those objects.
				gachaAnimationEffect.MachineShadowImage = gachaAnimationEffect.MachineShadow.transform.FindChild ("Image").GetComponent<Image>();
			}			
			if (gachaAnimationEffect.MachineShadowSecondImage == null) {
				gachaAnimationEffect.MachineShadowSecondImage = gachaAnimationEffect.MachineShadowSecond.transform.FindChild ("Image").GetComponent<Image>();
			}
			// For i = 3, this takes MachineSet's child "Item3", then its "Image" child. The parts
			// loop below does the same under PartsSet.
			for (int i = 0; i < RandomZoneChildren; i++) {
				if (gachaAnimationEffect.RandomZoneMachine[i] == null) {
					gachaAnimationEffect.RandomZoneMachine[i] = gachaAnimationEffect.MachineSet.FindChild ("Item" + i).FindChild ("Image").GetComponent<Image>();
				}
			}
			for (int i = 0; i < RandomZoneChildren; i++) {
				if (gachaAnimationEffect.RandomZoneParts[i] == null) {
					gachaAnimationEffect.RandomZoneParts[i] = gachaAnimationEffect.PartsSet.FindChild ("Item" + i).FindChild ("Image").GetComponent<Image>();
				}
			}
			//レアリティの透過
			if (gachaAnimationEffect.RareImage == null) {
				gachaAnimationEffect.RareImage = gachaAnimationEffect.GachaAnimationMachinePrefab.FindChild ("RareImage/Rare");
			}
			if (gachaAnimationEffect.SRImage == null) {
				gachaAnimationEffect.SRImage = gachaAnimationEffect.GachaAnimationMachinePrefab.FindChild ("RareImage/SR");
			}
			if (gachaAnimationEffect.SSRImage == null) {
				gachaAnimationEffect.SSRImage = gachaAnimationEffect.GachaAnimationMachinePrefab.FindChild ("RareImage/SSR");
			}
			if (specialParts == null) {
				specialParts = gachaAnimationEffect.GachaAnimationMachinePrefab.FindChild ("SpecialPartsIcon");
			}
			#endregion
			
			#region GachaRandomZone
			// These two Limited tab buttons come from the normal and premium selection canvases,
			// not from the result canvases.
			if(normalGachaEventButton == null){
				normalGachaEventButton = RootBaseModel.NormalGachaSelectCanvas.FindChild("Offset/Background/Top/TabButton/Limited");
			}	
			if(premiumGachaEventButton == null){
				premiumGachaEventButton = RootBaseModel.PremiumGachaSelectCanvas.FindChild("Offset/Background/Top/TabButton/Limited");
			}	
			#endregion
		}

		/// <summary>
		/// Writes the localized cancel and retry labels onto the multi-draw buttons. Null
		/// references are skipped, and the single-draw button texts are not touched here.
		/// </summary>
		private void InitUILocalization(){
			if (groupGachaResultItem.cancelButtonText != null) {
				groupGachaResultItem.cancelButtonText.text = LabelUtils.GetLabel("Gacha_00000012");
			}
			if (groupGachaResultItem.RetryButtonText != null) {
				groupGachaResultItem.RetryButtonText.text = LabelUtils.GetLabel("Gacha_00000013");
			}
		}
		
		/// <summary>
		/// ☆スターのレアリティを判定して、星の数をセット
		/// </summary>
		/// <param name="rare">Rare.</param>
		/// <param name="checker">Checker.</param>
		protected int RareCheck(int rare,int checker){
			// Returns the larger of the two, and checker on a tie; for example, RareCheck(3, 5)
			// gives 5. Passing each result's rarity with the previous return as checker yields the
			// highest rarity seen.
			return rare > checker ? rare : checker;
		}
		/// <summary>
		/// レアリティに応じて、ボイスを再生する
		/// </summary>
		/// <param name="rare">Rare.</param>
		protected void NomalGachaSoundPlay(int rare){
			// Maps rarity 4 to branch 1 and 5 to branch 2. Any other value, including 0, 1 to 3 or
			// anything above 5, takes branch 0.
			int senerio = 0;
			if (rare == 4) {
				senerio = 1;
			} else if (rare == 5) {
				senerio = 2;
			} else {
				senerio = 0;
			}
			
			switch (senerio) {
				case 0:
					// Random.Range with int arguments excludes the upper bound, so the roll is 0,
					// 1 or 2, and each value dispatches a different voice id.
					switch(UnityEngine.Random.Range(0,3))
					{
					case 0: dispatcher.Dispatch ("PlayVoice", "027"); break;
					case 1: dispatcher.Dispatch ("PlayVoice", "028"); break;
					case 2: dispatcher.Dispatch ("PlayVoice", "029"); break;
					}
					break;
				case 1:
					switch(UnityEngine.Random.Range(0,3))
					{
					case 0: dispatcher.Dispatch ("PlayVoice", "030"); break;
					case 1: dispatcher.Dispatch ("PlayVoice", "032"); break;
					}	
					break;
				case 2:
					switch(UnityEngine.Random.Range(0,3))
					{
					case 0: dispatcher.Dispatch ("PlayVoice", "031"); break;
					case 1: dispatcher.Dispatch ("PlayVoice", "032"); break;
					}		
					break;
			}
		}
		
		/// <summary>
		/// ガシャの結果による、タイトルを各種を有効にする
		/// </summary>
		/// <param name="gachaResModel">Gacha res model.</param>
		/// <param name="gachaUpdateModel">Gacha update model.</param>
		protected void initGachaResultTitle(GachaResultModel gachaResModel,GachaUpdateModel gachaUpdateModel){
			
			// Hides all five titles first so a title left on by an earlier draw cannot stay
			// visible. The switch then re-enables at most one, and any pattern not listed leaves
			// them all hidden.
			ComponentUtils.SetActiveTransform(partsTitile,false);
			ComponentUtils.SetActiveTransform(machineTitile,false);
			ComponentUtils.SetActiveTransform(morePartsTitile,false);
			ComponentUtils.SetActiveTransform(moreMachineTitile,false);
			ComponentUtils.SetActiveTransform(getTitile,false);
			
			// This switches on the parameter, which hides the gachaUpdateModel field of the same
			// name.
			switch(gachaUpdateModel.delicateType){
				case DelicatePattern.MachineOnceFirst:
				case DelicatePattern.MachineOnce:
					ComponentUtils.SetActiveTransform(machineTitile,true);
					break;
				case DelicatePattern.MachineContinuityFirst:
				case DelicatePattern.MachineContinuity:
					ComponentUtils.SetActiveTransform(moreMachineTitile,true);
					break;
				case DelicatePattern.PartsOnceFirst:
				case DelicatePattern.PartsOnce:
					ComponentUtils.SetActiveTransform(partsTitile,true);
					break;
				case DelicatePattern.PartsContinuityFirst:
				case DelicatePattern.PartsContinuity:
					ComponentUtils.SetActiveTransform(morePartsTitile,true);
					break;
				case DelicatePattern.NormalFree:
				case DelicatePattern.NormalOnce:
					// A machine list that is null or empty falls back to the parts title.
					if(gachaResModel.gachaMachineList != null && gachaResModel.gachaMachineList.Count > 0){
						ComponentUtils.SetActiveTransform(machineTitile,true);
					}else{
						ComponentUtils.SetActiveTransform(partsTitile,true);
					}
					break;
				case DelicatePattern.NormalContinuity:
					// Continuity draws of the normal type always show the generic get title,
					// whatever was drawn.
					ComponentUtils.SetActiveTransform(getTitile,true);
					break;
			}
		}
		/// <summary>
		/// The gacha again confirm view.
		/// </summary>
		protected void GachaAgainConfirmView(){
			
			// Passes the singleton's current gachaUpdateModel to the GachaView, not this view's
			// field.
			GachaView gView = RootBaseModel.GachaContextRoot.FindChild("View/GachaView").GetComponent<GachaView>();
			gView.AssetBundleOverCheck(HomeManageSingleton.Instance().gachaUpdateModel);
		}
		/// <summary>
		/// The gacha view back.
		/// </summary>
		protected void GachaViewBack(){
			// The as cast gives null when gachaModel is not a GachaModel, and that null is passed
			// on unchanged.
			GachaModel gModel = HomeManageSingleton.Instance().homeManageModel.gachaModel as GachaModel;
			GachaView gView = RootBaseModel.GachaContextRoot.FindChild("View/GachaView").GetComponent<GachaView>();
			gView.SetGachaViewInitData(gModel);
		}
	}
}
