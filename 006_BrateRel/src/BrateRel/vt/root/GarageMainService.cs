using UnityEngine;
using System.Collections.Generic;
using strange.extensions.dispatcher.eventdispatcher.api;
using System.Linq;

namespace BrateRel.vt.root
{

	/// <summary>
	/// Facade behind IGarageMainService that commands call to build garage screen models and the
	/// deck-save request. Most methods create a fresh helper service on each call and return its
	/// result unchanged. Apart from the injected dispatcher, which commands use to send results to
	/// views, it holds no state. The helpers read the shared HomeManageSingleton data, so each
	/// model reflects what the singleton holds at call time. getGarageChangeParam is the one method
	/// with logic of its own: it turns the pending garage change info into the key/value list that
	/// GarageSelectChangeCommand sends with setDecks.
	/// </summary>
	public class GarageMainService : IGarageMainService
	{
		public GarageMainService() {}

        [Inject]
        public IEventDispatcher dispatcher { get; set; }

        /// <summary>
        /// carModelInfo in the returned model is the singleton's HomeCarModelInfo as held, not
        /// rebuilt.
        /// </summary>
        public GarageModel SetGarageModel()
        {
			GarageService allGarageService = new GarageService();
			return allGarageService.GarageDefaultPartList();
        }

		/// <summary>
		/// Lists every owned part of the same type as DeckPartFrom, including that part itself.
		/// </summary>
		public GaragePartsSelectModel SetGaragePartsSelectModel(DeckPartsChange deckPartsChangeParam)
        {
			GarageSelectService garageSelectService = new  GarageSelectService();
			return garageSelectService.SetGaragePartsSelectModel(deckPartsChangeParam);
        }
		//全部のパーツリストの処理
		public GaragePartsListModel SetGaragePartsListModel()
		{
			GarageSelectService garageSelectService = new GarageSelectService();
			return garageSelectService.SetGaragePartsListModel();
		}

        /// <summary>
        /// Both ends of selectedMachine are set to the pending deck machine, and the machine list
        /// is the shared allMachineList.
        /// </summary>
        public GarageMachineSelectModel SetGarageMachineSelectModel()
        {
            GarageSelectService garageSelectService = new GarageSelectService ();
            return garageSelectService.SetGarageMachineSelectModel();
        }

        /// <summary>
        /// An unknown uuid gives a model whose detailMachine is null.
        /// </summary>
        public GarageMachineDetailModel SetGarageMachineDetailModel(string uuid)
        {
            GarageDetailService garageDetailService = new GarageDetailService();
            return garageDetailService.getMachineDetailInfo(uuid);
        }

        /// <summary>
        /// An unknown id gives a model whose detailPart is null.
        /// </summary>
        public GaragePartDetailModel SetGaragePartDetailModel(string detailuuid)
		{
			GarageDetailService garageDetailService = new GarageDetailService();
			return garageDetailService.getPartDetailInfo(detailuuid);
		}
	
		/// <summary>
		/// The material list leaves out the base and every part fitted to the saved deck or the
		/// pending deck.
		/// </summary>
		public GaragePartComposeModel SetGaragePartComposeModel(string uniqueId)
		{
			GaragePartComposeService garagePartComposeService = new GaragePartComposeService();
			return garagePartComposeService.SetGaragePartComposeModel(uniqueId);
		}
		//パーツ改造の確認
		public GaragePartComposeModel SetGarageComposeConfirmModel(GarageComposeParam composeParam)
		{
			// Resolves each selected id to a part record for the confirm step; unknown ids give
			// null entries.
			GaragePartComposeService garagePartComposeService = new GaragePartComposeService();
			return garagePartComposeService.SetGarageComposeConfirmModel(composeParam);
		}

        public GarageSaleModel SetGarageSaleModel(GarageSaleParams saleParam)
        {
            GarageSaleService garageSaleService = new GarageSaleService();
            return garageSaleService.SetGarageSaleModel(saleParam);
        }

        public LimitBreakSelectModel SetGarageLimitSelectModel(LimitBreakSelectParam LimitParam)
        {
            GarageLimitSelectService garageLimitSelectService = new GarageLimitSelectService();
            return garageLimitSelectService.SetGarageLimitSelectModel(LimitParam);
        }

        public LimitBreakConfirmModel SetGarageLimitConfirmModel(LimitBreakSelectParam LimitParam)
        {
            GarageLimitSelectService garageLimitSelectService = new GarageLimitSelectService();
            return garageLimitSelectService.SetGarageLimitConfirmModel(LimitParam);
        }

        public  GarageMachineComposeModel SetGarageMachineComposeModel(string uniqueId)
        {
            // Same as the parts version, but over machines, leaving out the saved and pending deck
            // machines.
            GarageMachineComposeService garagePartComposeService = new GarageMachineComposeService();
            return garagePartComposeService.SetGarageMachineComposeModel(uniqueId);
        }
        //マシン改造の確認
        public GarageMachineComposeModel SetGarageMachineComposeConfirmModel(GarageComposeParam composeParam)
        {
            // Resolves each selected machine id for the confirm step; unknown ids give null
            // entries.
            GarageMachineComposeService garagePartComposeService = new GarageMachineComposeService();
            return garagePartComposeService.SetGarageComposeConfirmModel(composeParam);
        }

		/// <summary>
		/// Returns one machine entry, then one entry per deck part type from 1 to 6, in type order:
		/// motor, bumper, roller, bearing, tire, wheel.
		/// </summary>
		public KeyValuePair<string,string>[] getGarageChangeParam()
        {
			HomeCarInfo tempHomeCarInfo = HomeManageSingleton.Instance().homeCarGarageChangeInfo;
			// Size is the part count plus one for the machine. E.g. parts of types 1, 2 and 5 give
			// four slots: machine, motor, bumper, tire. Only the first part of each type is
			// written, so with two parts of one type the last slot stays a default pair with null
			// key and value.
			KeyValuePair<string, string>[] garageChangePrm = new KeyValuePair<string, string>[tempHomeCarInfo.deckPartsList.Count + 1];
			garageChangePrm[0] = new KeyValuePair<string, string>("machine", tempHomeCarInfo.deckMachine.uniqueId.ToString());
			// cnt is the next free slot; slot 0 already holds the machine.
			int cnt = 1;
			DeckParts tempDeckParts = null;
			// Looping over the types rather than the list fixes the output order, whatever order
			// deckPartsList has.
			for (int i = 1; i <= 6; i++) {
				tempDeckParts = tempHomeCarInfo.deckPartsList.FirstOrDefault(x => x.type == i);
				
				if (tempDeckParts != null) {
					switch (tempDeckParts.type) {
						case 1:
							garageChangePrm[cnt++] = new KeyValuePair<string, string>("motor", tempDeckParts.uniqueId);
							break;
						case 2:
							garageChangePrm[cnt++] = new KeyValuePair<string, string>("bumper", tempDeckParts.uniqueId);
							break;
						case 3:
							garageChangePrm[cnt++] = new KeyValuePair<string, string>("roller", tempDeckParts.uniqueId);
							break;
						case 5:
							garageChangePrm[cnt++] = new KeyValuePair<string, string>("tire", tempDeckParts.uniqueId);
							break;
						case 4:
							garageChangePrm[cnt++] = new KeyValuePair<string, string>("bearing", tempDeckParts.uniqueId);
							break;
						case 6:
							garageChangePrm[cnt++] = new KeyValuePair<string, string>("wheel", tempDeckParts.uniqueId);
							break;

					}
				}
			}
			return garageChangePrm;
		}
    }
}
