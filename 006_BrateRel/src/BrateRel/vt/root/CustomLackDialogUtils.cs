namespace BrateRel.vt.root
{
    /// <summary>
    /// The lack dialog (not enough gold or stars) that offers the way to the shop.
    /// </summary>
    public static class CustomLackDialogUtils
    {
        public enum LackType
        {
            gold,
            star
        }
    }
}
