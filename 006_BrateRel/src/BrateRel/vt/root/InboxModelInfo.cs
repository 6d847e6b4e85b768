/*
 * Data shapes for the inbox: paged present and friend-apply lists, one present entry, the request
 * parameters for claiming presents and the reply that HomeInboxService.GetPresentResult applies.
 * Reset methods clear lists in place and leave counts and page ids as they were.
 */
using System.Collections.Generic;



namespace BrateRel.vt.root
{
	//礼物收件箱
	public class InboxPresentInfo
	{
		public int totalCount;//总礼物数
		public int pageId;//当前礼物页数
        public List<PresentModel> presentBox;//礼物数据信息

		public void Reset(){
			if (presentBox != null) {
				presentBox.Clear ();
			}
		}
	}

	//好友申请收件箱
	public class InboxFriendApplyInfo
	{
		public int totalCount;//总申请数
		public int pageId;//当前申请页数
        public List<FriendShowModel> friendApplyList;//申请内容
		
		public void Reset(){
			if (friendApplyList != null) {
				friendApplyList.Clear ();
			}
		}
	}

	public class PresentModel
	{
	    public string uuid = string.Empty;
	    public string mid = string.Empty;
		public string name = string.Empty;
		public string description = string.Empty;
		public int partType;
		public int category;
		public int amount;
	    public string presentDate = string.Empty;
	}

	public class PresentUpdateParams
	{
		/// <summary>
		/// Starts at page 1; Reset clears uuidArray but keeps the page.
		/// </summary>
		public int targetPageId = 1;
		public List<string> uuidArray;

		public PresentUpdateParams()
		{
			uuidArray = new List<string>();
		}

		public void Reset(){
			if (uuidArray != null) {
				uuidArray.Clear ();
			}
		}
	}

	public class PresentUpdateModel
	{
		public int getResultStatus;
		/// <summary>
		/// Initialized inline, so GetPresentResult can read presentInfo and commonProfileInfo from
		/// a default-built model.
		/// </summary>
		public InboxPresentInfo presentInfo = new InboxPresentInfo();
		public ProfileCurrency commonProfileInfo = new ProfileCurrency();
		public List<AllMachine> newMachineList;
		public List<AllParts> newPartsList;
        public StarLatestRecord starLatestRecord = new StarLatestRecord();

		public PresentUpdateModel(){
			newMachineList = new List<AllMachine> ();
			newPartsList = new List<AllParts> ();
		}

		/// <summary>
		/// presentInfo, commonProfileInfo and starLatestRecord are kept.
		/// </summary>
		public void Reset(){
			if (newMachineList != null) {
				newMachineList.Clear ();
			}
			if (newPartsList != null) {
				newPartsList.Clear ();
			}
		}

	}
}
