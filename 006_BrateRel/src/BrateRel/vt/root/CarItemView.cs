/*
 * Pulls medal and battery pickups toward the player's car and, in EventNPC mode, toward the NPC
 * car, and credits their rewards on contact. onMoveUpdate is the per-frame entry point. It first
 * locates each car's view and regeneration amounts, spending a whole call on each lookup. Once
 * both are found, it asks EasyHillManager for item lists, rescales the pull and pickup radii from
 * car speed, and passes each car's nearby items through SmoothMove. SmoothMove moves an item
 * toward its car; inside the pickup radius it dispatches a sound event, hides the item, and
 * updates gauges unless the main car is stopping.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BrateRel.vt.root
{
	public class CarItemView : CarItemBase
	{
		/// <summary>
		/// In EventNPC mode these two flags are recomputed each frame as opposites, so only the car
		/// with the lower x position pulls items toward itself; the leading car only collects items
		/// that are already within its pickup radius.
		/// </summary>
		bool isMainCarMoving = true;
		bool isNpcCarMoving = true;
		/// <summary>
		/// Lerp rate factor: at a deltaTime of 0.016 the t value is about 0.32, so an item closes
		/// roughly a third of its remaining gap each frame.
		/// </summary>
		float mRefpeed = 20f;

		/// <summary>
		/// Caches the main car's view, its two white-flash animators and its regeneration amounts,
		/// adding part bonuses to the base values (for example a base battery value of 10 plus a
		/// batteryReturn of 3 gives 13).
		/// </summary>
		private void getMainCarInfo ()
		{
			mainCar = GameObject.Find ("CarContextRoot").transform.FindChild ("CarMainView");
			if (mainCar != null) {
				carMainView = mainCar.GetComponent<CarView> ();
				skillWhiteDonutAnima = carMainView.uiContextView.skillGaugeWhite.GetComponent<Animator> ();
				batteryWhiteAnima = carMainView.uiContextView.batteryWhiteGauge.GetComponent<Animator> ();
				batteryRegeneration = (int)PlayManageSingleton.Instance ().playManageModel.carInfoObject.carParameterObject.batteryRegeneration;
				machineSkillRegeneration = (int)PlayManageSingleton.Instance ().playManageModel.carInfoObject.skillInfoObject.machineSkillRegeneration;

				int carItemBatteryPara = carMainView.carParameter.partSkillPara.batteryReturn;
				if (carItemBatteryPara != 0) {
					batteryRegeneration = batteryRegeneration + carItemBatteryPara;
				}

				int carItemSkillGaugePara = carMainView.carParameter.partSkillPara.skillGuageAdd;

				if (carItemSkillGaugePara != 0) {
					machineSkillRegeneration = machineSkillRegeneration + carItemSkillGaugePara;
				}
			}

		}

		/// <summary>
		/// Same lookup as the main car, but reads from the play model's NPC info and the
		/// CarMatchView object.
		/// </summary>
		private void getNPCCarInfo ()
		{
			npcCar = GameObject.Find ("CarContextRoot").transform.FindChild ("CarMatchView");
			if (npcCar != null) {
				carNPCView = npcCar.GetComponent<CarView> ();
				batteryNpcRegeneration = (int)PlayManageSingleton.Instance ().playManageModel.npcInfoObject.carParameterObject.batteryRegeneration;
				machineNpcSkillRegeneration = (int)PlayManageSingleton.Instance ().playManageModel.npcInfoObject.skillInfoObject.machineSkillRegeneration;

				int carItemBatteryPara = carNPCView.carParameter.partSkillPara.batteryReturn;
				if (carItemBatteryPara != 0) {
					batteryNpcRegeneration = batteryNpcRegeneration + carItemBatteryPara;
				}

				int carItemSkillGaugePara = carNPCView.carParameter.partSkillPara.skillGuageAdd;

				if (carItemSkillGaugePara != 0) {
					machineNpcSkillRegeneration = machineNpcSkillRegeneration + carItemSkillGaugePara;
				}
			}			
		}

		/// <summary>
		/// Each lookup takes one call, so items are only processed from the call after the cars are
		/// found; outside EventNPC npcCar stays null and only the main car collects items.
		/// </summary>
		internal void onMoveUpdate ()
		{
			if (mainCar == null) {
				getMainCarInfo ();
			} else if (npcCar == null && PlayManageSingleton.Instance ().playModelType == PlayModelType.EventNPC) {			
				getNPCCarInfo ();
			} else {
				EasyHillManager.Instance ().GetItemListFromTag (mainCar, npcCar);		
				setCarDistance ();
				if (mainCar != null) {
					GetMainNearItemList ();
				}
				if (npcCar != null) {
					GetNPCNearItemList ();
				}
			}
		}

		private void setCarDistance ()
		{
			if (mainCar != null) {					
				// Maps speed 130..1030 onto t, and Mathf.Lerp clamps t to 0..1; for example, speed
				// 580 gives t 0.5, a pull radius of 22.5 and a pickup radius of 17.5, while speeds
				// below 130 stay at 15.
				float carSpeedClamp = (carMainView.GetCarSpeed () - 130) / (1030 - 130);				
				getMoveMedalDistance = Mathf.Lerp (15, 30, carSpeedClamp);
				getMoveBatteryDistance = Mathf.Lerp (15, 30, carSpeedClamp);
				getMedalDistance = Mathf.Lerp (15, 20, carSpeedClamp);
				getBatteryDistance = Mathf.Lerp (15, 20, carSpeedClamp);
			}

			if (npcCar != null) {				
				float npcCarSpeedClamp = (carNPCView.GetCarSpeed () - 130) / (1030 - 130);				
				npcGetMoveMedalDistance = Mathf.Lerp (15, 30, npcCarSpeedClamp);
				npcGetMoveBatteryDistance = Mathf.Lerp (15, 30, npcCarSpeedClamp);
				npcGetMedalDistance = Mathf.Lerp (15, 20, npcCarSpeedClamp);
				npcGetBatteryDistance = Mathf.Lerp (15, 20, npcCarSpeedClamp);
			}
		}

		/// <summary>
		/// Selects items within the pull radius, then moves and collects each one.
		/// </summary>
		private void GetMainNearItemList ()
		{
			if (PlayManageSingleton.Instance ().playModelType == PlayModelType.EventNPC) {
				isMainCarMoving = mainCar.position.x > npcCar.position.x ? false : true;
			}

			if (EasyHillManager.Instance ().ItemMedalList.Count > 0) {
				MainMedalList = GetTargetItemList (EasyHillManager.Instance ().ItemMedalList, mainCar, getMoveMedalDistance);
				MainMedalList.ForEach (item => {
					SmoothMove (item, ItemType.Medal, getMedalDistance, mainCar, true, isMainCarMoving);
				});
			}
			if (EasyHillManager.Instance ().ItemBatteryList.Count > 0) {
				MainBatteryList = GetTargetItemList (EasyHillManager.Instance ().ItemBatteryList, mainCar, getMoveBatteryDistance);
				MainBatteryList.ForEach (item => {
					SmoothMove (item, ItemType.Battery, getBatteryDistance, mainCar, true, isMainCarMoving);
				});
			}
		}
		private void GetNPCNearItemList ()
		{
			if (PlayManageSingleton.Instance ().playModelType == PlayModelType.EventNPC) {
				// The NPC collects items only in EventNPC mode; this is the inverse of the main
				// car's flag.
				isNpcCarMoving = mainCar.position.x > npcCar.position.x ? true : false;

				if (EasyHillManager.Instance ().ItemNpcMedalList.Count > 0) {
					NPCMedalList = GetTargetItemList (EasyHillManager.Instance ().ItemNpcMedalList, npcCar, npcGetMoveMedalDistance);
					NPCMedalList.ForEach (item => {
						SmoothMove (item, ItemType.Medal, npcGetMedalDistance, npcCar, false, isNpcCarMoving);
					});
				}
				if (EasyHillManager.Instance ().ItemNpcBatteryList.Count > 0) {
					NPCBatteryList = GetTargetItemList (EasyHillManager.Instance ().ItemNpcBatteryList, npcCar, npcGetMoveBatteryDistance);
					NPCBatteryList.ForEach (item => {
						SmoothMove (item, ItemType.Battery, npcGetBatteryDistance, npcCar, false, isNpcCarMoving);
					});
				}
			}
		}

		List<Transform> GetTargetItemList (List<Transform> itemList, Transform car, float moveDistance)
		{
			// Uses full 3D distance; the result is copied into a new list before the caller
			// iterates over it.
			var temp = itemList.Where (item => Vector3.Distance (item.transform.position, car.transform.position) <= moveDistance);
			var targetList = new List<Transform> (temp);
			return targetList;
		}

		void SmoothMove (Transform item, ItemType itemType, float getDistance, Transform car, bool isMainCar = true, bool ismoving = true)
		{
			if (ismoving) {
				// z is forced to 0 while x and y approach the car.
				item.position = new Vector3 (
					Mathf.Lerp (item.position.x, car.position.x, Time.deltaTime * mRefpeed),
					Mathf.Lerp (item.position.y, car.position.y, Time.deltaTime * mRefpeed)
				, 0);
			}
			// Checked after the move, so an item can be pulled and collected in the same frame.
			if (Vector3.Distance (item.position, car.transform.position) <= getDistance) {
				
				dispatcher.Dispatch ("Car_GetSmallItemSE", itemType);
				if (PlayManageSingleton.Instance ().playModelType == PlayModelType.EventNPC) {
					if (ismoving) {
						item.gameObject.SetActive (false);
					} else {
						// A car that is not pulling items hides a collected item for 0.3 seconds,
						// and ReShow then reactivates it.
						StartCoroutine (ReShow (item));
					}
				} else {
					item.gameObject.SetActive (false);

				}
				// The gate checks the main car's state even for NPC pickups, so no reward is given
				// once the main car is stopping.
				if (carMainView.carState != CarState.CarReadyStop && carMainView.carState != CarState.CarStop) {
					switch (itemType) {					
					case ItemType.Medal:
						// A main car medal adds 2 score points and the skill regeneration amount;
						// the white donut flash is skipped while a skill is active.
						if (isMainCar) {
							carMainView.carEffects.GetGold.particleSystem.Play ();
							if (carMainView.carSpeedUp != CarRunUp.Skilling) {
								skillWhiteDonutAnima.Play ("WhiteDonut");
							}
							carMainView.uiContextView.OnItemChangeScorePoint (2);
							carMainView.uiContextView.OnItemChangeSkillGaugeView (machineSkillRegeneration);
						} else {							
							carNPCView.uiContextView.OnGetNPCSkillGold (machineNpcSkillRegeneration);
							carNPCView.npcCar.addNpcBoostButtonOn (2);
						}
						break;
					case ItemType.Battery:
						if (isMainCar) {
							carMainView.carEffects.GetBattery.particleSystem.Play ();								
							batteryWhiteAnima.Play ("WhiteDonut");							
							carMainView.uiContextView.OnItemChangeBatteryGauge (batteryRegeneration);
						} else {							
							carNPCView.npcCar.addBatteryNpcBoostSkill (batteryNpcRegeneration);
						}
						break;
					}

			
				}
			}

		}

		/// <summary>
		/// The null test after the wait covers an item destroyed during the delay, because Unity
		/// treats destroyed objects as equal to null.
		/// </summary>
		public IEnumerator ReShow (Transform item)
		{
			item.gameObject.SetActive (false);
			yield return new WaitForSeconds (0.3f);
			if (item != null) {
				item.gameObject.SetActive (true);
			}
		}
	}
}
