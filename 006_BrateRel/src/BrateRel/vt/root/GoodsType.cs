namespace BrateRel.vt.root
{
    /// <summary>
    /// The shop's goods, valued as the purchase's ProductType and the server's category: 1 stars
    /// (bought in the store), 2 medals (gold) and 3 vitality (both paid with stars); Set is the
    /// set tab.
    /// </summary>
    public enum GoodsType
    {
        Star = 1,
        Medal = 2,
        Vitality = 3,
        Set = 4
    }
}
