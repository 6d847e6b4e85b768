/*
 * Builds the machine compose models from the shared car model data held by HomeManageSingleton.
 * SetGarageMachineComposeModel picks the base machine and lists the machines that can be used as
 * material. SetGarageComposeConfirmModel turns the ids the player chose into machine records for
 * the confirm step. Both match machines by unique id with FirstOrDefault, so an unknown id gives a
 * null entry.
 */
using UnityEngine;
using System.Linq;

namespace BrateRel.vt.root
{
    public class GarageMachineComposeService
    {
        public GarageMachineComposeService() { }
        //マシンベースの処理
        public GarageMachineComposeModel SetGarageMachineComposeModel(string mainUid)
        {
            GarageMachineComposeModel model = new GarageMachineComposeModel();

            HomeCarModelInfo tempHomeCarModelInfo = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo;

            HomeCarInfo carInfo = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.carInfo;//現在のカー情報
            HomeCarInfo homeCarGarageChangeInfo = HomeManageSingleton.Instance().homeCarGarageChangeInfo;//変更前のカー情報
            //選択したベース
            model.BaseMachine = tempHomeCarModelInfo.allMachineList.FirstOrDefault(x => x.uniqueId == mainUid);

            //改造パーツ選択
            var tempList = tempHomeCarModelInfo.allMachineList.Where(x => x.uniqueId != mainUid);
            // Where returns an empty sequence rather than null when nothing matches, so the loop
            // then adds nothing.
            if (tempList != null)
            {
                foreach (AllMachine allMachine in tempList.ToList<AllMachine>())
                {
                    // A machine is offered only if it is neither the saved deck machine nor the
                    // pending one; e.g. with A as base, B on the saved deck and C unused, only C
                    // is listed.
                    if (carInfo.deckMachine.uniqueId != allMachine.uniqueId && homeCarGarageChangeInfo.deckMachine.uniqueId != allMachine.uniqueId)
                    {
                        model.selctMachineList.Add(allMachine);
                    }
                }
            }
            return model;
        }
        //改造確認の処理
        public GarageMachineComposeModel SetGarageComposeConfirmModel(GarageComposeParam composeParam)
        {
            GarageMachineComposeModel model = new GarageMachineComposeModel();

            HomeCarModelInfo tempHomeCarModelInfo = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo;
            // The caller's param object is stored as given, so the model and the caller share it.
            model.comparam = composeParam;
            //選択したベース
            model.BaseMachine = tempHomeCarModelInfo.allMachineList.FirstOrDefault(x => x.uniqueId == composeParam.mainUniqueId);

            AllMachine tempMachine = null;
            foreach (string tempUniqueId in composeParam.selectedUniqueId)
            {
                tempMachine = tempHomeCarModelInfo.allMachineList.FirstOrDefault(x => x.uniqueId == tempUniqueId);
                // Added even when the lookup is null, so the list keeps one entry per selected id,
                // in selection order.
                model.selctMachineList.Add(tempMachine);
            }
            return model;
        }
    }
}
