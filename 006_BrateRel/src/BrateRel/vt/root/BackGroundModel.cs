/*
 * Carries a course ID and one sprite for each of four background layers.
 */
using UnityEngine;


namespace BrateRel.vt.root
{
	public class BackGroundModel
	{
		public string courseID;
		public Sprite Background_1;
		public Sprite Background_2;
		public Sprite Background_3;
		public Sprite Background_4;
	}
}
