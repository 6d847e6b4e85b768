using System.Collections.Generic;



namespace BrateRel.vt.root
{
	//mission公共model
	public class HomeMissionModel{
		public int pageIndex;//当前页
		public int pageNum;//总页数
		public List<MissionModel> garageMissionList;
		public int presentGetCount;
		public int missionFinishCount;
	}

	//mission子model
	public class MissionModel{
		public string missionId;//ミッションID ex:M00001
		public string missionActivedType;//顕在化フラグ 0 or 1
		/// <summary>
		/// Typed as enums here, while MissionInfo keeps the same fields as ints.
		/// </summary>
		public MissionStatus missionStatus;//ミッション進捗ステータス 0 or 1 or 2 or 3
		public MissionType missionType;//ミッション種別 0~11
		public string missionMessageInfo;
		public MissionBounsItem missionBonusItem;//种类
		public string itemId;
		public int itemNum;//数量
		public string itemName;
		public int difficulty;//ミッション難易度
		public int remainingTime;//有効時間以下表示(5位四捨五入) 有効期限なしの場合はnull
		public int reachCurrentValue;//現在の達成値
		public int reachMaxValue;//达成数
		/// <summary>
		/// Default 0; only used for ordering.
		/// </summary>
		public int sortNum = 0;//排序用
	}

	//mission情报更新参数
	public class MissionUpdateModel{
		public string missionActivedType;//顕在化フラグ
		public int missionType;//ミッション種別
		public int difficulty;//ミッション難易度
		public int pageIndex;//要求 ページ数
	}

	//機体コンポミッションの結果
	public class GarageMachineComposeMission
	{
		public int missionFinishCount;
		public AllMachine baseMachine;

		/// <summary>
		/// Result objects start with an empty record, so readers get no null.
		/// </summary>
		public GarageMachineComposeMission()
		{
			baseMachine = new AllMachine();
		}
	}

	//零件コンポミッションの結果
	public class GaragePartsComposeMission
	{
		public int missionFinishCount;
		public AllParts baseParts;

		public GaragePartsComposeMission()
		{
			baseParts = new AllParts();
		}
	}

	//売却ミッションの結果
	public class GarageSaleMission
	{
		public int resultCount;//売却数(同時失敗対応で配列で返してほしいとの仕様変更)
	}
}
