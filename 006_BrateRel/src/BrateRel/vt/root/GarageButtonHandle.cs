/*
 * Each card holds its ids as strings, set on the component. A click handler finds the target view
 * under GarageViewRoot by child name and passes the ids to it. Nothing is cached, so each click
 * searches again. The description handlers show and hide a child of the card itself.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace BrateRel.vt.root
{
    /// <summary>
    /// Sits on each machine or part card of the garage lists and holds the card's ids; its click
    /// handlers hand them to the garage view the card belongs to (found under GarageViewRoot).
    /// </summary>
    public class GarageButtonHandle : MonoBehaviour
    {
        /// <summary>
        /// The ids default to empty strings, not null. uniqueId goes to every view call, masterId
        /// only to the machine select and the parts list, and type only to the parts list.
        /// </summary>
        public string uniqueId = string.Empty;
        public string masterId = string.Empty;
        public string type = string.Empty;
        public string specialType = string.Empty;

        /// <summary>
        /// A child name that does not exist gives a null Transform, and the GetComponent call then
        /// throws; a child without the component returns null, and the caller's method call throws.
        /// </summary>
        static T View<T>(string name) where T : Component
        {
            return RootBaseModel.GarageViewRoot.FindChild(name).GetComponent<T>();
        }

        public void OnClickMachineDetailButton()
        {
            View<GarageMachineMainSelectView>("GarageSelectView").OnGarageDetailSelect(uniqueId);
        }

        public void OnClickMachineSelectButton()
        {
            View<GarageMachineMainSelectView>("GarageSelectView").OnRecheckPart(uniqueId, masterId);
        }

        public void OnClickMachineSaleSelectButton()
        {
            View<GarageMachineMainSelectView>("GarageSelectView").OnMachineSaleSelect(uniqueId);
        }

        public void OnClickMachineComposeSelectMainButton()
        {
            View<GarageMachineMainSelectView>("GarageSelectView").OnGarageMachineCompose(uniqueId);
        }

        public void OnClickMachineComposeMatDetailButton()
        {
            View<MachineComposeMatSelectView>("MachineComposeMatSelectView").OnGarageMachineMatDetailView(uniqueId);
        }

        public void OnClickMachineComposeSelectMatButton()
        {
            View<MachineComposeMatSelectView>("MachineComposeMatSelectView").OnMachineComposeSelectMat(uniqueId);
        }

        public void OnClickLimitDetailButton()
        {
            View<GarageLimitSelectView>("GarageLimitSelectView").OnGarageLimitDetailSelect(uniqueId);
        }

        public void OnClickLimitSelectButton()
        {
            View<GarageLimitSelectView>("GarageLimitSelectView").OnRecheckLimitMachine(uniqueId);
        }

        public void OnClickPartsDetailButton()
        {
            View<GarageView>("GarageView").OnPartsDetail(uniqueId);
        }

        public void OnClickPartsSelectButton()
        {
            View<GarageView>("GarageView").OnPartsSelect(uniqueId);
        }

        /// <summary>
        /// GaragePartsListView is found on the same GarageSelectView child as
        /// GarageMachineMainSelectView, so that object carries both components.
        /// </summary>
        public void OnClickPartsSellSelectButton()
        {
            View<GaragePartsListView>("GarageSelectView").OnGaragePartsSellSelect(uniqueId);
        }

        /// <summary>
        /// The compose handlers go to PartsComposeSelectView, and the plain parts handlers go to
        /// GarageView.
        /// </summary>
        public void OnClickComposePartDetailButton()
        {
            View<PartsComposeSelectView>("PartsComposeSelectView").OnGaragePartsDetailView(uniqueId);
        }

        public void OnClickComposePartsSelectButton()
        {
            View<PartsComposeSelectView>("PartsComposeSelectView").OnGaragePartsComposeSelect(uniqueId);
        }

        public void OnClickPartsListDetailButton()
        {
            // Unlike the other parts handlers, this one and the compose one below pass masterId
            // and type together with uniqueId.
            View<GaragePartsListView>("GarageSelectView").OnGaragePartsListDetail(uniqueId, masterId, type);
        }

        public void OnClickPartsListComposeButton()
        {
            View<GaragePartsListView>("GarageSelectView").OnGaragePartsListCompose(uniqueId, masterId, type);
        }

        /// <summary>
        /// Pressing a special part's badge shows its description; releasing hides it.
        /// </summary>
        public void OnDescriptionDown(BaseEventData data)
        {
            ComponentUtils.SetActiveTransform(transform.FindChild("BackGround/SpecialParts/Description"), true);
        }

        public void OnDescriptionUp(BaseEventData data)
        {
            ComponentUtils.SetActiveTransform(transform.FindChild("BackGround/SpecialParts/Description"), false);
        }
    }
}
