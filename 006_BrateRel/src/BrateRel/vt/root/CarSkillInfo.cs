/*
 * Carries one car's skill settings: a machine skill with speed, effect and duration factors, a
 * gauge maximum and a regeneration rate, plus one passive skill type and its factor.
 */
namespace BrateRel.vt.root 
{
    using UnityEngine;
    using UnityEngine.UI;

    public class CarSkillInfo
    {
		/// <summary>
		/// These three IDs are public fields that start as string.Empty, unlike the auto-properties
		/// below, which start null or zero.
		/// </summary>
		public string machineSkillEffectId = string.Empty;
		public string machineSkillAnimaId = string.Empty;
		public string machineSkillLogoId = string.Empty;

        public CarSkillInfo()
        {
        }

        public string machineSkillType { get; set; }
        
        public double machineSkillSpeedFactor { get; set; }
        
        public double machineSkillEffectFactor { get; set; }
        
        public double machineSkillContinuanceTime { get; set; }
        
        public double machineSkillContinuanceTimeFactor{ get; set; }
        
        public double machineSkillMaxValue{ get; set; }
        
        public double machineSkillRegeneration { get; set; }

        public string passiveSkillType { get; set; }

        public double passiveSkillEffectFactor { get; set; }
    }
}
