/*
 * Describes the computer-controlled car for a race: its machine, physical parameters, parts,
 * skills, NPC skill and boost parameters, stable and cornering probability tables, and tap data.
 */
namespace BrateRel.vt.root 
{
	using System.Collections.Generic;
	using UnityEngine;
    using UnityEngine.UI;

	public class NPCCarInfo
	{
		public List<string> partSkillList = new List<string> ();
		/// <summary>
		/// Both lists are created with the instance, so they start empty and non-null; the other
		/// references stay null until assigned.
		/// </summary>
		public List<NPCBoostParameter> npcBoostParam = new List<NPCBoostParameter> ();

        public NPCCarInfo()
        {
        }
        
        public AllMachine machineObject{ get; set; }
        
        public CarParameterInfo carParameterObject { get; set; }
        
        public List<DeckParts> partsList { get; set; }
        
        public CarSkillInfo skillInfoObject{ get; set; }
        
        public NPCSkillParameter npcSkillParam { get; set; }

        public NpcStableProbability npcStableProbability { get; set; }

        public NpcCorneringProbability npcCorneringProbability { get; set; }

        public TapInfo tapInfoObject { get; set; }

        /// <summary>
        /// Reset clears partsList and npcBoostParam but keeps partSkillList and every object
        /// reference.
        /// </summary>
        public void Reset()
        {
            if (this.partsList != null) 
            {
                this.partsList.Clear();
            }
            
            if (this.npcBoostParam != null) 
            {
                this.npcBoostParam.Clear();
            }
        }
	}
}
