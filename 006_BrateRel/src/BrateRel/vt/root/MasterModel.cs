/*
 * Groups the master tables used by the home screens: constants, compose tables, limit-break rows,
 * friend limits, campaigns, ranking rewards and special part skills. Reset reaches only the parts
 * compose tables and the limit-break list; every other entry keeps its data.
 */
using System.Collections.Generic;

namespace BrateRel.vt.root
{
	public class MasterModel
	{
		public MasterModel ()
		{
		}
		
		// 定数情報
		public MasterConstData masterConstData {
			get;
			set;
		}
		// 部品合成情報
		public PartsComposeParam partsComposeParam {
			get;
			set;
		}
		// シャーシ合成情報
		public MachineComposeParam machineComposeParam {
			get;
			set;
		}
		//　マシンの限界突破情報
		public List<MachineLimitBreakParam> machineLBParam {
			get;
			set;
		}
		public List<UserFriendParam> friendParam {
			get;
			set;
		}
		// キャンペーン情報表示
		public List<CampaignSerialInfo> campaignSerialList{
			get;
			set;
		}
		//ランキング報酬情報
		public List<RankingBonus> rankingBonusInfoList{
			get;
			set;
		}
		// スペシャルパーツ
		public List<partSkillInfo> partSkillList{
			get;
			set;
		}

		/// <summary>
		/// Null checks let this run before the master data is loaded.
		/// </summary>
		public void Reset()
		{
			if (partsComposeParam != null) {
				partsComposeParam.Reset();
			}
			if (machineLBParam != null) {
				machineLBParam.Clear();
			}
		}
	}
}
