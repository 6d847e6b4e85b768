/*
 * Options for a compose query: an item's unique id, which defaults to empty, and a rarity-sort
 * flag, which defaults to true.
 */
namespace BrateRel.vt.root
{
	public class ComposeParams
	{
		public string uniqueId = string.Empty;
		public bool isSortByRarity = true;
    }
}
