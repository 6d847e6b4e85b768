namespace BrateRel.vt.root
{
    /// <summary>
    /// Names of the part compose screen; the voices the garage may play when it sends the player
    /// to the shop.
    /// </summary>
    public static class SelectPartComposeView
    {
        /// <summary>
        /// ShopVoiceCount is the number of voices, drawn from with Random.Range.
        /// </summary>
        public enum GetShopVoice
        {
            MoreEffectiveParts,
            MoreParts,
            PowerfulParts,
            ShopVoiceCount
        }
    }
}
