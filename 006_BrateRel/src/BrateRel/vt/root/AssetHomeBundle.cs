/*
 * Works out which car-model and car-part asset bundles a home screen still needs, by collecting
 * ids that are absent from the cached master lists in HomeManageSingleton's homeCarModelInfo. Each
 * public HomeAssetLoad method starts a fresh AssetBundleModle in the shared field, walks its own
 * source of ids and returns that model. Machine ids go straight into carModelList. Part ids are
 * routed through getAssetBundleInfo, which files them into one of six per-type lists. Every entry
 * gets BundleBaseService.DefaultVersion, and each list is kept free of duplicate keyName values.
 */
using System.Collections.Generic;
using System.Linq;

namespace BrateRel.vt.root
{
	/// <summary>
	/// Every loader returns the same object it stored in homeAssetBundleInfo. A later call assigns
	/// a new model to the field, but a model already handed to a caller keeps its contents.
	/// </summary>
	public class AssetHomeBundle
    {
        /// <summary>
        /// Working result shared between the loaders and getAssetBundleInfo. It is replaced at the
        /// start of every public loader, so getAssetBundleInfo writes into whichever model the
        /// current loader created.
        /// </summary>
        private AssetBundleModle homeAssetBundleInfo;

        public AssetHomeBundle()
		{
		}

        /// <summary>
        /// Collects bundles for the user's own machines and parts. The singleton's four lists are
        /// read without null checks, so they must be set before this is called.
        /// </summary>
        public AssetBundleModle HomeAssetLoadLibFromCache()
        {
            // The model must be reset before getAssetBundleInfo runs, because that method adds to
            // the field rather than to a local.
            homeAssetBundleInfo = new AssetBundleModle();
            List<AllMachine> allMachineList = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.allMachineList;
            List<AllParts> allPartsList = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.allPartsList;
            List<UserMachine> userMachineList = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.userMachineList;
            List<UserParts> userPartsList = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.userPartsList;

            string machineId = string.Empty;

            // A machine is queued only when it is unknown to allMachineList and not already
            // queued. For example, user machines "A", "B", "A" with "B" present in allMachineList
            // yield a single carModelList entry for "A".
            for (int i = 0; i < userMachineList.Count; i++)
            {
                machineId = userMachineList[i].machineId;
                // The lambdas capture machineId, and FirstOrDefault runs them straight away, so
                // each search sees the id of the current iteration.
                AllMachine allMachineInfo = allMachineList.FirstOrDefault((x) => { return x.machineId == machineId; });
                bundleInfo homeBundleInfo = homeAssetBundleInfo.carModelList.FirstOrDefault((x) => { return x.keyName == machineId; });
                if (allMachineInfo == null && homeBundleInfo == null)
                {
                    homeAssetBundleInfo.carModelList.Add(new bundleInfo(machineId, BundleBaseService.DefaultVersion));
                }
            }

            // Parts only need a lookup against allPartsList here. De-duplication and the choice of
            // target list happen in getAssetBundleInfo, based on the part's type.
            for (int i = 0; i < userPartsList.Count; i++)
            {
                AllParts allPartsInfo = allPartsList.FirstOrDefault((x) => { return x.partsId == userPartsList[i].partsId; });
                if (allPartsInfo == null)
                {

                    getAssetBundleInfo(userPartsList[i].type, userPartsList[i].partsId);

                }
            }

            return homeAssetBundleInfo;
        }

        /// <summary>
        /// Gathers machine bundles for cars shown in the friend and world rankings. getRankingInfo
        /// must be non-null. Either list may be null and is then skipped.
        /// </summary>
        public AssetBundleModle HomeAssetLoadRankFromCache(AllRankingInfo getRankingInfo)
        {
            homeAssetBundleInfo = new AssetBundleModle();
            List<AllMachine> allMachineList = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.allMachineList;
            List<AllParts> allPartsList = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.allPartsList;
            List<RankingFriendInfo> friendRankList = getRankingInfo.friendRankingInfoList;
            List<RankingFriendInfo> worldRankList = getRankingInfo.worldRankingInfoList;

            string machineId = string.Empty;

            // Both ranking lists feed the same carModelList, so a machine that appears in the
            // friend list and again in the world list is added once.
            if (friendRankList != null)
            {
                for (int i = 0; i < friendRankList.Count; i++)
                {
                    // Each ranking entry must carry a non-null carInfo, since it is dereferenced
                    // directly.
                    machineId = friendRankList[i].carInfo.machineId;
                    AllMachine allMachineInfo = allMachineList.FirstOrDefault((x) => { return x.machineId == machineId; });
                    bundleInfo homeBundleInfo = homeAssetBundleInfo.carModelList.FirstOrDefault((x) => { return x.keyName == machineId; });
                    if (allMachineInfo == null && homeBundleInfo == null)
                    {
                        homeAssetBundleInfo.carModelList.Add(new bundleInfo(machineId, BundleBaseService.DefaultVersion));
                    }
                }
            }

            if (worldRankList != null)
            {
                for (int i = 0; i < worldRankList.Count; i++)
                {
                    machineId = worldRankList[i].carInfo.machineId;
                    AllMachine allMachineInfo = allMachineList.FirstOrDefault((x) => { return x.machineId == machineId; });
                    bundleInfo homeBundleInfo = homeAssetBundleInfo.carModelList.FirstOrDefault((x) => { return x.keyName == machineId; });
                    if (allMachineInfo == null && homeBundleInfo == null)
                    {
                        homeAssetBundleInfo.carModelList.Add(new bundleInfo(machineId, BundleBaseService.DefaultVersion));
                    }
                }
            } 

            return homeAssetBundleInfo;

        }

        /// <summary>
        /// type picks the source: 1 reads friendInfo, 2 reads friendUpdate and 3 reads friendView.
        /// The argument matching type must be non-null because it is dereferenced unchecked. Any
        /// other type value returns an empty model.
        /// </summary>
        public AssetBundleModle HomeAssetLoadFriendFromCache(int type, InboxFriendApplyInfo friendInfo = null, FriendUpdateModel friendUpdate = null, FriendViewInfo friendView = null)
		{
            homeAssetBundleInfo = new AssetBundleModle();
            List<AllMachine> allMachineList = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.allMachineList;
            List<AllParts> allPartsList = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.allPartsList;
            string machineId = string.Empty;

            // Inbox applications are read from friendApplyList. The machine id comes from
            // carInfo.deckMachine, so every entry needs both objects set.
            if (type == 1)
            {
                List<FriendShowModel> frinedInbox = friendInfo.friendApplyList;
                if (frinedInbox != null)
                {
                    for (int i = 0; i < frinedInbox.Count; i++)
                    {
                        machineId = frinedInbox[i].carInfo.deckMachine.machineId;
                        AllMachine allMachineInfo = allMachineList.FirstOrDefault((x) => { return x.machineId == machineId; });
                        bundleInfo homeBundleInfo = homeAssetBundleInfo.carModelList.FirstOrDefault((x) => { return x.keyName == machineId; });
                        if (allMachineInfo == null && homeBundleInfo == null)
                        {
                            homeAssetBundleInfo.carModelList.Add(new bundleInfo(machineId, BundleBaseService.DefaultVersion));
                        }
                    }
                }
            }

            // Pending applications and the home friend list are scanned into one carModelList. The
            // keyName check stops a friend who appears in both lists from being queued twice.
            if (type == 2)
            {
                List<FriendShowModel> updateApply = friendUpdate.friendApplyList;
                List<FriendShowModel> homeFriendList = friendUpdate.homeFriendList;

                if (updateApply != null)
                {
                    for (int i = 0; i < updateApply.Count; i++)
                    {
                        machineId = updateApply[i].carInfo.deckMachine.machineId;
                        AllMachine allMachineInfo = allMachineList.FirstOrDefault((x) => { return x.machineId == machineId; });
                        bundleInfo homeBundleInfo = homeAssetBundleInfo.carModelList.FirstOrDefault((x) => { return x.keyName == machineId; });
                        if (allMachineInfo == null && homeBundleInfo == null)
                        {
                            homeAssetBundleInfo.carModelList.Add(new bundleInfo(machineId, BundleBaseService.DefaultVersion));
                        }
                    }
                }

                if (homeFriendList != null)
                {
                    for (int i = 0; i < homeFriendList.Count; i++)
                    {
                        machineId = homeFriendList[i].carInfo.deckMachine.machineId;
                        AllMachine allMachineInfo = allMachineList.FirstOrDefault((x) => { return x.machineId == machineId; });
                        bundleInfo homeBundleInfo = homeAssetBundleInfo.carModelList.FirstOrDefault((x) => { return x.keyName == machineId; });
                        if (allMachineInfo == null && homeBundleInfo == null)
                        {
                            homeAssetBundleInfo.carModelList.Add(new bundleInfo(machineId, BundleBaseService.DefaultVersion));
                        }
                    }
                }
            }

            // Friends, search results and applications are each null-checked separately, so any
            // subset of the three lists may be missing.
            if (type == 3)
            {
                List<FriendShowModel> friendList = friendView.friendList;
                List<FriendShowModel> friendFindList = friendView.friendFindList;
                List<FriendShowModel> friendApplytList = friendView.friendApplyList;

                if (friendList != null)
                {
                    for (int i = 0; i < friendList.Count; i++)
                    {
                        machineId = friendList[i].carInfo.deckMachine.machineId;
                        AllMachine allMachineInfo = allMachineList.FirstOrDefault((x) => { return x.machineId == machineId; });
                        bundleInfo homeBundleInfo = homeAssetBundleInfo.carModelList.FirstOrDefault((x) => { return x.keyName == machineId; });
                        if (allMachineInfo == null && homeBundleInfo == null)
                        {
                            homeAssetBundleInfo.carModelList.Add(new bundleInfo(machineId, BundleBaseService.DefaultVersion));
                        }
                    }
                }

                if (friendFindList != null)
                {
                    for (int i = 0; i < friendFindList.Count; i++)
                    {
                        machineId = friendFindList[i].carInfo.deckMachine.machineId;
                        AllMachine allMachineInfo = allMachineList.FirstOrDefault((x) => { return x.machineId == machineId; });
                        bundleInfo homeBundleInfo = homeAssetBundleInfo.carModelList.FirstOrDefault((x) => { return x.keyName == machineId; });
                        if (allMachineInfo == null && homeBundleInfo == null)
                        {
                            homeAssetBundleInfo.carModelList.Add(new bundleInfo(machineId, BundleBaseService.DefaultVersion));
                        }
                    }
                }

                if (friendApplytList != null)
                {
                    for (int i = 0; i < friendApplytList.Count; i++)
                    {
                        machineId = friendApplytList[i].carInfo.deckMachine.machineId;
                        AllMachine allMachineInfo = allMachineList.FirstOrDefault((x) => { return x.machineId == machineId; });
                        bundleInfo homeBundleInfo = homeAssetBundleInfo.carModelList.FirstOrDefault((x) => { return x.keyName == machineId; });
                        if (allMachineInfo == null && homeBundleInfo == null)
                        {
                            homeAssetBundleInfo.carModelList.Add(new bundleInfo(machineId, BundleBaseService.DefaultVersion));
                        }
                    }
                }
            }

            // For type values other than 1, 2 or 3 this is the untouched new model with nothing
            // added.
            return homeAssetBundleInfo;
        }

        /// <summary>
        /// Scans the present box for rewards whose bundles are not cached. Only category 5
        /// (machines) and category 6 (parts) are examined, and entries of any other category are
        /// ignored.
        /// </summary>
        public AssetBundleModle HomeAssetLoadInboxFromCache(InboxPresentInfo inboxPresent)
        {
            
            homeAssetBundleInfo = new AssetBundleModle();
            List<AllMachine> allMachineList = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.allMachineList;
            List<AllParts> allPartsList = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.allPartsList;
            // inboxPresent must be non-null. A null presentBox simply produces an empty model.
            List<PresentModel> inboxModel = inboxPresent.presentBox;
            if (inboxModel != null)
            {
                for (int i = 0; i < inboxModel.Count; i++)
                {
                    // For category 5, mid is a machine id and goes through the same
                    // absent-and-not-yet-queued check that the other loaders use.
                    if (inboxModel[i].category == 5)
                    {
                        AllMachine allMachineInfo = allMachineList.FirstOrDefault((x) => { return x.machineId == inboxModel[i].mid; });
                        bundleInfo homeBundleInfo = homeAssetBundleInfo.carModelList.FirstOrDefault((x) => { return x.keyName == inboxModel[i].mid; });
                        if (allMachineInfo == null && homeBundleInfo == null)
                        {
                            homeAssetBundleInfo.carModelList.Add(new bundleInfo(inboxModel[i].mid, BundleBaseService.DefaultVersion));
                        }
                    }
                    else if (inboxModel[i].category == 6)
                    {
                        // For category 6, mid is a parts id and partType selects the target list
                        // inside getAssetBundleInfo.
                        AllParts allPartsInfo = allPartsList.FirstOrDefault((x) => { return x.partsId == inboxModel[i].mid; });
                        if (allPartsInfo == null)
                        {
                            getAssetBundleInfo(inboxModel[i].partType, inboxModel[i].mid);
                        }
                    }
                }
            }

            return homeAssetBundleInfo;
        }

        /// <summary>
        /// Adds one part to the per-type list of the current homeAssetBundleInfo. It must run after
        /// a loader has assigned that field. Mapping: 1 motor, 2 bumper, 3 roller, 4 bearing, 5
        /// tire, 6 wheel. Any other partType adds nothing.
        /// </summary>
        public void getAssetBundleInfo(int partType, string partsId)
        {
            // Used as a flag. It stays empty unless partType matched one of the six values and the
            // id was not yet in that list, and only then does the add step below run.
            string fileUrl = string.Empty;

            // A parts id of "0" is skipped entirely, so no bundle is ever queued for it.
            if (partsId != "0")
            {
                // Each type block checks only its own list. The same partsId can therefore sit in
                // two lists if it arrives with two different types.
                if (partType == 2)
                {
                    bundleInfo homeBundleInfo = homeAssetBundleInfo.carPartsBumperList.FirstOrDefault((x) => { return x.keyName == partsId; });
                    if (homeBundleInfo == null)
                    {
                        fileUrl = "parts_bumper_" + partsId;
                    }
                }

                if (partType == 3)
                {
                    bundleInfo homeBundleInfo = homeAssetBundleInfo.carPartsRollerList.FirstOrDefault((x) => { return x.keyName == partsId; });
                    if (homeBundleInfo == null)
                    {
                        fileUrl = "parts_roller_" + partsId;
                    }
                }

                if (partType == 5)
                {
                    bundleInfo homeBundleInfo = homeAssetBundleInfo.carPartsTireList.FirstOrDefault((x) => { return x.keyName == partsId; });
                    if (homeBundleInfo == null)
                    {
                        fileUrl = "parts_tire_" + partsId;
                    }
                }

                if (partType == 6)
                {
                    bundleInfo homeBundleInfo = homeAssetBundleInfo.carPartsWheelList.FirstOrDefault((x) => { return x.keyName == partsId; });
                    if (homeBundleInfo == null)
                    {
                        fileUrl = "parts_wheel_" + partsId;
                    }
                }

                if (partType == 4)
                {
                    bundleInfo homeBundleInfo = homeAssetBundleInfo.carPartsBearingList.FirstOrDefault((x) => { return x.keyName == partsId; });
                    if (homeBundleInfo == null)
                    {
                        fileUrl = "parts_bearing_" + partsId;
                    }
                }

                if (partType == 1)
                {
                    bundleInfo homeBundleInfo = homeAssetBundleInfo.carPartsMotorList.FirstOrDefault((x) => { return x.keyName == partsId; });
                    if (homeBundleInfo == null)
                    {
                        fileUrl = "parts_motor_" + partsId;
                    }
                }

                // If partsId is already queued for this type, fileUrl stays empty and the call
                // leaves the model unchanged. For example, two calls with (5, "12") give one entry
                // in carPartsTireList.
                if (fileUrl != string.Empty)
                {
                    // One bundleInfo keyed by partsId is created and added to exactly one list,
                    // chosen by the same partType values as in the checks above.
                    bundleInfo getHomeBundle = new bundleInfo(partsId, BundleBaseService.DefaultVersion);
                    if (partType == 2)
                    {
                        homeAssetBundleInfo.carPartsBumperList.Add(getHomeBundle);
                    }

                    if (partType == 3)
                    {
                        homeAssetBundleInfo.carPartsRollerList.Add(getHomeBundle);
                    }

                    if (partType == 5)
                    {
                        homeAssetBundleInfo.carPartsTireList.Add(getHomeBundle);
                    }

                    if (partType == 6)
                    {
                        homeAssetBundleInfo.carPartsWheelList.Add(getHomeBundle);
                    }

                    if (partType == 4)
                    {
                        homeAssetBundleInfo.carPartsBearingList.Add(getHomeBundle);
                    }

                    if (partType == 1)
                    {
                        homeAssetBundleInfo.carPartsMotorList.Add(getHomeBundle);
                    }
                }
            }
        }
    }
}
