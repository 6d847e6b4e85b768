/*
 * Top-level model of one race, tying the racer ID to map, player car, NPC car and score
 * coefficient data.
 */
namespace BrateRel.vt.root
{
	using UnityEngine;
    using UnityEngine.UI;

	public class PlayManageModel
	{
		public PlayManageModel()
		{
		}
        public string racerID{ get; set; }
        
        public MapInfo mapInfoObject{ get; set; }
        
        public MainCarInfo carInfoObject{ get; set; }

        public NPCCarInfo npcInfoObject{ get; set; }
        
        public Coefficient gameCoefficientObject{ get; set; }
        
        /// <summary>
        /// Reset delegates to the map and player car only, skipping null members; npcInfoObject and
        /// gameCoefficientObject are left as they are.
        /// </summary>
        public void Reset()
        {
            if (this.mapInfoObject != null)
            {
                this.mapInfoObject.Reset();
            } 
            
            if (this.carInfoObject != null) 
            {
                this.carInfoObject.Reset();
            }           
        }
	}

}
