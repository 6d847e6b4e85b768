/*
 * Shape of one parsed inbox page: earned and to-earn present lists, a total present count and the
 * page index.
 */
using UnityEngine;
using System.Collections.Generic;

namespace BrateRel.vt.root
{
	public class InboxPresentInfo
	{
		public List<UIPresentInfo> earnedInfo;
		public List<UIPresentInfo> toearnInfo;
		public int presentTotalNum;
		public int pageInfoIndex;
	}
	
}
