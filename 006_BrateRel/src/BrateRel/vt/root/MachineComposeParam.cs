/*
 * Machine compose tables of rarity and level-up rows; Reset empties both lists without a null
 * check, so both must be assigned first.
 */
using System.Collections.Generic;

namespace BrateRel.vt.root
{
	public class MachineComposeParam
	{
		public MachineComposeParam ()
		{
		}

		public List<RarityInfo> machineRarityList
		{
			get;
			set;
		}

		public List<LvUpInfo> machineLvUpList
		{
			get;
			set;
		}

		public void Reset()
		{
			machineRarityList.Clear();
			machineLvUpList.Clear();
		}
	}
}
