/*
 * Holds a car's tap statistics: counts per tap colour and nice taps, a tap unit, a boost time and
 * two chat strings.
 */
namespace BrateRel.vt.root 
{
	using UnityEngine;
    using UnityEngine.UI;

	public class TapInfo
	{
        public TapInfo()
        {
        }   
        
        public int blueTapCount { get; set; }
        
        public int niceTapCount { get; set; }
        
        public int yellowTapCount { get; set; }
        
        public int redTapCount { get; set; }
        
        public int tapUnit { get; set; }
        
        public double boostTime { get; set; }    
        
        public string chat1 { get; set; }

        public string chat2 { get; set; }
	}
}
