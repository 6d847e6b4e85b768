using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace BrateRel.vt.root
{
    /// <summary>
    /// Base of the library (collection) screen: the machines and parts the user has owned, shown a
    /// page of slots at a time, with a sort pop-up (rarity and parameter for machines, part type
    /// and rarity for parts).
    /// </summary>
    public class GarageLibraryBaseView : GarageBaseView
    {
        /// <summary>
        /// Slots on one page of the library.
        /// </summary>
        public const int PageSize = 8;

        protected Transform carOffset;
        protected Transform partOffset;
        protected Transform sortOffset;
        protected Transform sortCarType;
        protected Transform sortPartType;
        protected Text pageText;

        public LibaryType tabType = LibaryType.Machine;
        public int pageNow = 1;
        public int pageAll = 1;

        // The sort being chosen in the pop-up, and the one applied (m...).
        public MachineSortType machineSortType;
        public MachineSortType mMachineSortType;
        public PartSortType partSortType;
        public PartSortType mPartSortType;
        public PartRaritySort partRaritySort;
        public PartRaritySort mPartRaritySort;

        protected void initLibraryView()
        {
            Transform canvas = RootBaseModel.GarageLibraryCanvas;
            carOffset = canvas.FindChild("Offset/BackGround/CarOffset");
            partOffset = canvas.FindChild("Offset/BackGround/PartOffset");
            sortOffset = canvas.FindChild("Offset/SortOffset");
            sortCarType = sortOffset.FindChild("CarType");
            sortPartType = sortOffset.FindChild("PartType");
            pageText = canvas.FindChild("Offset/BackGround/Page/Text").GetComponent<Text>();
        }

        /// <summary>
        /// Empties every slot of both tabs.
        /// </summary>
        protected void initLibarayContent()
        {
            for (int i = 1; i <= PageSize; i++)
            {
                ComponentUtils.SetActiveTransform(carOffset.FindChild("Item" + i), false);
                ComponentUtils.SetActiveTransform(partOffset.FindChild("Item" + i), false);
            }
        }

        protected void resetParam()
        {
            machineSortType = mMachineSortType = MachineSortType.none;
            partSortType = mPartSortType = PartSortType.none;
            partRaritySort = mPartRaritySort = PartRaritySort.none;
            pageNow = 1;
            pageAll = 1;
        }

        /// <summary>
        /// The owned machines in the applied order: by rarity up or down, or by a parameter
        /// (largest first); none keeps the server's order.
        /// </summary>
        protected List<UserMachine> SortedMachines()
        {
            IEnumerable<UserMachine> list = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.userMachineList;
            switch (mMachineSortType)
            {
                case MachineSortType.rarityUp: list = list.OrderBy(x => x.rarity); break;
                case MachineSortType.rarityDown: list = list.OrderByDescending(x => x.rarity); break;
                case MachineSortType.maxSpeed: list = list.OrderByDescending(x => x.maxSpeed); break;
                case MachineSortType.weight: list = list.OrderByDescending(x => x.weight); break;
                case MachineSortType.power: list = list.OrderByDescending(x => x.accelerate); break;
                case MachineSortType.batteryFuel: list = list.OrderByDescending(x => x.batteryFuel); break;
                case MachineSortType.maxTapSpeed: list = list.OrderByDescending(x => x.maxTapSpeed); break;
                case MachineSortType.maxTapPower: list = list.OrderByDescending(x => x.maxTapAccelerate); break;
            }
            return list.ToList();
        }

        /// <summary>
        /// The owned parts of the applied type (none: all types), by rarity when one is chosen.
        /// </summary>
        protected List<UserParts> SortedParts()
        {
            IEnumerable<UserParts> list = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.userPartsList;
            if (mPartSortType != PartSortType.none)
            {
                list = list.Where(x => x.type == (int)mPartSortType);
            }
            if (mPartRaritySort == PartRaritySort.rarityUp)
            {
                list = list.OrderBy(x => x.rarity);
            }
            else if (mPartRaritySort == PartRaritySort.rarityDown)
            {
                list = list.OrderByDescending(x => x.rarity);
            }
            return list.ToList();
        }

        public void ShowMachineLibary(int page)
        {
            List<UserMachine> list = SortedMachines();
            ShowPage(carOffset, page, list.Count, (slot, index) =>
            {
                UserMachine machine = list[index];
                slot.FindChild("Name").GetComponent<Text>().text = machine.name;
                slot.FindChild("MachineId").GetComponent<Text>().text = machine.machineId;
                slot.FindChild("Icon").GetComponent<Image>().sprite = RootManageSingleton.Instance().GetCarSprite(machine.machineId, "sprite", (int)PartType.Machine);
                SetStars(slot, machine.rarity);
            });
        }

        public void ShowPartLibary(int page)
        {
            List<UserParts> list = SortedParts();
            ShowPage(partOffset, page, list.Count, (slot, index) =>
            {
                UserParts part = list[index];
                slot.FindChild("Name").GetComponent<Text>().text = part.name;
                slot.FindChild("PartsId").GetComponent<Text>().text = part.partsId;
                slot.FindChild("Icon").GetComponent<Image>().sprite = RootManageSingleton.Instance().GetCarSprite(part.partsId, "sprite", part.type);
                SetStars(slot, part.rarity);
            });
        }

        /// <summary>
        /// Shows page (1-based, kept within 1..pageAll) of count entries: slot i of the page shows
        /// entry (page - 1) * PageSize + i; slots past the end are hidden.
        /// </summary>
        void ShowPage(Transform offset, int page, int count, Action<Transform, int> fill)
        {
            pageAll = Math.Max(1, (count + PageSize - 1) / PageSize);
            pageNow = Math.Min(Math.Max(page, 1), pageAll);
            for (int i = 0; i < PageSize; i++)
            {
                Transform slot = offset.FindChild("Item" + (i + 1));
                int index = (pageNow - 1) * PageSize + i;
                ComponentUtils.SetActiveTransform(slot, index < count);
                if (index < count)
                {
                    fill(slot, index);
                }
            }
            pageText.text = pageNow + "/" + pageAll;
        }

        void SetStars(Transform slot, int rarity)
        {
            for (int i = 1; i <= 5; i++)
            {
                ComponentUtils.SetActiveTransform(slot.FindChild("Rare/Star" + i), rarity >= i);
            }
        }

        /// <summary>
        /// Marks the chosen machine sort in the pop-up (each choice's "On" child).
        /// </summary>
        protected void setMachineShow()
        {
            foreach (MachineSortType type in Enum.GetValues(typeof(MachineSortType)))
            {
                ComponentUtils.SetActiveTransform(sortCarType.FindChild(type + "/On"), type == machineSortType);
            }
        }

        /// <summary>
        /// Marks the chosen part type and rarity order in the pop-up.
        /// </summary>
        protected void setPartsShow()
        {
            foreach (PartSortType type in Enum.GetValues(typeof(PartSortType)))
            {
                ComponentUtils.SetActiveTransform(sortPartType.FindChild(type + "/On"), type == partSortType);
            }
            foreach (PartRaritySort sort in Enum.GetValues(typeof(PartRaritySort)))
            {
                ComponentUtils.SetActiveTransform(sortPartType.FindChild("Rarity/" + sort + "/On"), sort == partRaritySort);
            }
        }
    }
}
