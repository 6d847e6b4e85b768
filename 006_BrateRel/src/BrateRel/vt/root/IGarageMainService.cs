/*
 * Declares builders for each garage screen model: the main garage, parts select, detail and list,
 * part and machine compose with their confirm steps, machine select and detail, sale, and the
 * limit-break select and confirm steps. Most builders take an id string or a parameter object. The
 * compose and limit-break pairs each take one input type for both the selection and the confirm
 * call.
 */
using System.Collections.Generic;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

namespace BrateRel.vt.root
{
	public interface IGarageMainService
	{
		IEventDispatcher dispatcher {get;set;}


        GarageModel SetGarageModel();
        GaragePartsSelectModel SetGaragePartsSelectModel (DeckPartsChange mainViewParams);
        GaragePartDetailModel SetGaragePartDetailModel(string selectedPartId);
        GaragePartsListModel SetGaragePartsListModel();

        GaragePartComposeModel SetGaragePartComposeModel(string uniqueId);
        GaragePartComposeModel SetGarageComposeConfirmModel(GarageComposeParam composeParam);

        GarageMachineComposeModel SetGarageMachineComposeModel(string uniqueId);
        GarageMachineComposeModel SetGarageMachineComposeConfirmModel(GarageComposeParam composeParam);

        GarageMachineSelectModel SetGarageMachineSelectModel();
        GarageMachineDetailModel SetGarageMachineDetailModel(string selectedPartId);

        GarageSaleModel SetGarageSaleModel(GarageSaleParams saleParam);
        LimitBreakSelectModel SetGarageLimitSelectModel(LimitBreakSelectParam LimitParam);
        LimitBreakConfirmModel SetGarageLimitConfirmModel(LimitBreakSelectParam LimitParam);

        /// <summary>
        /// Returns string key/value pairs, the same shape that IDataMainService.OnSetTableValues
        /// accepts.
        /// </summary>
        KeyValuePair<string, string>[] getGarageChangeParam();


    }
}
