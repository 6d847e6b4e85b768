/*
 * Builds the parts selection that the car-swapping code reads, and keeps cached copies of each map
 * segment's item and obstacle lists. checkChangeMachineAndParts fills the shared CarChange with
 * machine and part ids for the current scene type. GetMapNodeItemAndObstacle copies a map node's
 * lists into PlayManageSingleton's TempItemList the first time a map number is seen. On later
 * calls with the same map number, it replaces the live lists with fresh copies of those cached
 * ones. The scratch Transform and GameObject fields are reused across loop iterations and across
 * calls.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using BrateRel.vt.root;
using UnityEngine.SceneManagement;

namespace BrateRel.vt.root
{
	/// <summary>
	/// A base class whose protected clone names and part base objects are left for subclasses to
	/// use; the two public methods here work only through carChange and the scratch fields.
	/// </summary>
	public class LoadBase
	{
		#region ChangeObject
		/// <summary>
		/// In Home and Garage scenes this default instance is replaced by the one held by
		/// HomeManageSingleton, so changes made after that reach that shared object.
		/// </summary>
		protected CarChange carChange = new CarChange();

	    //CloneCenterLeftRoller
		protected string CenterLeftRoller = "CloneCenterLeftRoller";
		//CloneCenterRightRoller
		protected string CenterRightRoller = "CloneCenterRightRoller";
		//CloneFrontLeftRollerUnder
		protected string FrontLeftRollerUnder = "CloneFrontLeftRollerUnder";
		//CloneFrontRightRollerUnder
		protected string FrontRightRollerUnder = "CloneFrontRightRollerUnder";
		//CloneRearLeftRoller
		protected string RearLeftRoller = "CloneRearLeftRoller";
		//CloneRearRightRoller
		protected string RearRightRoller = "CloneRearRightRoller";
		//Frontbumper
		protected string Frontbumper = "CloneFbumper";
		//FrontTires
		protected string FrontTires = "CloneFrontTires";
		//RearTires
		protected string RearTires = "CloneRearTires";
		//FrontWheel
		protected string FrontWheel = "CloneFrontWheel";
		//RearWheel
		protected string RearWheel = "CloneRearWheel";
		//CloneFbumper
		protected string Fbumper = "CloneFbumper";
		//CloneRbumper
		protected string Rbumper = "CloneRbumper";

		//CarMainBase
		protected GameObject mCarMainBase;
		//Fbumper
		protected GameObject mFbumperBase;
		//Rbumper
		protected GameObject mRbumperBase;
		//Roller
		protected GameObject mRollerBase;
		//Tire
		protected GameObject mTireBase;
		//Wheel
		protected GameObject mWheelBase;
		//Shadow
		protected GameObject shadow;
		#endregion ChangeObject

		#region ItemReplace

		//TemporaryItemList on scene
		private Transform newSegmentItemList, newSegmentObstacleList, tempSegmentItemList, tempSegmentObstacleList;
		/// <summary>
		/// Scratch state for GetMapNodeItemAndObstacle, overwritten on every segment it visits.
		/// </summary>
		private Transform mapNode;
		private GameObject tempMapNode,tempSegment;
		private GameObject newItemListTemp, newObstacleListTemp;
		//TemporaryItemList position
		private Vector3 itemListPosition = Vector3.zero, newObstaclePosition = Vector3.zero;
		#endregion ItemReplace

		#region CarReplacement
		/// <summary>
		/// Sets the roller, tire, wheel and bumper master ids for the car being shown, and decides
		/// whether the car body itself must be rebuilt.
		/// </summary>
		public void checkChangeMachineAndParts( ActiveLoadedScenes ScensType )
		{
			// Play scenes always flag a body change and take parts straight from the play model,
			// with no default-parts fallback.
			if (ScensType == ActiveLoadedScenes.PlayMain || ScensType == ActiveLoadedScenes.PlayNPC) {
				carChange.carMainBase.changeFlag = true;

				// Type codes used below: 2 is bumper, 3 roller, 5 tire, 6 wheel.
				List<DeckParts> deckParts = null;
				if (ScensType == ActiveLoadedScenes.PlayMain) {
					deckParts = PlayManageSingleton.Instance().playManageModel.carInfoObject.partsList;
				} else if (ScensType == ActiveLoadedScenes.PlayNPC) {
					deckParts = PlayManageSingleton.Instance().playManageModel.npcInfoObject.partsList;
				}

				carChange.rollerMasterId = deckParts.FirstOrDefault (x => x.type == 3).partsId;
				carChange.tireMasterId = deckParts.FirstOrDefault (x => x.type == 5).partsId;
				carChange.wheelMasterId = deckParts.FirstOrDefault (x => x.type == 6).partsId;

				// A bumper is optional; without one the id becomes an empty string.
				DeckParts bumper = deckParts.FirstOrDefault(x=>x.type == 2);
				carChange.bumperMasterId = (bumper != null) ? bumper.partsId : string.Empty;

			} else {
				carChange = HomeManageSingleton.Instance().GarageCarChange;

				// Home reads the home car model; every other non-play scene, Garage included,
				// reads the garage change info.
				HomeCarInfo infoObj = (ScensType == ActiveLoadedScenes.Home)
					? HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.carInfo
					: HomeManageSingleton.Instance().homeCarGarageChangeInfo;

				List<DeckParts> deckParts = infoObj.deckPartsList;
				// The machine's default parts fill any slot the deck does not set.
				List<DeckParts> defParts = RootManageSingleton.Instance().getDeckMachineInfo(infoObj.deckMachine.uniqueId).defaultPartsList;

				DeckParts roller = deckParts.FirstOrDefault(x => x.type == 3);
				if(roller == null) {
					roller = defParts.FirstOrDefault(x => x.type == 3);
				}

				DeckParts tire = deckParts.FirstOrDefault(x => x.type == 5);
				if(tire == null) {
					tire = defParts.FirstOrDefault(x => x.type == 5);
				}

				DeckParts wheel = deckParts.FirstOrDefault(x => x.type == 6);
				if(wheel == null) {
					wheel = defParts.FirstOrDefault(x => x.type == 6);
				}

				DeckParts bumper = deckParts.FirstOrDefault(x => x.type == 2);
				if(bumper == null) {
					// A default bumper whose partsId is "0" is skipped, so that id never counts as
					// a real bumper.
					bumper = defParts.FirstOrDefault(x => x.type == 2 && x.partsId != "0");
				}

				if ( ScensType == ActiveLoadedScenes.Home ) {
					carChange.carMainBase.changeFlag = true;
					carChange.carMainBase.masterId = infoObj.deckMachine.machineId;
				} else if ( ScensType == ActiveLoadedScenes.Garage ) {
					// In Garage the body is rebuilt only when the machine id changes, for example
					// switching machine A to B sets the flag, re-selecting A clears it. Scene
					// types other than Home and Garage leave the flag as it was.
					if (carChange.carMainBase.masterId != infoObj.deckMachine.machineId) {
						carChange.carMainBase.changeFlag = true;
						carChange.carMainBase.masterId = infoObj.deckMachine.machineId;
					} else {
						carChange.carMainBase.changeFlag = false;
					}
				}

				carChange.rollerMasterId = roller.partsId;
				carChange.tireMasterId = tire.partsId;
				carChange.wheelMasterId = wheel.partsId;
				carChange.bumperMasterId = (bumper != null ) ? bumper.partsId : string.Empty;
			}
		}
		#endregion CarReplacement

		#region ItemMapNodeReplacement
		/// <summary>
		/// Returns the same NewMapNode it was given, after its segments' lists have been cached or
		/// swapped in place.
		/// </summary>
		public Transform GetMapNodeItemAndObstacle( Transform NewMapNode, string courseID, string CreateMapNumber )
		{
			// A child named after CreateMapNumber under TempItemList marks a map whose lists are
			// already cached.
			if ( PlayManageSingleton.Instance().TempItemList.FindChild( CreateMapNumber ) == null ) { //no MapNode
				tempMapNode = new GameObject( CreateMapNumber );
				tempMapNode.transform.parent = PlayManageSingleton.Instance().TempItemList;
				tempMapNode.transform.localPosition = Vector3.zero;

				// Each child is a segment; it is activated before its lists are looked up.
				for(int i=0;i<NewMapNode.childCount;i++) {
					mapNode = NewMapNode.GetChild( i );
					mapNode.gameObject.SetActive( true );
					newSegmentItemList = mapNode.FindChild( "ItemList" );
					newSegmentObstacleList = mapNode.FindChild( "ObstacleList" );
					// Segments with neither list get no holder, so later path lookups for them
					// find nothing and are skipped.
					if (newSegmentItemList != null || newSegmentObstacleList != null) {
						tempSegment = new GameObject ( mapNode.name );
						tempSegment.transform.parent = tempMapNode.transform;
						tempSegment.transform.localPosition = mapNode.localPosition;
						
						if (newSegmentItemList != null) {
							// The cached copies stay inactive and keep the world position of the
							// originals, so they do not show or run in the scene.
							newItemListTemp = GameObject.Instantiate (newSegmentItemList.gameObject, Vector3.zero, Quaternion.identity) as GameObject;
							newItemListTemp.SetActive ( false );
							newItemListTemp.name = "ItemList";
							newItemListTemp.transform.parent = tempSegment.transform;
							newItemListTemp.transform.position = newSegmentItemList.position;
						}
						if (newSegmentObstacleList != null) {
							newObstacleListTemp = GameObject.Instantiate (newSegmentObstacleList.gameObject, Vector3.zero, Quaternion.identity) as GameObject;
							newObstacleListTemp.SetActive ( false );
							newObstacleListTemp.name = "ObstacleList";
							newObstacleListTemp.transform.parent = tempSegment.transform;
							newObstacleListTemp.transform.position = newSegmentObstacleList.position;
						}
					}
				}
			} else { //Replacement ItemList and ObstacleList
				// Cached map: each segment's live lists are swapped for fresh copies of the cached
				// ones.
				for( int i=0;i< NewMapNode.childCount ;i++ ) {
					mapNode = NewMapNode.GetChild( i );
					mapNode.gameObject.SetActive( true );
					tempSegmentItemList = mapNode.FindChild( "ItemList" );
					tempSegmentObstacleList = mapNode.FindChild( "ObstacleList" );
					if (tempSegmentItemList != null || tempSegmentObstacleList != null) {
						// The path lookup reaches the cached list under map number, segment name
						// and list name.
						newSegmentItemList = PlayManageSingleton.Instance().TempItemList.FindChild( CreateMapNumber + "/" + mapNode.name + "/" + "ItemList");
						newSegmentObstacleList = PlayManageSingleton.Instance().TempItemList.FindChild( CreateMapNumber + "/" + mapNode.name + "/" + "ObstacleList");

						if (newSegmentItemList != null) {
							// The live list's local position is saved before it is moved, and the
							// new copy takes that position inside the segment.
							itemListPosition = tempSegmentItemList.localPosition;
							tempSegmentItemList.gameObject.SetActive ( false );
							// The used list is disabled and parked under UnUseItemList rather than
							// destroyed.
							tempSegmentItemList.parent = PlayManageSingleton.Instance().UnUseItemList;

							newItemListTemp = GameObject.Instantiate (newSegmentItemList.gameObject, Vector3.zero, Quaternion.identity) as GameObject;
							newItemListTemp.name = "ItemList";
							newItemListTemp.transform.parent = NewMapNode.FindChild( mapNode.name );
							newItemListTemp.transform.localPosition = itemListPosition;
							// Unlike the cached copies, the placed copy is activated so it appears
							// in the segment.
							newItemListTemp.SetActive ( true );
						}
						if (newSegmentObstacleList != null) {
							newObstaclePosition = tempSegmentObstacleList.localPosition;
							tempSegmentObstacleList.gameObject.SetActive( false );
							tempSegmentObstacleList.parent = PlayManageSingleton.Instance().UnUseItemList;

							newObstacleListTemp = GameObject.Instantiate (newSegmentObstacleList.gameObject, Vector3.zero, Quaternion.identity) as GameObject;
							newObstacleListTemp.name = "ObstacleList";
							newObstacleListTemp.transform.parent = NewMapNode.FindChild( mapNode.name );
							newObstacleListTemp.transform.localPosition = newObstaclePosition;
							newObstacleListTemp.SetActive ( true );

						}
					}
				}
			}
			return NewMapNode;
		}
		#endregion ItemMapNodeReplacement
	}
}
