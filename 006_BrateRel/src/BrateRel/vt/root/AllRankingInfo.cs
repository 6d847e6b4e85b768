using UnityEngine;
using System.Security.Cryptography;
using System.Collections.Generic;

namespace BrateRel.vt.root
{
	/// <summary>
	/// All lists and ralbenorInfo start non-null, so a response missing a section yields empty data
	/// rather than null.
	/// </summary>
	public class AllRankingInfo
	{
		public List<UIHomeRankingInfo> eventInfoList;
		public List<UIHomeRankingInfo> roadInfoList;
		public List<UIHomeRankingInfo> toughInfoList;
		public UIHomeRankingInfo ralbenorInfo;

		public AllRankingInfo ()
		{
			eventInfoList = new List<UIHomeRankingInfo>();
			roadInfoList = new List<UIHomeRankingInfo>();
			toughInfoList = new List<UIHomeRankingInfo>();
			ralbenorInfo=new UIHomeRankingInfo();
		}
	}
}
