/*
 * A static check extends the map ahead of the cars and culls terrain segments behind them.
 * mapChangeExecute first finds the span of car X positions. In an EventNPC race where the NPC car
 * has not stopped, the span covers both cars; otherwise it is only the main car. If the leading
 * car comes within CameraWidthOffset of the generated map's right edge, a new map node is appended
 * and segments are culled. When no node is needed, the spare-item container may be rebuilt
 * instead.
 */
using UnityEngine;

namespace BrateRel.vt.root
{
	public class MapChangeCommand
	{
		/// <summary>
		/// carMinPositonX and carMaxPositonX are static, so they keep the last computed span
		/// between calls and can be read elsewhere.
		/// </summary>
		public static  float carMaxPositonX;
		public static  float carMinPositonX = 0;
		public const float CameraWidthOffset = 500f;
		public const float DeleteItemCount= 20f;

        /// <summary>
        /// マップチェック処理
        /// </summary>
		public static void mapChangeExecute(){
			if (PlayManageSingleton.Instance ().playModelType == PlayModelType.EventNPC && !CarViewBase.NPCCarStop) {
				if(PlayManageSingleton.Instance ().PlayMainCarModelGb.transform.position.x > PlayManageSingleton.Instance ().PlayNPCCarModelGb.transform.position.x){
					
					carMinPositonX = PlayManageSingleton.Instance ().PlayNPCCarModelGb.transform.position.x;
					carMaxPositonX = PlayManageSingleton.Instance ().PlayMainCarModelGb.transform.position.x;
				}else{
					carMinPositonX = PlayManageSingleton.Instance ().PlayMainCarModelGb.transform.position.x;
					carMaxPositonX = PlayManageSingleton.Instance ().PlayNPCCarModelGb.transform.position.x;
				}
			}else{
				carMinPositonX = carMaxPositonX = PlayManageSingleton.Instance ().PlayMainCarModelGb.transform.position.x;
			}

			// Example: carMaxPositonX 1200 with MaxX 1600 gives 1700 > 1600, so a node is
			// appended; at 1000, 1500 does not exceed 1600 and nothing is added.
			if (carMaxPositonX + CameraWidthOffset > EasyHillManager.Instance ().MaxX) {
				EasyHillManager.Instance ().nowMapNodeGB = MapService.setNewMapNodeCreate (EasyHillManager.Instance().MaxX,false);
                // 一時停止中はNodeのみ表示のため、カメラの位置 -500を引いた場所を基準とする。
                if (CameraFollow2D.cameraMove == CameraMove.CameraStop) {
                    EasyHillManager.Instance ().getMaxAndMinXCullSegments (Camera.main.transform.position.x - CameraWidthOffset);
                }else{
                    EasyHillManager.Instance ().getMaxAndMinXCullSegments (carMinPositonX);
                }

			}
			else if(PlayManageSingleton.Instance().UnUseItemList.childCount >= DeleteItemCount) {
				GameObject.DestroyImmediate(PlayManageSingleton.Instance().UnUseItemList.gameObject);
				GameObject UnUseItemList = new GameObject("UnUseItemList");
				UnUseItemList.transform.parent = PlayManageSingleton.Instance().TempItemList.parent;
				PlayManageSingleton.Instance().UnUseItemList = UnUseItemList.transform;
			}
		}
	}
}
