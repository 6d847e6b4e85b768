namespace BrateRel.vt.root 
{
	using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// Class Distance.
    /// </summary>
	public class Distance
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Distance"/> class.
        /// </summary>
        public Distance()
        {
        }   
        
        /// <summary>
        /// Gets or sets the terrain_id.
        /// </summary>
        /// <value>The terrain_id.</value>
        public string terrain_id { get; set; }
        
        /// <summary>
        /// Gets or sets the terrain array.
        /// </summary>
        /// <value>The terrain array.</value>
        public string[] terrainArray { get; set; }
        
        /// <summary>
        /// Gets or sets the mileage.
        /// </summary>
        /// <value>The mileage.</value>
        public int mileage{ get; set; }
        
        /// <summary>
        /// Gets or sets the level.
        /// </summary>
        /// <value>The level.</value>
        public int level { get; set; }
        
        /// <summary>
        /// Gets or sets the target time.
        /// </summary>
        /// <value>The target time.</value>
        public double targetTime { get; set; }
        
        /// <summary>
        /// Gets or sets the battery bonus.
        /// </summary>
        /// <value>The battery bonus.</value>
        public int batteryBonus { get; set; }
        
        /// <summary>
        /// Gets or sets the score bonus.
        /// </summary>
        /// <value>The score bonus.</value>
        public int scoreBonus { get; set; }
	}
}
