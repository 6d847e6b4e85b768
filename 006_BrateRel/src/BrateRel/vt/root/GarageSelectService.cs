/*
 * Builds selection and list models straight from the shared car model data in HomeManageSingleton.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace BrateRel.vt.root
{
    public class GarageSelectService
	{
		public GarageSelectService() { }

        public GaragePartsSelectModel SetGaragePartsSelectModel(DeckPartsChange selectedPart)
        {
			GaragePartsSelectModel model = new GaragePartsSelectModel();
			List<AllParts> tempAllPartlst = new List<AllParts>();
            // Keeps every owned part whose type equals DeckPartFrom's type, including that part;
            // e.g. replacing a type 3 part lists all type 3 parts.
            tempAllPartlst = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.allPartsList.Where(x => x.type == selectedPart.DeckPartFrom.type).ToList<AllParts>();

            if (tempAllPartlst != null) { 
				model.selctPartsList.AddRange(tempAllPartlst);
			}
            return model;
        }
		//一覧の処理
		public GaragePartsListModel SetGaragePartsListModel()
		{
			GaragePartsListModel model = new GaragePartsListModel();

			HomeCarModelInfo tempHomeCarModelInfo = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo;
			// Hands out the shared list itself, not a copy, so changes to the model's list change
			// the singleton data.
			model.selctPartsList = tempHomeCarModelInfo.allPartsList;
			
			return model;
		}

        public GarageMachineSelectModel SetGarageMachineSelectModel()
        {
            GarageMachineSelectModel model = new GarageMachineSelectModel();
            DeckMachineChange tempSelectMachine = new DeckMachineChange();
            // From and To both start as the pending deck machine, so the model starts with no
            // difference between them.
            tempSelectMachine.DeckMachineFrom = HomeManageSingleton.Instance().homeCarGarageChangeInfo.deckMachine;
            tempSelectMachine.DeckMachineTo = HomeManageSingleton.Instance().homeCarGarageChangeInfo.deckMachine;
            model.selectedMachine = tempSelectMachine;
            // The shared allMachineList itself, not a copy.
            model.garageMachineList = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.allMachineList;
            return model;
        }
    }
}
