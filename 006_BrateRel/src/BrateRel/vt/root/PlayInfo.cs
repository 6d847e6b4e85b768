/*
 * Declares four small NPC tuning types: skill and boost records of integer codes, and two tables
 * of float weights whose defaults each sum to 100 (20+30+30+20 and 30+40+30).
 */
namespace BrateRel.vt.root 
{
	using UnityEngine;
    using UnityEngine.UI;

	public class NPCSkillParameter
	{
		public int skillType;
		public int masterValue;


        public NPCSkillParameter()
        {
        }  
	}

    public class NPCBoostParameter
    {
        public int boostType;
        public int boostFlag;
        public int masterValue;

        public NPCBoostParameter()
        {
        }
    }

    public class NpcStableProbability
    {
        /// <summary>
        /// Field initialisers supply these defaults, so a new instance is usable without setting
        /// them.
        /// </summary>
        public float courseOut = 20f;
        public float batteryReduce = 30f;
        public float boostStart = 30f;
        public float landingSuccess = 20f;

        public NpcStableProbability()
        {
        }
    }

    public class NpcCorneringProbability
    {
        public float courseOut = 30f;
        public float goodCornering = 40f;
        public float perfectCornering = 30f;

        public NpcCorneringProbability()
        {
        }
    }
}
