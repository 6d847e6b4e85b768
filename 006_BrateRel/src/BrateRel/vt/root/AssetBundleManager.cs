/*
 * Fetches one asset bundle per call and files it in one of the static dictionaries below. The
 * dictionary is picked from the list key and the download type, so every manager instance shares
 * the same loaded bundles. A caller gets an enumerator from one of the three public methods, runs
 * it as a coroutine, and learns the result through SuccessDelegate or ErrorDelegate. The Unload
 * methods empty the play or home dictionaries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace BrateRel.vt.root
{
    /// <summary>
    /// Downloads asset bundles (bundle URL + list path + key name + ".Android.unity3d") and keeps
    /// the loaded ones by key name, per use; each finished download raises SuccessDelegate or
    /// ErrorDelegate once.
    /// </summary>
    public class AssetBundleManager : AssetBundleBase
    {
        public const string BundleOS = ".Android.unity3d";

        public static int downLoadNowErrorCount;
        public static int downLoadMaxErrorCount = 3;

        /// <summary>
        /// Static stores keyed by bundle key name; downloading the same key name again replaces the
        /// earlier entry.
        /// </summary>
        public static Dictionary<string, AssetBundle> UserDictAssetMapBundles = new Dictionary<string, AssetBundle>();
        public static Dictionary<string, AssetBundle> UserDictAssetMapSprites = new Dictionary<string, AssetBundle>();
        public static Dictionary<string, AssetBundle> UserDictAssetEventSprites = new Dictionary<string, AssetBundle>();
        public static Dictionary<string, AssetBundle> AllDictCarAssetBundles = new Dictionary<string, AssetBundle>();
        public static Dictionary<string, AssetBundle> AllDictCharaAssetBundles = new Dictionary<string, AssetBundle>();
        public static Dictionary<string, AssetBundle> PlayCarAssetBundles = new Dictionary<string, AssetBundle>();
        public static Dictionary<string, AssetBundle> PlayPartAssetBundles = new Dictionary<string, AssetBundle>();
        public static Dictionary<string, AssetBundle> CarSpriteAssetBundles = new Dictionary<string, AssetBundle>();

        public event EventHandler<AssetBundleArgs> SuccessDelegate;
        public event EventHandler<AssetBundleArgs> ErrorDelegate;

        public static void SetUnloadUnusedAssets()
        {
            Resources.UnloadUnusedAssets();
        }

        public static void UnloadPlayAssets()
        {
            // Only the dictionary entries are removed; AssetBundle.Unload is not called here.
            PlayCarAssetBundles.Clear();
            PlayPartAssetBundles.Clear();
        }

        public static void UnloadHomeAssets()
        {
            CarSpriteAssetBundles.Clear();
        }

        /// <summary>
        /// The target dictionary is chosen when this is called, but nothing is fetched until the
        /// returned enumerator is iterated, for example by StartCoroutine.
        /// </summary>
        public IEnumerator DownloadAssetBundle(string url, bundleInfo info, string listKey, BundleBaseService.DownloadType type)
        {
            return Download(url, info, listKey, ListFor(listKey, type));
        }

        /// <summary>
        /// Home car sprites always go to CarSpriteAssetBundles, whatever the list key.
        /// </summary>
        public IEnumerator LoadHomeSpriteAssetBundle(string url, bundleInfo info, string listKey)
        {
            return Download(url, info, listKey, CarSpriteAssetBundles);
        }

        public IEnumerator DownloadPlayAssetBundle(string url, bundleInfo info, string listKey, BundleBaseService.DownloadType type)
        {
            return Download(url, info, listKey, ListFor(listKey, type));
        }

        /// <summary>
        /// Where a loaded bundle is kept: courses and their sprites for the user, characters and
        /// animators by character, cars and parts for home or play.
        /// </summary>
        private static Dictionary<string, AssetBundle> ListFor(string listKey, BundleBaseService.DownloadType type)
        {
            // Example: "carModelList" with DownLoadPlay lands in PlayCarAssetBundles, and with
            // DownLoadAll in AllDictCarAssetBundles. Any key not listed, such as
            // "carPartsTireList" or "carLogoList", takes the default branch and shares the car
            // dictionaries.
            switch (listKey)
            {
                case "mapCourseList":
                    return UserDictAssetMapBundles;
                case "mapCourseSpriteList":
                    return UserDictAssetMapSprites;
                case "mapEventSpriteList":
                    return UserDictAssetEventSprites;
                case "carCharacterList":
                case "carAnimatorList":
                    return AllDictCharaAssetBundles;
                case "carModelList":
                    return type == BundleBaseService.DownloadType.DownLoadPlay ? PlayCarAssetBundles : AllDictCarAssetBundles;
                default:
                    return type == BundleBaseService.DownloadType.DownLoadPlay ? PlayPartAssetBundles : AllDictCarAssetBundles;
            }
        }

        private IEnumerator Download(string url, bundleInfo info, string listKey, Dictionary<string, AssetBundle> store)
        {
            // Plain concatenation: with url ".../carModelList/" and key name "car01" the request
            // goes to ".../carModelList/car01.Android.unity3d".
            WWW www = new WWW(url + info.keyName + BundleOS);
            yield return www;
            // Built before the branch so both callbacks carry the same list key, key name and
            // error text; the error is null or empty on success.
            AssetBundleArgs args = new AssetBundleArgs { listKey = listKey, keyName = info.keyName, error = www.error };
            if (string.IsNullOrEmpty(www.error))
            {
                AssetBundle bundle = AssetBundle.LoadFromMemory(www.bytes);
                bundle.name = info.keyName;
                // The indexer is used, so a repeated key name overwrites the entry instead of
                // throwing.
                store[info.keyName] = bundle;
                // Each download raises at most one event, and none if nobody has subscribed.
                if (SuccessDelegate != null)
                {
                    SuccessDelegate(this, args);
                }
            }
            else if (ErrorDelegate != null)
            {
                ErrorDelegate(this, args);
            }
        }
    }
}
