/*
 * Data carriers for selling machines or parts. The constructor used for GarageSaleParams sets its
 * fields. The parameterless one sets type None and an empty selection, one takes a type and a
 * single unique id, and one takes a type, a selection and a price. GarageSaleModel holds what
 * GarageSaleUpdateCommand reads: detalType picks the sale type sent to the server, and
 * saleSelectParams lists the ids to sell.
 */
using System.Collections.Generic;

namespace BrateRel.vt.root
{
    public class GarageSaleConfirmModel 
    {
        public int userGold { get; set; }                                   // コイン残高
        public GarageSaleSelectParams saleSelectParams { get; set; }        // 売却対象選択パラメータ(売却確認で使用

    }
    public class GarageSaleModel
    {
        public GarageDetailType detalType;
        public AllMachine saleMachine { get; set; }                        // 売却機体データ
        public AllParts salePart { get; set; }                             // 売却パーツデータ
        public int userGold;                                               // コイン残高
        public GarageSaleSelectParams saleSelectParams { get; set; }       // 売却対象選択パラメータ(売却確認で使用)
        public int  salePrice;                                             // 販売金額
    }

    public class GarageSaleSelectParams
    {
        public  List<string> selectedUniqueId;                              // 売却対象選択　uniqueIdリスト
        /// <summary>
        /// The id list starts empty, not null.
        /// </summary>
        public GarageSaleSelectParams()
        {
            selectedUniqueId = new List<string>();
        }

    }

    public class GarageSaleParams
    {
        public GarageDetailType detalType;
        public string GrageUniqueId = string.Empty;                        // 売却対象uniqueId
        public GarageSaleSelectParams saleSelectParams;                    // 売却対象選択パラメータ(売却確認で使用)
        public int salePrice;
        public GarageSaleParams()
        {
            detalType = GarageDetailType.None;
            saleSelectParams = new GarageSaleSelectParams();
        }
        /// <summary>
        /// Leaves saleSelectParams null and salePrice at zero; only the type and the single id are
        /// set.
        /// </summary>
        public GarageSaleParams(GarageDetailType type,string uniqueId)
        {
            detalType = type;
            GrageUniqueId = uniqueId;
        }

        /// <summary>
        /// Stores the given selection object itself; GrageUniqueId stays empty.
        /// </summary>
        public GarageSaleParams(GarageDetailType type,GarageSaleSelectParams  saleSelectParams,int salePrice)
        {
            detalType = type;
            this.saleSelectParams = saleSelectParams;
            this.salePrice = salePrice;
        }
    }
}
