/*
 * Groups what describes the player's car for a race: its deck machine, physical parameters, deck
 * parts, skill settings, tap data and part skill names.
 */
namespace BrateRel.vt.root 
{
	using System.Collections.Generic;
	using UnityEngine;
    using UnityEngine.UI;

	public class MainCarInfo
	{
		public List<string> partSkillList = new List<string> ();

        public MainCarInfo()
        {
        }
        
        public DeckMachine machineObject{ get; set; }
        
        public CarParameterInfo carParameterObject { get; set; }
        
        public List<DeckParts> partsList { get; set; }
        
        public CarSkillInfo skillInfoObject { get; set; }
        
        public TapInfo tapInfoObject{ get; set; }
        
        /// <summary>
        /// Reset empties partsList only when it exists; partSkillList and the other references stay
        /// unchanged.
        /// </summary>
        public void Reset()
        {
            if (this.partsList != null) 
            {
                this.partsList.Clear();
            }
        }
	}
}
