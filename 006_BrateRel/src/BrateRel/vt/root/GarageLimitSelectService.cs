/*
 * Builds the models for the limit-break screens from the cached machine list in
 * HomeManageSingleton. For a base pick, it offers machines that still have room to exceed. For a
 * material pick, it offers machines with the base's machineId that are not in either deck. The
 * confirm model resolves the chosen base and material unique ids to machine entries.
 */
using BrateRel.vt;
using BrateRel.vt.root;
using System;
using System.Linq;
using UnityEngine;

namespace BrateRel.vt.root
{
    public class GarageLimitSelectService
    {
        public GarageLimitSelectService()
        {
        }

        public LimitBreakSelectModel SetGarageLimitSelectModel(LimitBreakSelectParam LimitParam)
        {
            LimitBreakSelectModel retModel = new LimitBreakSelectModel();
            retModel.limitParam = LimitParam;

            HomeCarModelInfo homeCarInfo = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo;

            // A base candidate must differ from the chosen material, have masterType 0 and rarity
            // above 1, and have exceedCnt below rarity - 1. For example, at rarity 3, exceedCnt 1
            // passes and exceedCnt 2 does not.
            if (LimitParam.type == LimitSelectType.Base)
            {
                // 限凸ベースマシン選択の場合

                var machine = homeCarInfo.allMachineList
                    .Where(x => x.uniqueId != LimitParam.MaterialUniqueId && x.masterType == 0 && x.rarity > 1 && (x.rarity - 1) > x.exceedCnt);
                if (machine != null)
                {
                    retModel.machineList = machine.ToList();
                }
            }
            else if (LimitParam.type == LimitSelectType.Material && LimitParam.BaseUniqueId != String.Empty)
            {
                // 限凸マテリアルマシン選択の場合

                // キャッシュのデータを取得する
                HomeCarInfo homeCarInfoCache = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.carInfo;

                // ガレージキャッシュのデータを取得する
                HomeCarInfo garageCarInfoCache = HomeManageSingleton.Instance().homeCarGarageChangeInfo;

                // 限凸ベースの選択したマシンの詳細
                var BaseMachine = homeCarInfo.allMachineList.FirstOrDefault(x => x.uniqueId == LimitParam.BaseUniqueId);

                // ハウスカーと同じマシンIDの限凸素材選択できないので、Deck,Garageと限凸ベースに設定されているマシンとマシンIDより限凸素材として選択できるマシンを取得する。
                var machine = homeCarInfo.allMachineList
                    .Where(x => x.uniqueId != homeCarInfoCache.deckMachine.uniqueId
                                && x.uniqueId != garageCarInfoCache.deckMachine.uniqueId
                                && x.uniqueId != LimitParam.BaseUniqueId
                                && x.machineId == BaseMachine.machineId);
                if (machine != null)
                {
                    retModel.machineList = machine.ToList();
                }
            }
            return retModel;
        }

        public LimitBreakConfirmModel SetGarageLimitConfirmModel(LimitBreakSelectParam LimitParam)
        {
            LimitBreakConfirmModel retModel = new LimitBreakConfirmModel();

            HomeCarModelInfo homeCarInfo = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo;
            retModel.limitParam = LimitParam;

            // 限凸ベースの選択したマシンの詳細
            retModel.BaseMachine = homeCarInfo.allMachineList.FirstOrDefault(x => x.uniqueId == LimitParam.BaseUniqueId);

            // 限凸素材の選択したマシンの詳細
            retModel.MaterialMachine = homeCarInfo.allMachineList.FirstOrDefault(x => x.uniqueId == LimitParam.MaterialUniqueId);

            return retModel;
        }
    }

}
