/*
 * Holds one bonus item entry of a map: part ID and type, drop type, item count, access condition
 * and drop ID, all as plain settable properties.
 */
namespace BrateRel.vt.root 
{
	using UnityEngine;
    using UnityEngine.UI;

	public class BonusItemInfo
	{
        public BonusItemInfo()
        {
        }  
        
        public string partsId { get; set; }
        
        public int partsType { get; set; }
        
        public int dropItemType { get; set; }
        
        public int itemNum { get; set; }
        
        public int accessConditions { get; set; }    
        
        public string dropId { get; set; }
	}
}
