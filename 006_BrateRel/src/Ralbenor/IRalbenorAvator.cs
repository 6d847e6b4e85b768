namespace Ralbenor
{
    /// <summary>
    /// The signed-in user's avatar as the plugin reports it.
    /// </summary>
    public interface IRalbenorAvator
    {
        string userId { get; }
        string name { get; }
        string url { get; }
        string desc { get; }
    }
}
