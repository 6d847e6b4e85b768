/*
 * Fills a GarageSaleModel for the sale or part-detail screens. The detail type and the user's
 * current gold are always copied. Sale views take the price and selected items from the params.
 * Part detail views look the part up by unique id in the cached parts list.
 */
using UnityEngine;
using System;
using System.Linq;

namespace BrateRel.vt.root
{
    public class GarageSaleService
    {
        public GarageSaleService()
        {
        }

        public GarageSaleModel SetGarageSaleModel(GarageSaleParams saleParam)
        {
            GarageSaleModel retModle = new GarageSaleModel();

            retModle.detalType = saleParam.detalType;
            retModle.userGold = HomeManageSingleton.Instance().homeManageModel.profileInfo.userGold;

            // Only these two sale views get a price and selection. The part-detail views get only
            // salePart.
            if (saleParam.detalType == GarageDetailType.MachineSaleView || saleParam.detalType == GarageDetailType.PartsSaleView)
            {
                // マシン・パーツ売却時
                retModle.salePrice = saleParam.salePrice;
                retModle.saleSelectParams = saleParam.saleSelectParams;
            }
            else if (saleParam.detalType == GarageDetailType.PartsListView || saleParam.detalType == GarageDetailType.PartsChangeView || saleParam.detalType == GarageDetailType.PartsComposeView)
            {
                // パーツ詳細時（一覧・交換・合成）
                retModle.salePart = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.allPartsList.FirstOrDefault(x => x.uniqueId == saleParam.GrageUniqueId);
            }
            else
            {
                // Other detail types only log and return the model with just the type and gold
                // set.
                Debug.Log("Error : No  Sale Type ");
            }


            return retModle;
        }
    }

}
