/*
 * Builds the part compose models from the shared car model data held by HomeManageSingleton, like
 * the machine version but over allPartsList and the deck part lists. SetGaragePartComposeModel
 * picks the base part. As material it offers every other part that is fitted neither to the saved
 * car nor to the pending garage change. SetGarageComposeConfirmModel turns the chosen ids into
 * part records for the confirm step, keeping the caller's param object.
 */
using UnityEngine;
using System.Linq;

namespace BrateRel.vt.root
{
	public class GaragePartComposeService
	{
		public GaragePartComposeService() { }
		//パーツベースの処理
		public GaragePartComposeModel SetGaragePartComposeModel(string mainUid)
		{
			GaragePartComposeModel model = new GaragePartComposeModel();

			HomeCarModelInfo tempHomeCarModelInfo = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo;
			
			HomeCarInfo carInfo = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.carInfo;//現在のカー情報
			HomeCarInfo homeCarGarageChangeInfo = HomeManageSingleton.Instance().homeCarGarageChangeInfo;//変更前のカー情報
			//選択したベース
			model.BasePart = tempHomeCarModelInfo.allPartsList.FirstOrDefault(x => x.uniqueId == mainUid);

			//改造パーツ選択
			var tempList = tempHomeCarModelInfo.allPartsList.Where(x => x.uniqueId != mainUid);
			DeckParts tempCar = null;
            DeckParts tempHomeGarageCar = null;
            if (tempList != null) {
				foreach(AllParts part in tempList.ToList<AllParts>())
				{
					// A part is left out if its id is in either deck list; e.g. with P1 as base,
					// P2 on the saved deck and P3 unused, only P3 is offered.
					tempCar = carInfo.deckPartsList.FirstOrDefault(x => x.uniqueId == part.uniqueId);
                    tempHomeGarageCar = homeCarGarageChangeInfo.deckPartsList.FirstOrDefault(x => x.uniqueId == part.uniqueId);
                    if (tempCar == null && tempHomeGarageCar == null)
					{
						model.selctPartsList.Add(part);
					}
				}
			}
			return model;
		}
		//改造確認の処理
		public GaragePartComposeModel SetGarageComposeConfirmModel(GarageComposeParam composeParam)
		{
			GaragePartComposeModel model = new GaragePartComposeModel();

			HomeCarModelInfo tempHomeCarModelInfo = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo;
			// Stored as given, so the model shares the caller's param object.
			model.comparam = composeParam;
			//選択したベース
			model.BasePart = tempHomeCarModelInfo.allPartsList.FirstOrDefault(x => x.uniqueId == composeParam.mainUniqueId);

			AllParts tempParts = null;
			foreach (string tempUniqueId in composeParam.selectedUniqueId) {
				tempParts = tempHomeCarModelInfo.allPartsList.FirstOrDefault(x => x.uniqueId == tempUniqueId);
				// Null lookups are still added, keeping one entry per selected id, in order.
				model.selctPartsList.Add(tempParts);
			}
			return model;
		}
	}
}
