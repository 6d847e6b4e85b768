/*
 * Fills the garage machine UI from machine records: the main machine display, cards in a
 * selectable machine list, cards in a limit list, and an owned-count label. Each card method
 * writes the record's fields into fixed child paths under the card, shows or hides its buttons for
 * the current mode, and wires the Button clicks to a GarageButtonHandle on the card. The handle
 * gets the machine's ids, so its click methods know which machine was pressed. A card can be set
 * up more than once: the handle is added only the first time, and later calls first remove the
 * listeners the same mode would add. The string fields supply the button labels.
 */
using UnityEngine;
using System.Linq;
using UnityEngine.UI;


namespace BrateRel.vt.root
{
    public class BaseGarageMachineListView : GarageBaseView
    {
        /// <summary>
        /// Holds the labels and controls of one machine selection panel. Each of the four instances
        /// below starts with every reference null.
        /// </summary>
        [HideInInspector]
        public class SelectMachineData
        {
            public Text getGold;
            public Text holdNumber;
            public Text sortButtonText;
            public Text exeButtonText;
            public Text levelText;
            public Text payGoldText;
            public Text getExpText;
            public Transform scrollView;
            public Transform sortButton;
            public Transform closeButton;
            public Transform getGoldButton;
            public Transform SelectSellButton;
            public Transform SelectClearButton;
        }
        /// <summary>
        /// setMainMachineValue reads Image and Text components from these transforms and looks for
        /// children named Star1 to Star5 under MainMachineRare.
        /// </summary>
        public class MainMachine
        {
            public Transform MainMachineIcon;
            public Transform MainMachineLevel;
            public Transform MainMachineRare;
            public Transform MainMachineName;
        }
        /// <summary>
        /// This class itself uses only SelectLimitMachineData from these roots, as the content
        /// whose width setMachineLimitList sets.
        /// </summary>
        public Transform SelectChangeMachineData;
        public Transform SelectSaleComposeMachineData;
        public Transform SelectLimitMachineData;
        public Transform SelectComposeMatMachineData;
        public Transform SelectNoMachine;
        public SelectMachineData selectMachine = new SelectMachineData();
        public SelectMachineData saleComposeMachine = new SelectMachineData();
        public SelectMachineData limitMachine = new SelectMachineData();
        public SelectMachineData composeMatMachine = new SelectMachineData();

        public MainMachine mainMachine = new MainMachine();
        /// <summary>
        /// setSelectMachineList writes these onto each card. detailButtonText goes on every card;
        /// the select button gets selectButtonText in ComposeMatSelect and setButtonText in every
        /// other tab.
        /// </summary>
        public string detailButtonText = string.Empty;
        public string setButtonText = string.Empty;
        public string selectButtonText = string.Empty;
        public string saleButtonText = string.Empty;
        
        /// <summary>
        /// Finds the machine whose uniqueId equals mainUUID in the home model's machine list and
        /// shows its icon, level, name and stars. If nothing matches, only a log line is written
        /// and the display keeps its previous content.
        /// </summary>
        protected void setMainMachineValue(string mainUUID)
        {
            AllMachine mainMachineTemp = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.allMachineList.FirstOrDefault(x => x.uniqueId == mainUUID);
            if (mainMachineTemp != null)
            {
                mainMachine.MainMachineIcon.GetComponent<Image>().sprite = RootManageSingleton.Instance().GetCarSprite(mainMachineTemp.machineId, "sprite", 7);
                mainMachine.MainMachineLevel.GetComponent<Text>().text = mainMachineTemp.level.ToString();
                mainMachine.MainMachineName.GetComponent<Text>().text = mainMachineTemp.name;

                // Star i is shown when rarity is at least i. Rarity 3 lights Star1 to Star3 and
                // hides Star4 and Star5; any rarity above 5 lights all five.
                for (int i = 1; i <= 5; i++)
                {
                    /* 星显示 */
                    ComponentUtils.SetActiveTransform(mainMachine.MainMachineRare.FindChild("Star" + i), mainMachineTemp.rarity >= i);
                }
            }
            else
            {
                Debug.Log("Error : main Machine Is null ");
            }
        }
        protected void setSelectMachineList(Transform btnTranf, AllMachine selectMachine, int ListIndex,SelectTabType tabType)
        {
            /*　カードパラメーター設定　*/
            btnTranf.FindChild("BackGround/Mask/Icon").GetComponent<Image>().sprite = RootManageSingleton.Instance().GetCarSprite(selectMachine.machineId, "sprite", 7);
            btnTranf.FindChild("BackGround/Mask/Name/Text").GetComponent<Text>().text = selectMachine.name.ToString();
            btnTranf.FindChild("BackGround/Mask/Level/Value").GetComponent<Text>().text = selectMachine.level.ToString();
            // The hidden texts store the card's ids in the card itself, apart from the copies
            // given to the handle further down.
            btnTranf.FindChild("BackGround/Hiden/UniqueId").GetComponent<Text>().text = selectMachine.uniqueId.ToString();
            btnTranf.FindChild("BackGround/Hiden/MachineId").GetComponent<Text>().text = selectMachine.machineId.ToString();

            Transform machineDetailTf = btnTranf.FindChild("BackGround/MachineDetail");
            Transform machineSelectTf = btnTranf.FindChild("BackGround/MachineSelect");
            Transform machineComposeTf = btnTranf.FindChild("BackGround/MachineCompose");
            Transform machineSelectLargeTf = btnTranf.FindChild("BackGround/MachineSelectLarge");

            // Large select and detail start visible in every tab; the ComposeMainSelect branch
            // below can hide the large one again.
            ComponentUtils.SetActiveTransform(machineSelectLargeTf, true);
            ComponentUtils.SetActiveTransform(machineDetailTf, true);
            ComponentUtils.SetActiveTransform(machineSelectTf, tabType == SelectTabType.Change || tabType == SelectTabType.ComposeMatSelect);
            ComponentUtils.SetActiveTransform(machineComposeTf, tabType == SelectTabType.ComposeMainSelect);

            // The first setup of a card adds the handle. A card that was already set up keeps its
            // handle and has its listeners removed instead.
            GarageButtonHandle gbh = ((GameObject)btnTranf.gameObject).GetComponent<GarageButtonHandle>();
            if (null == gbh)
            {
                gbh = ((GameObject)btnTranf.gameObject).AddComponent<GarageButtonHandle>();
            }
            else
            {
                // Removal depends on the tab passed to this call and takes off the listeners that
                // the same tab's branch below adds. A card set up again in the same tab therefore
                // keeps one listener per button. Sell and ComposeMainSelect share one removal list
                // that covers both tabs' listeners.
                if (tabType == SelectTabType.Change)
                {
                    machineDetailTf.GetComponent<Button>().onClick.RemoveListener(gbh.OnClickMachineDetailButton);
                    machineSelectTf.GetComponent<Button>().onClick.RemoveListener(gbh.OnClickMachineSelectButton);
                    machineSelectLargeTf.GetComponent<Button>().onClick.RemoveListener(gbh.OnClickMachineSelectButton);
                }
                else if (tabType == SelectTabType.Sell || tabType == SelectTabType.ComposeMainSelect)
                {
                    machineDetailTf.GetComponent<Button>().onClick.RemoveListener(gbh.OnClickMachineDetailButton);
                    machineSelectLargeTf.GetComponent<Button>().onClick.RemoveListener(gbh.OnClickMachineSaleSelectButton);
                    machineDetailTf.GetComponent<Button>().onClick.RemoveListener(gbh.OnClickMachineDetailButton);
                    machineComposeTf.GetComponent<Button>().onClick.RemoveListener(gbh.OnClickMachineComposeSelectMainButton);
                    machineSelectLargeTf.GetComponent<Button>().onClick.RemoveListener(gbh.OnClickMachineComposeSelectMainButton);
                }
                else if (tabType == SelectTabType.ComposeMatSelect)
                {
                    machineDetailTf.GetComponent<Button>().onClick.RemoveListener(gbh.OnClickMachineComposeMatDetailButton);
                    machineSelectTf.GetComponent<Button>().onClick.RemoveListener(gbh.OnClickMachineComposeSelectMatButton);
                    machineSelectLargeTf.GetComponent<Button>().onClick.RemoveListener(gbh.OnClickMachineComposeSelectMatButton);
                }
            }

            // In Sell the small select button was hidden above, so only the large area and the
            // detail button get listeners there.
            if (tabType == SelectTabType.Change)
            {
                machineDetailTf.GetComponent<Button>().onClick.AddListener(gbh.OnClickMachineDetailButton);
                machineSelectTf.GetComponent<Button>().onClick.AddListener(gbh.OnClickMachineSelectButton);
                machineSelectLargeTf.GetComponent<Button>().onClick.AddListener(gbh.OnClickMachineSelectButton);
            }
            else if (tabType == SelectTabType.Sell)
            {
                machineSelectLargeTf.GetComponent<Button>().onClick.AddListener(gbh.OnClickMachineSaleSelectButton);
                machineDetailTf.GetComponent<Button>().onClick.AddListener(gbh.OnClickMachineDetailButton);
            }
            else if (tabType == SelectTabType.ComposeMainSelect)
            {
                machineDetailTf.GetComponent<Button>().onClick.AddListener(gbh.OnClickMachineDetailButton);
                // The level cap is the rarity's base cap plus 5 for each exceedCnt. With a base
                // cap of 40 and exceedCnt 2 the cap is 50, so a level-49 machine with masterType 0
                // can be picked as the compose base. A level-50 machine, or any machine with a
                // nonzero masterType, has its compose and large buttons hidden and gets no compose
                // listener.
                int expCnt = GarageBaseView.machineMaxLevelDic[selectMachine.rarity];
                int maxLevel = expCnt + (selectMachine.exceedCnt*5);
                if (maxLevel > selectMachine.level && selectMachine.masterType == 0)
                {
                    machineComposeTf.GetComponent<Button>().onClick.AddListener(gbh.OnClickMachineComposeSelectMainButton);
                    machineSelectLargeTf.GetComponent<Button>().onClick.AddListener(gbh.OnClickMachineComposeSelectMainButton);
                }
                else
                {
                    ComponentUtils.SetActiveTransform(machineComposeTf, false);
                    ComponentUtils.SetActiveTransform(machineSelectLargeTf, false);
                }
            }
            else if (tabType == SelectTabType.ComposeMatSelect)
            {
                machineDetailTf.GetComponent<Button>().onClick.AddListener(gbh.OnClickMachineComposeMatDetailButton);
                machineSelectTf.GetComponent<Button>().onClick.AddListener(gbh.OnClickMachineComposeSelectMatButton);
                machineSelectLargeTf.GetComponent<Button>().onClick.AddListener(gbh.OnClickMachineComposeSelectMatButton);
            }

            // The handle reads these ids when a button is clicked, so they are set on every setup,
            // reused cards included.
            gbh.uniqueId = selectMachine.uniqueId.ToString();
            gbh.masterId = selectMachine.machineId.ToString();
            btnTranf.localScale = new Vector3(1, 1, 1);

            for (int i = 1; i <= 5; i++)
            {
                /* 星表示設定 */
                ComponentUtils.SetActiveTransform(btnTranf.FindChild("BackGround/Mask/Rare/Starts/Star" + i), selectMachine.rarity >= i);
            }

            machineDetailTf.FindChild("Text").GetComponent<Text>().text = detailButtonText;

            // Only ComposeMatSelect uses the select label; every other tab gets the set label,
            // even tabs where the select button is hidden.
            if (tabType == SelectTabType.ComposeMatSelect)
            {
                machineSelectTf.FindChild("Text").GetComponent<Text>().text = selectButtonText;
            }
            else
            {
                machineSelectTf.FindChild("Text").GetComponent<Text>().text = setButtonText;
            }
        }
        /// <summary>
        /// Shows the owned count over the master cap; 12 machines with a cap of 100 shows "12/100".
        /// </summary>
        protected void setHoldNumber(Text holdNumberText,int count)
        {
            holdNumberText.text = count + "/" + HomeManageSingleton.Instance().homeManageModel.masterModel.masterConstData.machineMaxNumber;
        }
        /// <summary>
        /// Sets up one card in the limit list. Its listeners don't depend on a mode, so a reused
        /// card always has the same three limit listeners removed before they are added again.
        /// </summary>
        protected void setMachineLimitList(Transform btnTranf,AllMachine selectMachine,int ListIndex)
        {
            btnTranf.FindChild("BackGround/Mask/Icon").GetComponent<Image>().sprite = RootManageSingleton.Instance().GetCarSprite(selectMachine.machineId, "sprite", 7);
            btnTranf.FindChild("BackGround/Mask/Name/Text").GetComponent<Text>().text = selectMachine.name.ToString();
            btnTranf.FindChild("BackGround/Mask/Level/Value").GetComponent<Text>().text = selectMachine.level.ToString();
            btnTranf.FindChild("BackGround/Hiden/UniqueId").GetComponent<Text>().text = selectMachine.uniqueId.ToString();

            Transform machineDetailTf = btnTranf.FindChild("BackGround/MachineDetail");
            Transform machineSelectTf = btnTranf.FindChild("BackGround/MachineSelect");
            Transform machineSelectLargeTf = btnTranf.FindChild("BackGround/MachineSelectLarge");

            GarageButtonHandle gbh = ((GameObject)btnTranf.gameObject).GetComponent<GarageButtonHandle>();
            if (null == gbh)
            {
                gbh = ((GameObject)btnTranf.gameObject).AddComponent<GarageButtonHandle>();
            }
            else
            {
                machineDetailTf.GetComponent<Button>().onClick.RemoveListener(gbh.OnClickLimitDetailButton);
                machineSelectTf.GetComponent<Button>().onClick.RemoveListener(gbh.OnClickLimitSelectButton);
                machineSelectLargeTf.GetComponent<Button>().onClick.RemoveListener(gbh.OnClickLimitSelectButton);
            }
            machineDetailTf.GetComponent<Button>().onClick.AddListener(gbh.OnClickLimitDetailButton);
            machineSelectTf.GetComponent<Button>().onClick.AddListener(gbh.OnClickLimitSelectButton);
            machineSelectLargeTf.GetComponent<Button>().onClick.AddListener(gbh.OnClickLimitSelectButton);
            gbh.uniqueId = selectMachine.uniqueId.ToString();

            ComponentUtils.SetActiveTransform(machineDetailTf, true);
            ComponentUtils.SetActiveTransform(machineSelectTf, true);

            // Each call sets the content width from this card's index: 238 per index plus 300, so
            // index 3 gives 1014. The width that remains is the one from the last card set up. A
            // sizeDelta height of 0 leaves the height to the anchors.
            RectTransform objectRectTf = SelectLimitMachineData.GetComponent<RectTransform>();
            objectRectTf.sizeDelta = new Vector2(238 * ListIndex + 300, 0);

            btnTranf.localScale = new Vector3(1, 1, 1);
            for (int i = 1; i <= 5; i++)
            {
                /* 星表示設定 */
                ComponentUtils.SetActiveTransform(btnTranf.FindChild("BackGround/Mask/Rare/Starts/Star" + i), selectMachine.rarity >= i);
            }

        }
    }
}
