/*
 * Parts compose tables of rarity and level-up rows; Reset empties both lists without a null check,
 * so both must be assigned first.
 */
using System.Collections.Generic;

namespace BrateRel.vt.root
{
	public class PartsComposeParam
	{
		public PartsComposeParam ()
		{
		}

		public List<RarityInfo> partsRarityList
		{
			get;
			set;
		}

		public List<LvUpInfo> partsLvUpList
		{
			get;
			set;
		}

		public void Reset()
		{
			partsRarityList.Clear();
			partsLvUpList.Clear();
		}
	}
}
