namespace BrateRel.vt.root
{
    /// <summary>
    /// Which friend list AssetHomeBundle.HomeAssetLoadFriendFromCache collects the bundles for:
    /// the inbox's friend requests, a request's reply, the home friend list. The friend commands
    /// name it AssetBundle (through a using alias, since that name is the engine's asset bundle).
    /// </summary>
    public static class AssetBundleType
    {
        public const int Inbox = 1;
        public const int InboxFriendApply = 2;
        public const int HomeFriend = 3;
    }
}
