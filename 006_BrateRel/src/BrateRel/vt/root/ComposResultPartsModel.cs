/*
 * Plain data holder with no logic; both properties stay null until a caller assigns them.
 */
using UnityEngine;

namespace BrateRel.vt.root
{
	public class ComposResultPartsModel
	{
        public AllParts baseParts { get; set; }                          // 改造後のマシンパーツデータ
        public MissionInfoObject missionInfoObject { get; set; }        // ミッションデータ
    }
}
