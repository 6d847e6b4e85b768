using System;

namespace BrateRel.vt.root
{
    /// <summary>
    /// Base of the bundle loader: the arguments its success and error callbacks carry.
    /// </summary>
    public class AssetBundleBase
    {
        /// <summary>
        /// The bundle a callback is about: its list key (e.g. "carModelList") and key name.
        /// </summary>
        public class AssetBundleArgs : EventArgs
        {
            public string listKey;
            public string keyName;
            public string error;
        }
    }
}
