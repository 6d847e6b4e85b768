/*
 * Scrolls four background layers sideways while the car runs, and cross-fades them during bonus
 * sections. init finds the four layer containers, lays their children out as a row of equal-width
 * tiles and resets state; InitBackgroundSprite then sets sprites and per-layer speeds from a
 * course ID. Once OnMovingStart sets isRunStart, each OnMoveUpdate moves the layers left, sends
 * tiles that have scrolled past to the far end of the row, and sets layer alpha from the car's
 * distance past the latest bonus start. unInit drops the layer and car references so the next init
 * looks them up again.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace BrateRel.vt.root
{
	public class BackGroundView : View
	{
		/// <summary>
		/// Tile count of each layer, read from the container's child count in init.
		/// </summary>
		private int backgroundCount1 = 1;
		private int backgroundCount2 = 1;
		private int backgroundCount3 = 1;
		private int backgroundCount4 = 1;
		/// <summary>
		/// Every tile is forced to this width, and all placement and recycling arithmetic divides
		/// by it.
		/// </summary>
		private float backgroundWidth = 1408.0f;
		/// <summary>
		/// Base scroll speeds per layer, replaced by InitBackgroundSprite from the course ID.
		/// </summary>
		private float backgroundMoveSpeed1 = 2.0f;
		private float backgroundMoveSpeed2 = 2.0f;
		private float backgroundMoveSpeed3 = 2.0f;
		private float backgroundMoveSpeed4 = 2.0f;

		private RectTransform backgroundMoving1;
		private RectTransform backgroundMoving2;
		private RectTransform backgroundMoving3;
		private RectTransform backgroundMoving4;
		private RectTransform backGroundRect1;
		private RectTransform backGroundRect2;
		private RectTransform backGroundRect3;
		private RectTransform backGroundRect4;
		/// <summary>
		/// movingCount is how many whole tile widths a layer has scrolled; moveBackCount is the
		/// slot index a recycled tile is moved to, the last slot of the visible row.
		/// </summary>
		private int movingCount1 = 0;
		private int movingCount2 = 0;
		private int movingCount3 = 0;
		private int movingCount4 = 0;
		private int moveBackCount1 = 0;
		private int moveBackCount2 = 0;
		private int moveBackCount3 = 0;
		private int moveBackCount4 = 0;
		/// <summary>
		/// Largest bonus start X seen so far; zero means no bonus section has been announced, and
		/// then alpha is left alone.
		/// </summary>
		private float bonusStart = 0;
		/// <summary>
		/// Fetched once in InitBackgroundAlpha and left in place by unInit.
		/// </summary>
		private CanvasGroup backGroundCanvasGroup1 = null;
		private CanvasGroup backGroundCanvasGroup2 = null;
		private CanvasGroup backGroundCanvasGroup3 = null;
		private CanvasGroup backGroundCanvasGroup4 = null;
		
		[Inject]
		public IEventDispatcher dispatcher{ get; set; }
		/// <summary>
		/// The mediator only calls OnMoveUpdate while this is true; init clears it and
		/// OnMovingStart sets it.
		/// </summary>
		public bool isRunStart = false;
		public CarView carView;
		private int anchoredPos = 0;
		private RectTransform backRect = null;
		
		public BackGroundView()
		{
		}
		
		/// <summary>
		/// Each container is looked up only while its field is null, so repeated init calls reuse
		/// it until unInit clears it.
		/// </summary>
		internal void init()
		{

			if(backgroundMoving1 == null)
			{
				backgroundMoving1 = transform.FindChild("Background_1") as RectTransform;
			}
			if(backgroundMoving2 == null)
			{
				backgroundMoving2 = transform.FindChild("Background_2") as RectTransform;
			}
			if(backgroundMoving3 == null)
			{
				backgroundMoving3 = transform.FindChild("Background_3") as RectTransform;
			}
			if(backgroundMoving4 == null)
			{
				backgroundMoving4 = transform.FindChild("Background_4") as RectTransform;
			}
			// 백그라운드 1
			if(backgroundMoving1!= null)
			{
				// Child i goes to x = i * backgroundWidth, e.g. three children sit at 0, 1408 and
				// 2816, and each is stretched to that width so the row has no gaps.
				backgroundCount1 = backgroundMoving1.childCount;
				for(int i=0; i < backgroundCount1 ;i++)
				{
					backGroundRect1 = backgroundMoving1.GetChild(i) as RectTransform;
					backGroundRect1.anchoredPosition = new Vector2(backgroundWidth*i,0);
					Vector2 size = backGroundRect1.sizeDelta;
					size.x = backgroundWidth;
					backGroundRect1.sizeDelta = size;
				}
			}

			// 백그라운드 2
			if(backgroundMoving2 != null)
			{
				backgroundCount2 = backgroundMoving2.childCount;
				for(int i=0; i < backgroundCount2 ;i++)
				{
					backGroundRect2 = backgroundMoving2.GetChild(i) as RectTransform;
					backGroundRect2.anchoredPosition = new Vector2(backgroundWidth*i,0);
					Vector2 size = backGroundRect2.sizeDelta;
					size.x = backgroundWidth;
					backGroundRect2.sizeDelta = size;
				}
			}

			// 백그라운드 3
			if(backgroundMoving3 != null)
			{
				backgroundCount3 = backgroundMoving3.childCount;
				for(int i=0; i < backgroundCount3 ;i++)
				{
					backGroundRect3 = backgroundMoving3.GetChild(i) as RectTransform;
					backGroundRect3.anchoredPosition = new Vector2(backgroundWidth*i,0);
					Vector2 size = backGroundRect3.sizeDelta;
					size.x = backgroundWidth;
					backGroundRect3.sizeDelta = size;
				}
			}
			// 백그라운드 4
			if(backgroundMoving4 != null)
			{
				backgroundCount4 = backgroundMoving4.childCount;
				for(int i=0; i < backgroundCount4 ;i++)
				{
					backGroundRect4 = backgroundMoving4.GetChild(i) as RectTransform;
					backGroundRect4.anchoredPosition = new Vector2(backgroundWidth*i,0);
					Vector2 size = backGroundRect4.sizeDelta;
					size.x = backgroundWidth;
					backGroundRect4.sizeDelta = size;
				}
			}

			isRunStart = false;
			// Resetting bonusStart means a new run ignores bonus positions from an earlier one.
			bonusStart = 0;
			// Must run after the lookups above, since it reads CanvasGroups from the containers.
			InitBackgroundAlpha();
		}


		public void UiInitCarView()
		{
			// The car is found by scene object names; if the root is absent carView stays null and
			// OnMoveUpdate calls this again on the next update.
			GameObject carContext = GameObject.Find("CarContextRoot");
			if(carContext != null)
			{
				carView = carContext.transform.FindChild("CarMainView").GetComponent<CarView>();
			}
		}

		/// <summary>
		/// Tile counts, speeds and CanvasGroups are kept; only the references that init and
		/// OnMoveUpdate recheck are cleared.
		/// </summary>
		internal void unInit()
		{
			backgroundMoving1 = null;
			backgroundMoving2 = null;
			backgroundMoving3 = null;
			backgroundMoving4 = null;
			carView = null;
		}

		public void OnMovingStart()
		{
			isRunStart = true;
		}
		
		
		internal void OnMoveUpdate()
		{
			// With no car yet, this update is spent finding it, so scrolling begins on the
			// following one.
			if(isRunStart && carView != null)
			{
				OnMoveBackground();
				BonusBackgroundExchange();
			}
			else
			{
				UiInitCarView();
			}

		}
		
		// 백그라운드 무빙
		private void OnMoveBackground()
		{
			// While the car is in the Skilling state every layer moves fifteen times faster; all
			// movement also scales with frame time and MapGroundMoveSpeedAlpha.
			if(carView.carSpeedUp == CarRunUp.Skilling)
			{
				backgroundMoving1.Translate(new Vector3(-backgroundMoveSpeed1*15.0f, 0.0f, 0.0f) * Time.deltaTime*MapConst.MapGroundMoveSpeedAlpha);
				backgroundMoving2.Translate(new Vector3(-backgroundMoveSpeed2*15.0f, 0.0f, 0.0f) * Time.deltaTime*MapConst.MapGroundMoveSpeedAlpha);
				backgroundMoving3.Translate(new Vector3(-backgroundMoveSpeed3*15.0f, 0.0f, 0.0f) * Time.deltaTime*MapConst.MapGroundMoveSpeedAlpha);
				backgroundMoving4.Translate(new Vector3(-backgroundMoveSpeed4*15.0f, 0.0f, 0.0f) * Time.deltaTime*MapConst.MapGroundMoveSpeedAlpha);
			}
			else
			{
				backgroundMoving1.Translate(new Vector3(-backgroundMoveSpeed1, 0.0f, 0.0f) * Time.deltaTime*MapConst.MapGroundMoveSpeedAlpha);
				backgroundMoving2.Translate(new Vector3(-backgroundMoveSpeed2, 0.0f, 0.0f) * Time.deltaTime*MapConst.MapGroundMoveSpeedAlpha);
				backgroundMoving3.Translate(new Vector3(-backgroundMoveSpeed3, 0.0f, 0.0f) * Time.deltaTime*MapConst.MapGroundMoveSpeedAlpha);
				backgroundMoving4.Translate(new Vector3(-backgroundMoveSpeed4, 0.0f, 0.0f) * Time.deltaTime*MapConst.MapGroundMoveSpeedAlpha);
			}
			// Example: a layer at x = -1500 with width 1408 gives movingCount 1, and with 3 tiles
			// moveBackCount 3.
			movingCount1 = Mathf.FloorToInt(Mathf.Abs(backgroundMoving1.anchoredPosition.x/backgroundWidth)); //하나 지날때마다 1씩 증가
			moveBackCount1 = movingCount1 + (backgroundCount1-1); 

			movingCount2 = Mathf.FloorToInt(Mathf.Abs(backgroundMoving2.anchoredPosition.x/backgroundWidth)); //하나 지날때마다 1씩 증가
			moveBackCount2 = movingCount2 + (backgroundCount2-1); 

			movingCount3 = Mathf.FloorToInt(Mathf.Abs(backgroundMoving3.anchoredPosition.x/backgroundWidth)); //하나 지날때마다 1씩 증가
			moveBackCount3 = movingCount3 + (backgroundCount3-1); 

			movingCount4 = Mathf.FloorToInt(Mathf.Abs(backgroundMoving4.anchoredPosition.x/backgroundWidth)); //하나 지날때마다 1씩 증가
			moveBackCount4 = movingCount4 + (backgroundCount4-1); 
			anchoredPos = 0;
			backRect = null;
			// 백그라운드 1
			if(movingCount1 > 0)
			{
				// Recycling: the child at index (movingCount mod count) - 1 has just scrolled past
				// and moves to slot moveBackCount; when the remainder is 0 the last child moves
				// instead. With 3 tiles at 0, 1408, 2816: count 1 sends child 0 to 4224, count 2
				// sends child 1 to 5632, count 3 sends child 2 to 7040. The anchoredPos check
				// keeps a tile from being moved again on later frames at the same count.
				for(int i = 1 ; i <= backgroundCount1 ;i++){
					backRect = backgroundMoving1.GetChild(i-1) as RectTransform;
					anchoredPos = Mathf.FloorToInt(backRect.anchoredPosition.x/backgroundWidth);
					if(movingCount1%backgroundCount1 == i && anchoredPos != moveBackCount1)
					{
						backRect.anchoredPosition = new Vector2(backgroundWidth*moveBackCount1,0);
					}
					else if(movingCount1%backgroundCount1 == 0 && anchoredPos != moveBackCount1)
					{
						(backgroundMoving1.GetChild(backgroundCount1-1) as RectTransform).anchoredPosition = new Vector2(backgroundWidth*moveBackCount1,0);
					}
				}
			}
			// 백그라운드 2
			if(movingCount2 > 0)
			{
				// Same recycling as layer 1, using layer 2's counts.
				for(int i = 1 ; i <= backgroundCount2 ;i++){
					backRect = backgroundMoving2.GetChild(i-1) as RectTransform;
					anchoredPos = Mathf.FloorToInt(backRect.anchoredPosition.x/backgroundWidth);
					if(movingCount2%backgroundCount2 == i && anchoredPos != moveBackCount2)
					{
						backRect.anchoredPosition = new Vector2(backgroundWidth*moveBackCount2,0);
					}
					else if(movingCount2%backgroundCount2 == 0 && anchoredPos != moveBackCount2)
					{
						(backgroundMoving2.GetChild(backgroundCount2-1) as RectTransform).anchoredPosition = new Vector2(backgroundWidth*moveBackCount2,0);
					}
				}
			}
			// 백그라운드 3
			if(movingCount3 > 0)
			{
				for(int i = 1 ; i <= backgroundCount3 ;i++){
					backRect = backgroundMoving3.GetChild(i-1) as RectTransform;
					anchoredPos = Mathf.FloorToInt(backRect.anchoredPosition.x/backgroundWidth);
					if(movingCount3%backgroundCount3 == i && anchoredPos != moveBackCount3)
					{
						backRect.anchoredPosition = new Vector2(backgroundWidth*moveBackCount3,0);
					}
					else if(movingCount3%backgroundCount3 == 0 && anchoredPos != moveBackCount3)
					{
						(backgroundMoving3.GetChild(backgroundCount3-1) as RectTransform).anchoredPosition = new Vector2(backgroundWidth*moveBackCount3,0);
					}
				}
			}
			// 백그라운드 4
			if(movingCount4 > 0)
			{
				for(int i = 1 ; i <= backgroundCount4 ;i++){
					backRect = backgroundMoving4.GetChild(i-1) as RectTransform;
					anchoredPos = Mathf.FloorToInt(backRect.anchoredPosition.x/backgroundWidth);
					if(movingCount4%backgroundCount4 == i && anchoredPos != moveBackCount4)
					{
						backRect.anchoredPosition = new Vector2(backgroundWidth*moveBackCount4,0);
					}
					else if(movingCount4%backgroundCount4 == 0 && anchoredPos != moveBackCount4)
					{
						(backgroundMoving4.GetChild(backgroundCount4-1) as RectTransform).anchoredPosition = new Vector2(backgroundWidth*moveBackCount4,0);
					}
				}
			}
		}
		
		// 백그라운드 초기화
		internal void InitBackgroundSprite(BackGroundModel backGround)
		{
			if(backgroundMoving1 != null)
			{
				// Every tile of a layer gets the same sprite. Course ID 5 gives speeds 4, 2, 4, 4
				// for layers 1 to 4; any other ID gives 2, 4, 8, 8.
				for (int i = 0; i < backgroundCount1; i++) 
				{
					// courseID must be an integer string; int.Parse throws on null or non-numeric
					// text.
					int bonusFlag = int.Parse(backGround.courseID);
					switch(bonusFlag)
					{
					case 5:
						backgroundMoveSpeed1 = 4.0f;
						break;
					default:
						backgroundMoveSpeed1 = 2.0f;
						break;
					}
					(backgroundMoving1.GetChild(i).GetComponent<Image>()).sprite = backGround.Background_1;
				}
			}
			if(backgroundMoving2 != null)
			{
				for (int i = 0; i < backgroundCount2; i++) 
				{
					int bonusFlag = int.Parse(backGround.courseID);
					switch(bonusFlag)
					{
					case 5:
						backgroundMoveSpeed2 = 2.0f;
						break;
					default:
						backgroundMoveSpeed2 = 4.0f;
						break;
					}
					(backgroundMoving2.GetChild(i).GetComponent<Image>()).sprite = backGround.Background_2;
				}
			}
			if(backgroundMoving3 != null)
			{
				for (int i = 0; i < backgroundCount3; i++) 
				{
					int bonusFlag = int.Parse(backGround.courseID);
					switch(bonusFlag)
					{
					case 5:
						backgroundMoveSpeed3 = 4.0f;
						break;
					default:
						backgroundMoveSpeed3 = 8.0f;
						break;
					}
					(backgroundMoving3.GetChild(i).GetComponent<Image>()).sprite = backGround.Background_3;
				}
			}
			if(backgroundMoving4 != null)
			{
				for (int i = 0; i < backgroundCount4; i++) 
				{
					int bonusFlag = int.Parse(backGround.courseID);
					switch(bonusFlag)
					{
					case 5:
						backgroundMoveSpeed4 = 4.0f;
						break;
					default:
						backgroundMoveSpeed4 = 8.0f;
						break;
					}
					(backgroundMoving4.GetChild(i).GetComponent<Image>()).sprite = backGround.Background_4;
				}
			}


		}

		
		// 보너스 배경체인지
		public void BonusBackgroundExchange()
		{
			float PosX;
			PosX = carView.transform.position.x;
			
			// bonusStart only ever grows to follow the manager's next bonus X, so alpha is always
			// judged against the newest bonus section.
			if(bonusStart < EasyHillManager.Instance().nextMainCarNextBonusX)
			{
				bonusStart = EasyHillManager.Instance().nextMainCarNextBonusX;
			}
			
			// The distance d = car X - bonusStart picks a phase: layers 1-3 fading out while layer
			// 4 fades in, fully switched, fading back, or the default 1, 1, 1, 0 outside the
			// section.
			if(bonusStart != 0)
			{
				if(PosX - bonusStart > MapConst.BonusMapNodeChangeStartDis && PosX - bonusStart < MapConst.BonusMapNodeChangeOverDis && bonusStart != 0)
				{
					// Each call closes a fraction fixedDeltaTime * BonusAlpha of the remaining
					// gap, so alpha eases toward its target instead of changing at a fixed rate.
					backGroundCanvasGroup1.alpha = Mathf.Lerp (backGroundCanvasGroup1.alpha, 0, Time.fixedDeltaTime * MapConst.BonusAlpha);
					backGroundCanvasGroup2.alpha = Mathf.Lerp (backGroundCanvasGroup2.alpha, 0, Time.fixedDeltaTime * MapConst.BonusAlpha);
					backGroundCanvasGroup3.alpha = Mathf.Lerp (backGroundCanvasGroup3.alpha, 0, Time.fixedDeltaTime * MapConst.BonusAlpha);
					backGroundCanvasGroup4.alpha = Mathf.Lerp (backGroundCanvasGroup4.alpha, 1, Time.fixedDeltaTime * MapConst.BonusAlpha);
				}
				else if(PosX - bonusStart >= MapConst.BonusMapNodeChangeOverDis && PosX - bonusStart <= MapConst.BonusMapNodeRecoverStartDis)
				{
					// Between the fade windows the values are set exactly, clearing whatever
					// remainder the easing left.
					backGroundCanvasGroup1.alpha = 0;
					backGroundCanvasGroup2.alpha = 0;
					backGroundCanvasGroup3.alpha = 0;
					backGroundCanvasGroup4.alpha = 1;
				}
				else if(PosX - bonusStart > MapConst.BonusMapNodeRecoverStartDis && PosX - bonusStart < MapConst.BonusMapNodeLength)
				{
					backGroundCanvasGroup1.alpha = Mathf.Lerp (backGroundCanvasGroup1.alpha, 1, Time.fixedDeltaTime * MapConst.BonusAlpha);
					backGroundCanvasGroup2.alpha = Mathf.Lerp (backGroundCanvasGroup2.alpha, 1, Time.fixedDeltaTime * MapConst.BonusAlpha);
					backGroundCanvasGroup3.alpha = Mathf.Lerp (backGroundCanvasGroup3.alpha, 1, Time.fixedDeltaTime * MapConst.BonusAlpha);
					backGroundCanvasGroup4.alpha = Mathf.Lerp (backGroundCanvasGroup4.alpha, 0, Time.fixedDeltaTime * MapConst.BonusAlpha);
				}
				else
				{
					// Before the fade begins and after the section ends, layer 4 is hidden and the
					// others are fully shown.
					backGroundCanvasGroup1.alpha = 1;
					backGroundCanvasGroup2.alpha = 1;
					backGroundCanvasGroup3.alpha = 1;
					backGroundCanvasGroup4.alpha = 0;
				}
			}
		}
		
		// 배경 알파 초기화
		public void InitBackgroundAlpha()
		{
			// Needs the containers found by init, and each container must carry its own
			// CanvasGroup.
			if(backGroundCanvasGroup1 == null)
			{
				backGroundCanvasGroup1 = backgroundMoving1.GetComponent<CanvasGroup> ();
			}
			if(backGroundCanvasGroup2 == null)
			{
				backGroundCanvasGroup2 = backgroundMoving2.GetComponent<CanvasGroup> ();
			}
			if(backGroundCanvasGroup3 == null)
			{
				backGroundCanvasGroup3 = backgroundMoving3.GetComponent<CanvasGroup> ();
			}
			if(backGroundCanvasGroup4 == null)
			{
				backGroundCanvasGroup4 = backgroundMoving4.GetComponent<CanvasGroup> ();
			}
			
			backGroundCanvasGroup1.alpha = 1.0f;
			backGroundCanvasGroup2.alpha = 1.0f;
			backGroundCanvasGroup3.alpha = 1.0f;
			// Layer 4 starts invisible and only shows during bonus sections.
			backGroundCanvasGroup4.alpha = 0;
		}
	}
}
