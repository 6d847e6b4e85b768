/*
 * The player's current gacha selection, which BuyGachaCommand reads to build its request.
 */
using System.Collections.Generic;

namespace BrateRel.vt.root
{
	public class GachaUpdateModel
	{
		public GachaTypeEnum gachaType;
		public DelicatePattern delicateType;
		public List<RegularMenuCost> gachaParamList;
		/// <summary>
		/// Starts at int.MinValue until a selection assigns it. gachaCount is sent as-is.
		/// </summary>
		public int currencyNumber = int.MinValue;
		public int gachaCount = int.MinValue;

		public GachaUpdateModel(){
			gachaParamList = new List<RegularMenuCost> ();
		}

		public void Reset(){
			if(gachaParamList!=null)
				gachaParamList.Clear ();
		}
	}
}
