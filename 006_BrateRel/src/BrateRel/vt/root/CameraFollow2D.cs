/*
 * Moves the main orthographic camera to follow the car and sets its zoom from the car's height.
 * Each CameraUpdate first finds the car. Then, while the shared cameraMove flag is CameraMove or a
 * skill is active, it pulls the camera to the car above the current ground and picks an
 * orthographic size. It lifts the camera so its lower edge stays above the ground and clamps x
 * between the manager's MinX and MaxX. getCameraGraphicSize plays a short zoom pulse when an item
 * effect asks for one, and CameraGameOver replaces all of this with a fixed framing.
 */
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;

namespace BrateRel.vt.root
{
	public class CameraFollow2D : View
	{
		public Transform mainCar;
		public Transform nowEarthGB;
		/// <summary>
		/// Static, so every instance shares one movement state.
		/// </summary>
		public static CameraMove cameraMove;
		private CarView carMainView;
		private float CameraDelay = 100.0f;
		private float CameraDepthOffset = 40.0f;
		private float CameraWidthOffset = 25.0f;
		private float CameraHeightOffset = 5.0f;
		private float maxX = 0.0f;
		private float minX = 0.0f;
		private float height = 0.0f;
		private float width = 0.0f;
		private float graphicSize = 0.0f;
		/// <summary>
		/// x values are car heights and y values orthographic sizes: car y 40 maps to size 40, car
		/// y 100 to size 110, and sizes are clamped to 40..110.
		/// </summary>
		private Vector2 MinGraphicSet = new Vector3(40,40);
		private Vector2 MaxGraphicSet = new Vector3(100,110);
		public bool isSkill = false;
		public bool isCorner = false;
		// 카메라 연출 
		private CameraScale cameraScale = CameraScale.None;
		private float graphicSizeNow = 0;
		private float graphicSizeTo = 0;
		private float cameraScaleCount = 7;
		private float cameraMoveSpeedUp = 30;
		private float cameraMoveSpeedDown = 15;
		private float cameraCorner = 50;
		private float CameraGraphicSize = 0;




		private void initTarget()
		{
			cameraMove = CameraMove.CameraMove;
			// Both lookups are dereferenced directly, so this throws if CarContextRoot or
			// CarMainView is missing.
			mainCar = GameObject.Find("CarContextRoot").transform.FindChild("CarMainView");
			carMainView = mainCar.GetComponent<CarView>();	
		}

		private float getCameraGraphicSize()
		{
			if(cameraScale == CameraScale.None && carMainView.itemEffect.setCamereMoveFlag)
			{
				// Clearing the item flag here means each time it is set yields exactly one pulse.
				carMainView.itemEffect.setCamereMoveFlag = false;
				cameraScale = CameraScale.ZoomUP;
				graphicSizeNow = Mathf.Clamp(graphicSize,MinGraphicSet.y,MaxGraphicSet.y);
				// Example: graphicSize 75 gives a target of 68; the pulse turns at or below 68.5,
				// then aims for about 75.5 on the way back.
				graphicSizeTo = graphicSizeNow - cameraScaleCount;
			}

			if(cameraScale == CameraScale.ZoomUP)
			{

				graphicSizeNow = Mathf.Lerp(graphicSizeNow,graphicSizeTo, Time.deltaTime*cameraMoveSpeedUp);
				// When ZoomUP ends, the ZoomDown block below runs in the same call, and likewise
				// the None block after ZoomDown ends.
				if(graphicSizeNow <= graphicSizeTo+0.5f)
				{
					cameraScale = CameraScale.ZoomDown;
					graphicSizeTo = graphicSizeNow + cameraScaleCount;
				}
			}

			if(cameraScale == CameraScale.ZoomDown)
			{
				graphicSizeNow = Mathf.Lerp(graphicSizeNow,graphicSizeTo, Time.deltaTime*cameraMoveSpeedDown);
				if(graphicSizeNow >= graphicSizeTo-0.5f)
				{
					cameraScale = CameraScale.None;
				}
			}

			if(cameraScale == CameraScale.None)
			{
				graphicSizeNow = Mathf.Clamp(graphicSize,MinGraphicSet.y,MaxGraphicSet.y);
			}

			return graphicSizeNow;
		}

		public void CameraMoving()
		{
			cameraMove = CameraMove.CameraMove;
		}
		public void CameraNoMoving()
		{
			cameraMove = CameraMove.CameraStop;
		}
		public void CameraPauseMoving()
		{
			cameraMove = CameraMove.CameraPause;
		}
		public void OnSkillUpdate(bool skillFlag)
		{
			isSkill = skillFlag;
		}
		public void OnCornerUpdate(bool CornerFlag)
		{
			isCorner = CornerFlag;
		}
		
		public void CameraUpdate()
		{
			if(mainCar == null)
			{
				// The call that finds the car does no following; that begins on the next update.
				initTarget();
			}
			else if(EasyHillManager.Instance().nowEarthGB != null)
			{
				nowEarthGB = EasyHillManager.Instance().nowEarthGB.transform;
				if(cameraMove == CameraMove.CameraMove || isSkill)
				{
					minX = EasyHillManager.Instance().Minx;
					maxX = EasyHillManager.Instance().MaxX;

					// Visible extent comes from the size before this update's zoom change.
					height = 2 * Camera.main.orthographicSize;
					width = Camera.main.aspect * height;
					{
						// t = deltaTime * 100 reaches 1 once a frame takes 10 ms or more; at 60
						// fps t is about 1.67, Lerp clamps it, and the camera lands on the target
						// in one step.
						base.transform.position = Vector3.Lerp(base.transform.position,new Vector3(mainCar.position.x, nowEarthGB.position.y+ CameraHeightOffset,mainCar.position.z - CameraDepthOffset) , Time.deltaTime* CameraDelay);
						// Example: car y 70 gives 40 + (70 - 40) * 70 / 60 = 75.
						graphicSize = MinGraphicSet.y + ((mainCar.position.y - MinGraphicSet.x) * Mathf.Abs(MaxGraphicSet.y - MinGraphicSet.y) / Mathf.Abs(MaxGraphicSet.x - MinGraphicSet.x));

						if(isCorner)
						{
							// In corners the size eases toward 50 instead of following car height,
							// and the zoom pulse is not advanced.
							CameraGraphicSize = Mathf.Lerp(CameraGraphicSize,cameraCorner,Time.deltaTime) ;
						}
						else
						{
							CameraGraphicSize = getCameraGraphicSize();
						}

						Camera.main.orthographicSize = CameraGraphicSize ;

						if(base.transform.position.y < height/2 )
						{
							// Near the bottom, y is rebuilt from the new orthographic size so the
							// view's lower edge sits at y = CameraHeightOffset.
							base.transform.position = new Vector3(base.transform.position.x+CameraWidthOffset,Camera.main.orthographicSize+CameraHeightOffset,base.transform.position.z);
						}
						else
						{
							// Both branches also shift x right by CameraWidthOffset, which puts
							// the car left of center.
							base.transform.position = new Vector3(base.transform.position.x+CameraWidthOffset,base.transform.position.y+CameraHeightOffset,base.transform.position.z);
						}
							
						// Keeps the view's half width inside the segment bounds taken from
						// EasyHillManager.
						if(base.transform.position.x < minX+ width/2)
						{
							base.transform.position = new Vector3(minX+ width/2, base.transform.position.y, base.transform.position.z);
						}
						else if(base.transform.position.x > maxX- width/2)
						{
							base.transform.position = new Vector3(maxX- width/2, base.transform.position.y, base.transform.position.z);
						}
					}
				}
			}
		}
		
		public void CameraGameOver()
		{
			{
				// Each call moves x by 0.1 and pins y at 45 and the size at 47.
				base.transform.position = new Vector3(base.transform.position.x + 0.1f, 45,base.transform.position.z);
				Camera.main.orthographicSize = 47;
			}
		}
	}
}
