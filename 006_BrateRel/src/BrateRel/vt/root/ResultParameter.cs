/*
 * Plain holders for the UI references used by the result screens: texts, images and transforms for
 * the score summary, rank-up rewards, event results, a level-up stat comparison and bonus parts.
 * They are ordinary classes rather than components, so nothing fills the fields here, and whoever
 * builds one must assign each reference before use.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BrateRel.vt.root
{
	public class ResultParameter
	{
		public Text score;
		public Text bonusPoint;//bonus
		public Text bonusCoursePoint;//赛道总bonus

		public Text totalScore;

		public Text getExpPoint;//获得经验
		public Text nextLvExpPoint;//升级还需经验

		public Text getGoldPoint;//金币获得
		public Text possessionGoldPoint;//金币总数

		public Text charaBalloonText;

		public Text timeRecord;//クリアタイム
		public Text mileage;//距离
		public Text point;//评分
		public Text medal;//メダル
		public Transform newRecord;//new出现地方
		public Image character;
	}

	public class RankupParameter
	{
		public Text rankLevel;
		/// <summary>
		/// Reward slots are fixed numbered pairs, itemImage_n with itemText_n, so a fourth reward
		/// needs new fields.
		/// </summary>
		public Image itemImage_1;
		public Text itemText_1;
		public Image itemImage_2;
		public Text itemText_2;
		public Image itemImage_3;
		public Text itemText_3;
		public Image character;
	}

	public class EventResultParameter
	{
		public Transform totalDisTrans;
		public Text totalDistance;//总距离
		public Text mileage;
		public Text getGold;//获得金币
		public Text possessionGold;//保有金币
		public Text score;//分数
		public Text bonusCoursePoint;//赛道总bonus
		public Text bonus;//bonus分数
		public Text total;//总获得分数
		public Text charaBalloonText;//选手点评
		public Image character;
		public Transform newRecord;//new
	}

	public class LevelupParameter
	{
		public Image character;
		public Image car;

		public Text level;//レベル
		public Text beforeLevel;
		public Text weight;
		/// <summary>
		/// Each stat has a Change text and a matching Text below it, for example maxSpeedChange
		/// with maxSpeedText, and weight with weightText.
		/// </summary>
		public Text maxSpeedChange;
		public Text speedChange;
		public Text powerChange;
		public Text maxPowerChange;
		public Text fuelChange;
		public Text corneringChange;

		public Text maxSpeedText;
		public Text speedText;
		public Text powerText;
		public Text maxPowerText;
		public Text fuelText;
		public Text corneringText;
		public Text weightText;
		public Transform graph;
	}

	public class BonusPartsParameter
	{
		public Transform WeekTitleTransform;
		public Transform EventTitleTransform;
		public Image parts1;
		public Image parts2;
		public Image parts3;
		public Image parts4;
		public Image parts5;
	}
}
