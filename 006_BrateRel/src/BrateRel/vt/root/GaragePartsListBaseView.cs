/*
 * Finds and caches the UI elements of the shared garage selection canvas, then fills their
 * captions with localized labels. initSelectView looks up each reference under
 * RootBaseModel.GarageCommonSelectCanvas by a fixed hierarchy path, but only when the field is
 * still null, so references assigned earlier are kept. Some fields it fills (holdNumber,
 * SelectPartData, sortButtonText) are inherited rather than declared here. InitLanguage runs at
 * the end of initSelectView because it dereferences the tab texts and the sell, clear and gold
 * transforms without null checks.
 */
using UnityEngine;
using UnityEngine.UI ;

namespace BrateRel.vt.root{
	public class GaragePartsListBaseView : BaseGaragePartsListView {

		public int tempPric;
    	/// <summary>
    	/// Both helper objects are created when the field is initialized, so initSelectView can
    	/// test partsTab's members without first checking partsTab itself.
    	/// </summary>
    	public GarageSaleSelectParams saleSelectParams = new GarageSaleSelectParams();
    	public PartsTab partsTab = new PartsTab ();
        public GameObject PartsBaseButton;
        public Transform sortButton;
        public Transform closeButton;
        public Transform scrollView;
        public Transform selectNoParts;
        public Transform selectNoMachine;
        public Transform selectClearButton;
        public Transform selectSellButton;
        public Transform getGold;
        public Transform partList;

		/// <summary>
		/// Groups the three tab buttons, their caption Text components, and tabButton, which is the
		/// parent container holding all three tabs.
		/// </summary>
		public class PartsTab
		{
	        public Transform tabListButton;
	        public Transform tabSellButton;
	        public Transform tabComposeButton;
	        public Transform tabButton;
	        public Text tabListText;
	        public Text tabSellText;
	        public Text tabComposeText;
		}
		//==================================================================================================================

        protected void initSelectView()
        {
      		// Every lookup follows this pattern, so a call does a search only for fields that are
      		// still null. For the Text fields, GetComponent is called directly on the FindChild
      		// result, so a missing path throws here instead of leaving the field null.
      		if (holdNumber == null)
      		{
			    holdNumber = RootBaseModel.GarageCommonSelectCanvas.
			                 FindChild("Offset/BackGround/Center/HoldNumber/Text").GetComponent<Text>();
		    }
            // A Transform lookup whose path is not found leaves the field null, so the next call
            // to initSelectView searches for it again.
            if (scrollView == null)
            {
                scrollView = RootBaseModel.GarageCommonSelectCanvas.
                             FindChild("Offset/BackGround/Center/Window/PartScrollView");
            }
            // This path lies under the PartScrollView object that scrollView points to.
            if (SelectPartData == null)
            {
                SelectPartData = RootBaseModel.GarageCommonSelectCanvas.
                                 FindChild("Offset/BackGround/Center/Window/PartScrollView/SelectPartData");
            }
            if (sortButton == null)
            {
                sortButton = RootBaseModel.GarageCommonSelectCanvas.
                             FindChild("Offset/Top/TabSorting");
            }
            if (sortButtonText == null)
            {
                sortButtonText = RootBaseModel.GarageCommonSelectCanvas.
			                 FindChild("Offset/Top/TabSorting/Text").GetComponent<Text>();
            }
            if (closeButton == null)
            {
                closeButton = RootBaseModel.GarageCommonSelectCanvas.
                              FindChild("Offset/BackGround/CloseButton");
            }
            if (selectNoParts == null)
            {
                selectNoParts = RootBaseModel.GarageCommonSelectCanvas.
                                FindChild("Offset/BackGround/Center/NoPart");
            }
            if (partList == null)
            {
                partList = RootBaseModel.GarageCommonSelectCanvas.
                                FindChild("Offset/Top/Title/Partlist");
            }
            if (selectClearButton == null)
            {
                selectClearButton = RootBaseModel.GarageCommonSelectCanvas.
                                    FindChild("Offset/BackGround/SelectClearButton");
            }
            if (selectSellButton == null)
            {
                selectSellButton = RootBaseModel.GarageCommonSelectCanvas.
                                   FindChild("Offset/BackGround/SelectSellButton");
            }
            if (getGold == null)
            {
                getGold = RootBaseModel.GarageCommonSelectCanvas.
                          FindChild("Offset/BackGround/GetGold");
            }
			// The tab lookups write into the shared partsTab instance, so the tab references stay
			// available to anything that reads partsTab later.
			if (partsTab.tabListButton == null)
			{
				partsTab.tabListButton = RootBaseModel.GarageCommonSelectCanvas.
											FindChild("Offset/Top/TabButton/TabList/Button");
			}
			if (partsTab.tabListText == null)
			{
				partsTab.tabListText = RootBaseModel.GarageCommonSelectCanvas.
										FindChild("Offset/Top/TabButton/TabList/Button/Text").GetComponent<Text>();
			}
			if (partsTab.tabSellButton == null)
			{
				partsTab.tabSellButton = RootBaseModel.GarageCommonSelectCanvas.
											FindChild("Offset/Top/TabButton/TabSell/Button");
			}
			if (partsTab.tabSellText == null)
			{
				partsTab.tabSellText = RootBaseModel.GarageCommonSelectCanvas.
										FindChild("Offset/Top/TabButton/TabSell/Button/Text").GetComponent<Text>();
			}
			if (partsTab.tabComposeButton == null)
			{
				partsTab.tabComposeButton = RootBaseModel.GarageCommonSelectCanvas.
											FindChild("Offset/Top/TabButton/TabCompose/Button");
			}
			if (partsTab.tabComposeText == null)
			{
				partsTab.tabComposeText = RootBaseModel.GarageCommonSelectCanvas.
										FindChild("Offset/Top/TabButton/TabCompose/Button/Text").GetComponent<Text>();
			}
			if (partsTab.tabButton == null)
			{
				partsTab.tabButton = RootBaseModel.GarageCommonSelectCanvas.
											FindChild("Offset/Top/TabButton");
			}

			// This call must stay after every lookup above, because InitLanguage reads the fields
			// those lookups fill in.
			InitLanguage ();
		}

		/// <summary>
		/// Sets the text on each call and fetches child Text components by name ("Text", "Title")
		/// each time rather than caching them. It throws if any referenced field is still null.
		/// </summary>
		protected void InitLanguage()
		{
			//タブ切り替え
			//コンポーネント
			partsTab.tabComposeText.text = LabelUtils.GetLabel("Garage_00000005");
			//パーツリスト
			partsTab.tabListText.text = LabelUtils.GetLabel("Garage_00000074");
			//売却
			partsTab.tabSellText.text = LabelUtils.GetLabel("Garage_00000010");

			//パーツ売却ボタン
			selectSellButton.FindChild ("Text").GetComponent<Text>().text = LabelUtils.GetLabel ("Garage_00000075");
			//選択をクリア
			selectClearButton.FindChild("Text").GetComponent<Text>().text = LabelUtils.GetLabel ("Garage_00000076");
			//売却ゴールド
			getGold.FindChild ("Title").GetComponent<Text>().text = LabelUtils.GetLabel ("Garage_00000077");
		}

	}
}
