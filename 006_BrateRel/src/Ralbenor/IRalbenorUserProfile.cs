namespace Ralbenor
{
    /// <summary>
    /// The signed-in user's profile as the plugin reports it.
    /// </summary>
    public interface IRalbenorUserProfile
    {
        string id { get; }
        string displayName { get; }
        string nickname { get; }
        string email { get; }
        string familyName { get; }
        string givenName { get; }
        string gender { get; }
        string area { get; }
    }
}
