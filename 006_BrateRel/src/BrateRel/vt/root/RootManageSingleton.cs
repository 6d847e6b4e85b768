using UnityEngine;

namespace BrateRel.vt.root
{
    /// <summary>
    /// Game-wide state kept with the Root object: the start-up asset info from the server and the
    /// download flags. It also hosts coroutines for commands and services, which have no
    /// MonoBehaviour of their own.
    /// </summary>
    public class RootManageSingleton : MonoBehaviour
    {
        private static RootManageSingleton instance;

        public AssetBundleModle AssetBunleAllInfo = new AssetBundleModle();

        /// <summary>
        /// True once every asset bundle of the user has been downloaded.
        /// </summary>
        public bool AllAssetLoaded;

        /// <summary>
        /// True when the bundles must be downloaded again, not taken from the cache.
        /// </summary>
        public bool AssetReloadCheck;

        /// <summary>
        /// The component sits on the Root object of the scene; without one it is added there, or to
        /// a new object when no Root exists yet.
        /// </summary>
        public static RootManageSingleton Instance()
        {
            if (instance == null)
            {
                instance = (RootManageSingleton)FindObjectOfType(typeof(RootManageSingleton));
            }
            if (instance == null)
            {
                Root root = (Root)FindObjectOfType(typeof(Root));
                GameObject host = root != null ? root.gameObject : new GameObject("RootManageSingleton");
                instance = host.AddComponent<RootManageSingleton>();
            }
            return instance;
        }

        /// <summary>
        /// Back at the title: the server data of the last run is dropped, so home and play start
        /// again from what the server sends.
        /// </summary>
        public void initRootSingleton()
        {
            AssetBunleAllInfo = new AssetBundleModle();
            AllAssetLoaded = false;
            AssetReloadCheck = false;
            HomeManageSingleton.Instance().Reset();
            PlayManageSingleton.Instance().Reset();
        }

        /// <summary>
        /// A machine's or part's sprite from its downloaded bundle (bundles are kept by the master
        /// id; type is the PartType number, 7 machine, 8 logo); null before the bundle is loaded.
        /// </summary>
        public Sprite GetCarSprite(string masterId, string spriteName, int type)
        {
            AssetBundle bundle;
            if (AssetBundleManager.CarSpriteAssetBundles.TryGetValue(masterId, out bundle)
                || AssetBundleManager.AllDictCarAssetBundles.TryGetValue(masterId, out bundle))
            {
                return bundle.LoadAsset<Sprite>(spriteName);
            }
            Debug.Log("No sprite bundle for " + (PartType)type + " " + masterId);
            return null;
        }

        void OnDestroy()
        {
            if (instance == this)
            {
                instance = null;
            }
        }
    }
}
