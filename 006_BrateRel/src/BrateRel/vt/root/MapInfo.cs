namespace BrateRel.vt.root 
{
	using System.Collections.Generic;
	using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// Class MapInfo.
    /// </summary>
	public class MapInfo
	{
        /// <summary>
        /// The goal mileage
        /// </summary>
        public int goalMileage;

        /// <summary>
        /// Initializes a new instance of the <see cref="MapInfo"/> class.
        /// </summary>
		public MapInfo()
		{
		}
        
        /// <summary>
        /// Gets or sets the is play flag.
        /// </summary>
        /// <value>The is play flag.</value>
        public int isPlayFlag{ get; set; }
        
        /// <summary>
        /// Gets or sets the distance.
        /// </summary>
        /// <value>The distance.</value>
        public List<Distance> distance { get; set; }
        
        /// <summary>
        /// Gets or sets the bonus item list.
        /// </summary>
        /// <value>The bonus item list.</value>
        public List<BonusItemInfo> bonusItemList { get; set; }
        
        /// <summary>
        /// Gets or sets the curve list.
        /// </summary>
        /// <value>The curve list.</value>
        public List<int> curveList  { get; set; }
        
        /// <summary>
        /// Resets this instance.
        /// </summary>
        public void Reset()
        {
            // Each list may be unset, so each gets its own null check. Clear keeps the list
            // instance and does not set it to null.
            if (this.distance != null)
            {
                this.distance.Clear();
            }
            
            if (this.bonusItemList != null) 
            {
                this.bonusItemList.Clear();
            }
            
            if (this.curveList != null) 
            {
                this.curveList.Clear();
            }
        }
	}
}
