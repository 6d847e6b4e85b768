/*
 * Holds a parts list, created empty; GarageSelectService replaces it with the shared allPartsList
 * itself.
 */
using System.Collections.Generic;
namespace BrateRel.vt.root
{
	public class GaragePartsListModel
	{
		public List<AllParts> selctPartsList;

		public GaragePartsListModel()
		{
			selctPartsList = new List<AllParts>();
		}
	}
}
