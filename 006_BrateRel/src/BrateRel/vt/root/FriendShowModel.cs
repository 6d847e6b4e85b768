/*
 * Shapes one friend entry for display: FriendShowModel pairs a user summary with a car summary,
 * and the car is one machine plus its parts. The constructors allocate every nested object, so a
 * freshly built entry can be filled without null checks.
 */
using System.Collections.Generic;


namespace BrateRel.vt.root
{
	public class FriendShowModel
	{
		public FriendUserModel userInfo;
        public FriendCarModle carInfo;

        public FriendShowModel()
        {
            userInfo = new FriendUserModel();
            carInfo = new FriendCarModle();
        }
	}

	public class FriendUserModel
	{
		public string userId = string.Empty;
		public string userName = string.Empty;
		public int userLevel;
		public int userRank;
		public int friendCount;
		/// <summary>
		/// Score is kept as text, like the other time fields here, and defaults to empty.
		/// </summary>
		public string runMaxScore = string.Empty;
		public string lastLoginTime = string.Empty;
		public string applyTime = string.Empty;
		public int vitalityOnflag;
		public string lastSendVitalityTime = string.Empty;
	}

	public class FriendCarModle
	{
		public FriendMachie deckMachine;
		public List<FriendParts> deckPartsList;

        public FriendCarModle()
        {
            deckMachine = new FriendMachie();
            deckPartsList = new List<FriendParts>();
        }

        /// <summary>
        /// Empties the parts list but keeps deckMachine and its values.
        /// </summary>
        public void Reset()
		{
			if (deckPartsList != null)
			{
				deckPartsList.Clear();
			}
		}
	}

	public class FriendMachie
	{
		public string machineId = string.Empty;
		public string name = string.Empty;
		public int rarity;
		public int level;
		public string racerId = string.Empty;
	}

	public class FriendParts
	{
		public int type;
		public string partsId = string.Empty;
		public string name = string.Empty;
		public int rarity;
		public int level;
	}
}
