/*
 * Builds the next map section of the run. It takes a section from RootManageSingleton, puts it
 * under the manager's segment list and places it at the track's right end. When the play flags ask
 * for it, the section is also registered as a bonus or corner section. RunMap only pairs a start
 * and an end X.
 */
using System.Text;
using UnityEngine;

namespace BrateRel.vt.root
{
	public class RunMap
	{
		public float startPosX;
		public float endPosX;
		
		public RunMap (float min, float max)
		{
			startPosX = min;
			endPosX = max;
		}
	}

	public class MapService
	{

		public MapService ()
		{

		}

		public static GameObject setNewMapNodeCreate (float mapMaxPosX, bool first)
		{
			Transform mapSection = RootManageSingleton.Instance().getMapNodeAssetBundle(first);

			EasyHill2DNode deko = mapSection.FindChild( new StringBuilder("Segment").Append("001/").Append("EarthHill2DDeko").ToString()).GetComponent<EasyHill2DNode>();

			mapSection.parent = EasyHillManager.Instance().mainSegementList;
			// The first section goes to x = 0; later ones start at mapMaxPosX shifted left by the
			// deko node's p1.x, keeping their y and z.
			mapSection.position = first ? new Vector3(0,mapSection.position.y,mapSection.position.z) : new Vector3(mapMaxPosX - deko.p1.x,mapSection.position.y,mapSection.position.z);
			mapSection.localScale = new Vector3(1,1,1);
			if(PlayManageSingleton.Instance().levelUp)
			{
				EasyHillManager.Instance().setNextBounusSection(mapSection,mapMaxPosX);
				// levelUp also clears curveIn, so the corner branch below is skipped and a bonus
				// section is not also registered as a corner.
				PlayManageSingleton.Instance().levelUp = false;
				PlayManageSingleton.Instance().curveIn = false;
			}
			if(PlayManageSingleton.Instance().curveIn)
			{
				EasyHillManager.Instance().SetMainCornerMap(mapSection);
				if(PlayManageSingleton.Instance().playModelType == PlayModelType.EventNPC)
				{
					EasyHillManager.Instance().SetNpcCornerMap(mapSection);
				}
				PlayManageSingleton.Instance().curveIn = false;
			}
			mapSection.gameObject.SetActive(true);
			return mapSection.gameObject;
		}
	}
}
