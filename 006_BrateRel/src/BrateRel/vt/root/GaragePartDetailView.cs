/*
 * Fills the part detail window from a GaragePartDetailModel, using either the model's library part
 * (no level) or its detailed part (with level), and closes the window again. init must run before
 * the first show, since it caches the window transform that every lookup starts from. fromType is
 * set on show and tells the close handler where the detail was opened from.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BrateRel.vt.root
{
    /// <summary>
    /// A part's detail: an owned part at its level or, from the library, the part of the
    /// collection.
    /// </summary>
    public class GaragePartDetailView : GarageBaseView
    {
        private GarageDetailType fromType;
        private Transform window;

        internal void init()
        {
            window = RootBaseModel.GaragePartDetailCanvas.FindChild("Offset/BackGround/Window");
        }

        public void InitPartDetailViewData(GaragePartDetailModel detailModel)
        {
            fromType = detailModel.FromPartType;
            ComponentUtils.SetActiveTransform(RootBaseModel.GaragePartDetailCanvas, true);
            // Only the library source uses UserParts and leaves the level blank; every other
            // source, such as the change list, uses detailPart and its level.
            if (fromType == GarageDetailType.PartsLibaryView)
            {
                UserParts part = detailModel.UserParts;
                Show(part.partsId, part.type, part.name, part.description, part.rarity, string.Empty);
            }
            else
            {
                AllParts part = detailModel.detailPart;
                Show(part.partsId, part.type, part.name, part.description, part.rarity, part.level.ToString());
            }
        }

        void Show(string partsId, int type, string name, string description, int rarity, string level)
        {
            window.FindChild("Icon").GetComponent<Image>().sprite = RootManageSingleton.Instance().GetCarSprite(partsId, "sprite", type);
            window.FindChild("Name/Text").GetComponent<Text>().text = name;
            window.FindChild("Description/Text").GetComponent<Text>().text = description;
            window.FindChild("Level/Value").GetComponent<Text>().text = level;
            // Stars 1 to 5 are switched one by one: rarity 3 shows Star1 to Star3 and hides Star4
            // and Star5, rarity 0 shows none, and anything above 5 shows all five.
            for (int i = 1; i <= 5; i++)
            {
                ComponentUtils.SetActiveTransform(window.FindChild("Rare/Star" + i), rarity >= i);
            }
        }

        public void OnCloseDetail()
        {
            dispatcher.Dispatch("PlaySE", "SE047");
            ComponentUtils.SetActiveTransform(RootBaseModel.GaragePartDetailCanvas, false);
            GarageMachineDetailView.EnableFrom(fromType);
        }
    }
}
