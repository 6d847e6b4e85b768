/*
 * Describes a play result as settable properties. Counts and points are ints, jumpMaxMileage is
 * the only float, courseId and runEnd are strings, and acquired bonus items form a list. It
 * declares no methods.
 */
using System.Collections.Generic;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

namespace BrateRel.vt.root
{
	public interface IPlayResultModel
	{
		string courseId { get; set; }
		int trickCount { get; set; }
		string runEnd { get; set; }
		int playScore { get; set; }
		int mileage { get; set; }
		int playPoint { get; set; }
		int bonusPoint { get; set; }
		int medal { get; set; }
		int batteryNum { get; set; }
		int bonusNum { get; set; }
		float jumpMaxMileage { get; set; }
		int niceLandingNum { get; set; }
		int bonusScore { get; set; }
		List<BonusItemInfo> acquisitionItem { get; set; }

		
		
	}
}
