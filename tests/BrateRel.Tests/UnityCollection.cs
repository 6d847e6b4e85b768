using Xunit;

namespace BrateRel.Tests
{
    // Tests that drive the Unity stand-in's static frame loop run one at a time.
    [CollectionDefinition("Unity", DisableParallelization = true)]
    public class UnityCollection
    {
    }
}
