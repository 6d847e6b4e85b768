/*
 * Holds the tutorial flag keys as string constants, grouped by the screen they belong to. Each
 * value is both a PlayerPrefs key and a prefab name used by TutorialLoad. TutorialLoad writes the
 * same strings as literals instead of reading these constants, so changing a value here breaks the
 * match with the stored keys, LanguageProcessing's switch cases and SetInstantTotorialObject's
 * exclusion list.
 */
namespace BrateRel.vt.root
{
	//===========================================================================
	/// <summary>
	/// チュートリアルの設定値 
	/// 説明 : 
	///  他のview 処理と内容がやや異なり、余り他の箇所で使いまわさない為に
	///  独自クラスとして作成した。
	///  値を参照する場所は、Scene/Tutorial を参照
	///  
	///  一応Modelとして設定
	/// </summary>
	//===========================================================================
	public class TutorialModel {
		
		//===========================================================================
		//  garageMainView
		//===========================================================================
		public const string garageMainView                      = "garageMainView";
		
		/// <summary>
		/// All four HomeViewTo keys are set to 1 by InitTotorialLoad. Inbox and Garage are cleared
		/// in groups by setTotorialInbox and setTotorialPartCompose. Gacha and Play are cleared
		/// when their prefab spawns or by a skip.
		/// </summary>
		public  const string  HomeViewToInbox	= "HomeViewToInbox";
		public  const string  HomeViewToGarage	= "HomeViewToGarage";
		public  const string  HomeViewToGacha	= "HomeViewToGacha";
		public  const string  HomeViewToPlay	= "HomeViewToPlay";

		/// <summary>
		/// Cleared together with the garage-return group in setTotorialGaraeHomeBack and by both
		/// skip methods.
		/// </summary>
		public  const string  HomeGarageBegin	= "HomeGarageBegin";

		public  const string  HomeGachaView	= "HomeGachaView";
		public  const string  HomeGachaView2	= "HomeGachaView2";
		public  const string  GachaView	= "GachaView";
		public  const string  GachaViewBegin	= "GachaViewBegin";
		public  const string  GachaViewEnd	= "GachaViewEnd";
		/// <summary>
		/// The only gacha key that neither setTotorialGacha nor the skip methods write to; it is
		/// cleared only when its prefab spawns.
		/// </summary>
		public  const string  GachaView4	= "GachaView4";
		public  const string  GiftInboxViewPopUp	= "GiftInboxViewPopUp";
		public  const string  GiftInboxViewClose	= "GiftInboxViewClose";

		//===========================================================================
		//machineMainView
		//===========================================================================
		public const string garageMachineChangeView    	 = "garageMachineChangeView";
		public const string garageMachineChangeView2		= "garageMachineChangeView2";
		

		//===========================================================================
		//  purchaseMachineView
		//===========================================================================
		public const string GaragePartChangeView   = "garagePartChangeView";
		/// <summary>
		/// These constant names start with an upper-case G, but their values keep the lower-case g
		/// that TutorialLoad's literals use. Compare keys by value, not by constant name.
		/// </summary>
		public const string GaragePartChangeView2 = "garagePartChangeView2";
        public const string GaragePartChangeView3 = "garagePartChangeView3";

		//===========================================================================
		//partsComposeView
		//===========================================================================
		public const string GaragePartComposeView              = "garagePartComposeView";
		public const string GaragePartComposeView2 		   = "garagePartComposeView2";
		public const string GaragePartComposeView3              = "garagePartComposeView3";
		public const string GaragePartComposeView4 		   = "garagePartComposeView4";
		public const string GaragePartComposeView5              = "garagePartComposeView5";
		public const string GaragePartComposeView6 		   = "garagePartComposeView6";

		/// <summary>
		/// Not in the part-compose group that setTotorialPartCompose clears. Its flag is cleared
		/// only when its prefab spawns.
		/// </summary>
		public const string GaragePartComposeTabView       = "garagePartComposeTabView";

		public const string GarageLastView              = "garageLastView";

		public const string GarageReturnHome               = "GarageReturnHome";

		//===========================================================================
		//机械
		//===========================================================================
		public const string garageMachineView          = "garageMachineView";
		//===========================================================================
		//机械Tab
		//===========================================================================
		public const string garageMachineSaleTab          = "garageMachineSale";
		/// <summary>
		/// The constant just above is named garageMachineSaleTab, but it holds "garageMachineSale",
		/// which is the key TutorialLoad sets and switches on.
		/// </summary>
		public const string garageMachineLimitTab          = "garageMachineLimitTab";

		//===========================================================================
		//パーツ
		//===========================================================================
		public const string garagePartsListView          = "garagePartsListView";

		//===========================================================================
		//パーツ合成
		//===========================================================================
		public const string garagePartsComposeButton          = "garagePartsComposeButton";

		//===========================================================================
		//パーツ説明
		//===========================================================================
		public const string garagePartsDetailButton          = "garagePartsDetailButton";

		//===========================================================================
		//mapArea
		//===========================================================================
		public const string mapAreaView					= "mapAreaView";

		//===========================================================================
		//shopView
		//===========================================================================
		public const string shopView     			     = "shopView";
		/// <summary>
		/// The three shop tab keys get extra handling in SetInstantTotorialObject: their Offset
		/// child is hidden while an object named shopView is active in the scene.
		/// </summary>
		public const string shopStarTab      			     = "shopStarTab";
		public const string shopGoldTab      			     = "shopGoldTab";
		public const string shopVitalityTab      			     = "shopVitalityTab";

		//===========================================================================
		//ガチャ
		//===========================================================================
		public const string nomalGachaView               = "nomalGachaView";
		/// <summary>
		/// The spelling "nomal" is the same in the constant's name and value, and must stay that
		/// way to match TutorialLoad's literal key and the prefab name.
		/// </summary>
		public const string premiumGachaView              = "premiumGachaView";
		
		//===========================================================================
		//チュートリアル名称
		//===========================================================================
		public const string TutorialName				= "TutorialName";
		
		//===========================================================================
		//チュートリアルレースリザルト
		//===========================================================================
		public const string RunResult					= "RunResult";
				
		
		
	}
}
