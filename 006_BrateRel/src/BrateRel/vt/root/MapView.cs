/*
 * Finds the map's child containers under the MapContextRoot scene object and hands them to
 * PlayManageSingleton and EasyHillManager, resets the level to 1, and asks RootManageSingleton to
 * set the play map asset bundle; UnInit clears only the EasyHillManager segment reference.
 */
namespace BrateRel.vt.root
{
	using strange.extensions.dispatcher.eventdispatcher.api;
	using strange.extensions.mediation.impl;
	using UnityEngine;
    using UnityEngine.UI;

	public class MapView : View
	{
        [Inject]
        public IEventDispatcher dispatcher{ get; set; }


        internal void init()
        {
            // GameObject.Find returns null when MapContextRoot is absent, and reading transform
            // then throws, so that object must exist before init runs.
            Transform root = GameObject.Find("MapContextRoot").transform;

            PlayManageSingleton.Instance ().Level = 1;
            PlayManageSingleton.Instance ().TempSegementList = root.FindChild ("TempSegementList");
            PlayManageSingleton.Instance ().TempItemList = root.FindChild ("TempItemList");
            PlayManageSingleton.Instance ().UnUseMapNode = root.FindChild ("UnUseMapNode");
            PlayManageSingleton.Instance ().UnUseItemList = root.FindChild ("UnUseItemList");

            EasyHillManager.Instance ().mainSegementList = root.FindChild ("SegementList");

            RootManageSingleton.Instance ().setPlayMapAssetBundle ();
        }

        internal void UnInit()
        {
            EasyHillManager.Instance ().mainSegementList = null;
        }

	}
}
