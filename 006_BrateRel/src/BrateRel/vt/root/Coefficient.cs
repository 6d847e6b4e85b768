namespace BrateRel.vt.root 
{
	using System.Collections.Generic;
	using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// Class Coefficient.
    /// </summary>
	public class Coefficient
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="Coefficient"/> class.
        /// </summary>
        public Coefficient()
        {
        }
        
        /// <summary>
        /// Gets or sets the best score.
        /// </summary>
        /// <value>The best score.</value>
        public int bestScore{ get; set; }
        
        /// <summary>
        /// Gets or sets the medal coefficient.
        /// </summary>
        /// <value>The medal coefficient.</value>
        public int medalCoefficient { get; set; }
        
        /// <summary>
        /// Gets or sets the skill coefficient.
        /// </summary>
        /// <value>The skill coefficient.</value>
        public int skillCoefficient { get; set; }
        
        /// <summary>
        /// Gets or sets the rank coefficient.
        /// </summary>
        /// <value>The rank coefficient.</value>
        public double rankCoefficient { get; set; }
        
        /// <summary>
        /// Gets or sets the used item detail information.
        /// </summary>
        /// <value>The used item detail information.</value>
        public List<UsedItemDetailInfo> usedItemDetailInfo { get; set; }
        
        /// <summary>
        /// Resets this instance.
        /// </summary>
        public void Reset()
        {
            // Only the used item list is reset. The best score and the coefficients keep their
            // values between races.
            if (this.usedItemDetailInfo != null) 
            {
                this.usedItemDetailInfo.Clear();
            }
        }
	}
}
