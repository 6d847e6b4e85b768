using System.Linq;
using UnityEngine.UI;

namespace BrateRel.vt.root {
	/// <summary>
	/// Part compose, material selection (the Compose* screens): the base part and the chosen
	/// materials with the exp they give and the gold they cost.
	/// </summary>
	public class ComposeSelectView : ComposeSelectBaseView {
		private GaragePartComposeModel composeModel = new GaragePartComposeModel();

		internal void init() {
			initComposeView();
		}

		public void InitGarageComposeViewData(GaragePartComposeModel selectComposeModel) {
			composeModel = selectComposeModel;
			ComponentUtils.SetActiveTransform(RootBaseModel.GarageComposeSelectCanvas, true);
			AllParts basePart = selectComposeModel.BasePart;
			MainPartsItem.basePartsId = basePart.partsId;
			MainPartsItem.icon.sprite = RootManageSingleton.Instance().GetCarSprite(basePart.partsId, "sprite", basePart.type);
			MainPartsName.GetComponent<Text>().text = basePart.name;
			MainPartsLevel.GetComponent<Text>().text = basePart.level.ToString();
			for (int i = 1; i <= 5; i++) {
				ComponentUtils.SetActiveTransform(MainPartsRare.FindChild("Star" + i), basePart.rarity >= i);
			}
			holdNumber.text = selectComposeModel.selctPartsList.Count.ToString();
			ComponentUtils.SetActiveTransform(selectNoParts, !selectComposeModel.selctPartsList.Any());
			GetComposeGold(selectComposeModel.comparam, basePart);
			NavigationDialogUtils.StopActiveIndicator();
		}

		/// <summary>
		/// A material is added to the selection, or taken out when it is already in it.
		/// </summary>
		public void OnMaterialSelect(string uniqueId) {
			dispatcher.Dispatch("PlaySE", "SE047");
			if (!composeModel.comparam.selectedUniqueId.Remove(uniqueId)) {
				composeModel.comparam.selectedUniqueId.Add(uniqueId);
			}
			GetComposeGold(composeModel.comparam, composeModel.BasePart);
		}

		public void OnComposeConfirm() {
			if (composeModel.comparam.selectedUniqueId.Count > 0) {
				dispatcher.Dispatch("PlaySE", "SE047");
				composeModel.comparam.mainUniqueId = composeModel.BasePart.uniqueId;
				dispatcher.Dispatch(GarageViewMediaEvent.GarageComposeConfirmView, composeModel.comparam);
			}
		}

		public void OnBackGarageView() {
			ComponentUtils.SetActiveTransform(RootBaseModel.GarageComposeSelectCanvas, false);
			GaragePartListBack();
		}
	}
}
