using System.Collections.Generic;

namespace Ralbenor
{
    /// <summary>
    /// A model that RalbenorResult fills from the key/value reply of the native plugin.
    /// </summary>
    public interface IRalbenorModel
    {
        void SetProperties(Dictionary<string, string> dic);
    }
}
