/*
 * Model for swapping a deck part: the candidate parts and a change record with the part before and
 * after plus a type. Constructors allocate every reference, while type starts at zero.
 */
using System.Collections.Generic;
namespace BrateRel.vt.root
{
	public class GaragePartsSelectModel 
	{
		public List<AllParts> selctPartsList;
		public DeckPartsChange selectedPart;
        public GaragePartsSelectModel()
        {
            selectedPart = new DeckPartsChange();
            selctPartsList = new List<AllParts>();
        }
	}
	public class DeckPartsChange
	{
		public DeckParts DeckPartFrom;
		public DeckParts DeckPartTo;
		public int type;

		public DeckPartsChange()
		{
			DeckPartFrom = new DeckParts();
			DeckPartTo = new DeckParts();
		}
	}

}
