using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace BrateRel.vt.root
{
    /// <summary>
    /// The garage's main screen: the deck being edited (machine and one part per slot type) and the
    /// ways on, to the machine list, a slot's part list, the parts list, the library, the garage
    /// missions and back home. A slot's part list (the change list) is shown here, on the common
    /// select canvas.
    /// </summary>
    public class GarageView : BaseGaragePartsListView
    {
        /// <summary>
        /// The card each part of the change list is made from.
        /// </summary>
        public GameObject PartsBaseButton;

        private DeckPartsChange partsChange = new DeckPartsChange();

        internal void init()
        {
            SelectPartData = RootBaseModel.GarageCommonSelectCanvas.FindChild("Offset/BackGround/Center/Window/PartScrollView/SelectPartData");
            holdNumber = RootBaseModel.GarageCommonSelectCanvas.FindChild("Offset/BackGround/Center/Window/HoldNumber/Text").GetComponent<Text>();
        }

        /// <summary>
        /// Shows the garage over home with the deck: the machine's name and level, and the name of
        /// the part in each slot (empty when the slot has none).
        /// </summary>
        public void InitGarageViewData(HomeCarInfo deck)
        {
            ComponentUtils.SetActiveTransform(RootBaseModel.GarageCanvas, true);
            ComponentUtils.SetActiveTransform(RootBaseModel.GarageUICamera, true);
            RootBaseModel.GarageCanvas.GetComponent<GraphicRaycaster>().enabled = true;
            HomeCarModelInfo owned = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo;

            AllMachine machine = owned.allMachineList.FirstOrDefault(x => x.uniqueId == deck.deckMachine.uniqueId);
            Transform machineTf = RootBaseModel.GarageCanvas.FindChild("Offset/Machine");
            machineTf.FindChild("Name/Text").GetComponent<Text>().text = machine != null ? machine.name : string.Empty;
            machineTf.FindChild("Level/Value").GetComponent<Text>().text = machine != null ? machine.level.ToString() : string.Empty;
            machineTf.FindChild("Icon").GetComponent<Image>().sprite = RootManageSingleton.Instance().GetCarSprite(deck.deckMachine.machineId, "sprite", (int)PartType.Machine);

            for (int type = (int)PartType.Motor; type <= (int)PartType.Wheel; type++)
            {
                DeckParts slot = deck.deckPartsList.FirstOrDefault(x => x.type == type);
                AllParts part = slot == null ? null : owned.allPartsList.FirstOrDefault(x => x.uniqueId == slot.uniqueId);
                RootBaseModel.GarageCanvas.FindChild("Offset/Parts/" + (PartType)type + "/Name").GetComponent<Text>().text = part != null ? part.name : string.Empty;
            }
            ComponentUtils.SetActiveTransform(RootBaseModel.GarageLoadingCanvas, false);
        }

        public void OnMachineChangeButton()
        {
            dispatcher.Dispatch("PlaySE", "SE047");
            RootBaseModel.GarageCanvas.GetComponent<GraphicRaycaster>().enabled = false;
            dispatcher.Dispatch(GarageViewMediaEvent.GarageMachineSelectView);
        }

        /// <summary>
        /// A slot of the deck (PartType number): its change list opens with the slot's part.
        /// </summary>
        public void OnPartsChangeButton(int type)
        {
            dispatcher.Dispatch("PlaySE", "SE047");
            DeckPartsChange change = new DeckPartsChange();
            change.type = type;
            DeckParts current = HomeManageSingleton.Instance().homeCarGarageChangeInfo.deckPartsList.FirstOrDefault(x => x.type == type);
            change.DeckPartFrom = current ?? new DeckParts(string.Empty, string.Empty, type);
            RootBaseModel.GarageCanvas.GetComponent<GraphicRaycaster>().enabled = false;
            dispatcher.Dispatch(GarageViewMediaEvent.GaragePartsSelectView, change);
        }

        public void OnPartsListButton()
        {
            dispatcher.Dispatch("PlaySE", "SE047");
            RootBaseModel.GarageCanvas.GetComponent<GraphicRaycaster>().enabled = false;
            dispatcher.Dispatch(GarageViewMediaEvent.GaragePartsListView);
        }

        public void OnLibraryButton()
        {
            dispatcher.Dispatch("PlaySE", "SE047");
            dispatcher.Dispatch(GarageViewMediaEvent.GarageLibraryView);
        }

        public void OnMissionButton()
        {
            dispatcher.Dispatch("PlaySE", "SE047");
            dispatcher.Dispatch(GarageViewMediaEvent.GarageMissionView);
        }

        /// <summary>
        /// Leaves the garage for home.
        /// </summary>
        public void OnBackHomeButton()
        {
            dispatcher.Dispatch("PlaySE", "SE047");
            dispatcher.Dispatch(HomeEvent.HomeBack, HomeSceneEvent.LoadNone);
        }

        /// <summary>
        /// The slot's change list: the owned parts of its type, the fitted one marked.
        /// </summary>
        public void InitGaragePartsSelectViewData(GaragePartsSelectModel selectModel)
        {
            partsChange = selectModel.selectedPart;
            selectedPartUUID = partsChange.DeckPartFrom.uniqueId;
            ComponentUtils.SetActiveTransform(RootBaseModel.GarageCommonSelectCanvas, true);
            RootBaseModel.GarageCommonSelectCanvas.GetComponent<GraphicRaycaster>().enabled = true;
            ClearPartsList();
            List<AllParts> parts = selectModel.selctPartsList.OrderByDescending(x => x.rarity).ToList();
            for (int i = 0; i < parts.Count; i++)
            {
                Transform card = (Transform)Instantiate(PartsBaseButton.transform, Vector3.zero, Quaternion.identity);
                card.name = "PartsChangeButton" + i;
                card.SetParent(SelectPartData, false);
                ComponentUtils.SetActiveTransform(card, true);
                setCommonPartsList(card, parts[i], i, GarageDetailType.PartsChangeView);
            }
            getPartsHoldNumber(HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.allPartsList.Count);
            TransformScrollInit(GarageListType.CommonMainSelect);
            NavigationDialogUtils.StopActiveIndicator();
        }

        /// <summary>
        /// A part of the change list is fitted to the slot in place of its part. The garage shows
        /// the new deck and it is saved (setDecks, "1": part); the fitted part changes nothing.
        /// </summary>
        public void OnPartsSelect(string uniqueId)
        {
            dispatcher.Dispatch("PlaySE", "SE047");
            AllParts part = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.allPartsList.FirstOrDefault(x => x.uniqueId == uniqueId);
            bool change = part != null && uniqueId != selectedPartUUID;
            if (change)
            {
                List<DeckParts> deckParts = HomeManageSingleton.Instance().homeCarGarageChangeInfo.deckPartsList;
                deckParts.RemoveAll(x => x.type == partsChange.type);
                partsChange.DeckPartTo = new DeckParts(part.uniqueId, part.partsId, part.type);
                deckParts.Add(partsChange.DeckPartTo);
            }
            OnClosePartsSelect();
            if (change)
            {
                dispatcher.Dispatch(GarageViewMediaEvent.GarageDeckChange, "1");
            }
        }

        public void OnPartsDetail(string uniqueId)
        {
            dispatcher.Dispatch("PlaySE", "SE047");
            RootBaseModel.GarageCommonSelectCanvas.GetComponent<GraphicRaycaster>().enabled = false;
            GaragePartDetailModel detailModel = new GaragePartDetailModel();
            detailModel.FromPartType = GarageDetailType.PartsChangeView;
            detailModel.uniqueId = uniqueId;
            dispatcher.Dispatch(GarageViewMediaEvent.GaragePartDetailView, detailModel);
        }

        public void OnClosePartsSelect()
        {
            ClearPartsList();
            ComponentUtils.SetActiveTransform(RootBaseModel.GarageCommonSelectCanvas, false);
            InitGarageViewData(HomeManageSingleton.Instance().homeCarGarageChangeInfo);
        }

        void ClearPartsList()
        {
            foreach (Transform card in SelectPartData)
            {
                if (card.name.StartsWith("PartsChangeButton"))
                {
                    DestroyImmediate(card.gameObject);
                }
            }
        }
    }
}
