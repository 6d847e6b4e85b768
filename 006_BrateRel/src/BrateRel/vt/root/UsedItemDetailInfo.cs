namespace BrateRel.vt.root 
{
	using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// Class UsedItemDetailInfo.
    /// </summary>
	public class UsedItemDetailInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UsedItemDetailInfo"/> class.
        /// </summary>
        public UsedItemDetailInfo()
        {
        }  
        
        /// <summary>
        /// Gets or sets the is used.
        /// </summary>
        /// <value>The is used.</value>
        public int isUsed { get; set; }
        
        /// <summary>
        /// Gets or sets the item identifier.
        /// </summary>
        /// <value>The item identifier.</value>
        public string itemID{ get; set; }
        
        /// <summary>
        /// Gets or sets the duration time of the item.
        /// </summary>
        /// <value>The duration time of the item.</value>
        public double itemDurationTime { get; set; }
        
        /// <summary>
        /// Gets or sets the item parameter.
        /// </summary>
        /// <value>The item parameter.</value>
        public double itemParameter { get; set; }
	}
}
