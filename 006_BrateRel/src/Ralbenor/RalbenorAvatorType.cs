namespace Ralbenor
{
    /// <summary>
    /// Avatar kind and size asked of the plugin, passed to it as their int values.
    /// </summary>
    public enum RalbenorAvatorType
    {
        Default
    }

    public enum RalbenorAvatorSize
    {
        Default
    }
}
