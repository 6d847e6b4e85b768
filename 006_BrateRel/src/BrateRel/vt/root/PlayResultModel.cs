/*
 * Mutable record of one play's results, implementing IPlayResultModel with a private backing field
 * behind each property and no checks in any setter. Numbers start at zero and strings at
 * string.Empty, so unset values read as 0 or empty rather than null.
 * ResultService.playResultCalculation fills courseId and rewrites playPoint, bonusPoint and
 * playScore in place, and getResultUpdateParam then reads these properties to build request
 * parameters.
 */
using UnityEngine;
using System.Collections.Generic;

namespace BrateRel.vt.root
{
	public class PlayResultModel : IPlayResultModel
	{
		private float _totalTime = 0;
		private string _courseId = string.Empty;
		private int _trickCount = 0;
		private string _runEnd = string.Empty;
		private int _playScore = 0;
		private int _mileage = 0;
		private int _playPoint = 0;
		private int _bonusPoint = 0;
		private int _medal = 0;
		private int _batteryNum = 0;
		private int _bonusNum = 0;
		private float _jumpMaxMileage = 0;
		private int _niceLandingNum = 0;
		private int _runMaxSpeed = 0;
		private int _bonusScore = 0;

		private List<BonusItemInfo> _acquisitionItem = null;

		/// <summary>
		/// Replaces the null initial value with an empty list, so a new instance reports
		/// acquisitionItem.Count as 0.
		/// </summary>
		public PlayResultModel()
		{
			if (_acquisitionItem == null)
			{
				_acquisitionItem = new List<BonusItemInfo>();
			}
		}

		public int bonusScore
		{
			set
			{
				_bonusScore = value;
			}
			get
			{
				return _bonusScore;
			}
		}

		public int batteryNum
		{
			set
			{
				_batteryNum = value;
			}
			get
			{
				return _batteryNum;
			}
		}

		public int bonusNum
		{
			set
			{
				_bonusNum = value;
			}
			get
			{
				return _bonusNum;
			}
		}

		public float jumpMaxMileage
		{
			set
			{
				_jumpMaxMileage = value;
			}
			get
			{
				return _jumpMaxMileage;
			}
		}

		public int niceLandingNum
		{
			set
			{
				_niceLandingNum = value;
			}
			get
			{
				return _niceLandingNum;
			}
		}

		public int runMaxSpeed
		{
			set
			{
				_runMaxSpeed = value;
			}
			get
			{
				return _runMaxSpeed;
			}
		}

		public float totalTime
		{
			set
			{
				_totalTime = value;
			}
			get
			{
				return _totalTime;
			}
		}

		public string courseId
		{
			set
			{
				_courseId = value;
			}
			get
			{
				return _courseId;
			}
		}

		public int trickCount
		{
			set
			{
				_trickCount = value;
			}
			get
			{
				return _trickCount;
			}
		}

		public string runEnd
		{
			set
			{
				_runEnd = value;
			}
			get
			{
				return _runEnd;
			}
		}

		/// <summary>
		/// After playResultCalculation runs, this value already includes bonusPoint.
		/// </summary>
		public int playScore
		{
			set
			{
				_playScore = value;
			}
			get
			{
				return _playScore;
			}
		}

		/// <summary>
		/// Sent under the key distance and passed to checkGoalMap to decide whether totalTime is
		/// reported.
		/// </summary>
		public int mileage
		{
			set
			{
				_mileage = value;
			}
			get
			{
				return _mileage;
			}
		}

		public int playPoint
		{
			set
			{
				_playPoint = value;
			}
			get
			{
				return _playPoint;
			}
		}

		public int bonusPoint
		{
			set
			{
				_bonusPoint = value;
			}
			get
			{
				return _bonusPoint;
			}
		}

		public int medal
		{
			set
			{
				_medal = value;
			}
			get
			{
				return _medal;
			}
		}

		/// <summary>
		/// The setter stores any list as given; getResultUpdateParam reads Count on it, so a
		/// replacement must not be null.
		/// </summary>
		public List<BonusItemInfo> acquisitionItem
		{
			set
			{
				_acquisitionItem = value;
			}
			get
			{
				return _acquisitionItem;
			}
		}
	}
}
