/*
 * Adds paged snapping to a ScrollRect whose items are the children of a child named Offset. When a
 * drag ends or an arrow is clicked, the SnapRect coroutine rounds the normalized scroll position
 * to the nearest item. It then eases the scroll there over a duration derived from speed and the
 * curve, and refreshes the page icons and arrow buttons. itemCount is recounted from Offset on
 * enable, and again inside SnapRect if it is 0. Drags are ignored when there is at most one item.
 * selectedItem is the shared state read by the icons, the arrows and the public getters.
 */
using BrateRel.vt.root;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using System.Collections;

/// <summary>
/// ScrollRectのSnap機能拡張
/// </summary>
public class ScrollRectSnap : UIBehaviour , IBeginDragHandler , IEndDragHandler , IDragHandler
{
	#region - コンポーネント参照（インスペクタで設定可能）
	/// <summary>
	/// 対象のScrollRectコンポーネント
	/// </summary>
	[SerializeField]
	private ScrollRect scrollRect;
	#endregion

	/// <summary>
	/// Private, not serialized and never reassigned here, so SnapRect takes the horizontal branch.
	/// </summary>
	private SnapDirection direction = SnapDirection.Horizontal;

	/// <summary>
	/// Set to the Offset child count by ResetItemCount; any serialized value is replaced in
	/// OnEnable.
	/// </summary>
	[SerializeField]
	private int itemCount = 0;

	#region - 可変パラメータの初期値（インスペクタで設定可能）
	/// <summary>
	/// スクロール完了までの秒数
	/// </summary>
	[SerializeField]
	private float speed;
	#endregion

	/// <summary>
	/// 選択されているアイテム.
	/// </summary>
	[SerializeField]
	private int selectedItem = 0;

	/// <summary>
	/// Parent of the Left and Right buttons, each with an Icon image; when null, arrow lookup and
	/// arrow updates are skipped.
	/// </summary>
	[SerializeField]
	private Transform arrowButtons = null;

	private Button arrowLeft = null;
	private Image arrowLeftImage = null;
	private Button arrowRight = null;
	private Image arrowRightImage = null;

	[SerializeField]
	private Transform selectIcons = null;

	[SerializeField]
	private AnimationCurve curve = AnimationCurve.Linear( 0f , 0f , 1 , 1 );

	/// <summary>
	/// Width of one item, in the same units as Offset's sizeDelta.x, used to turn an arrow click
	/// into a normalized offset.
	/// </summary>
	public float itemWidth = 834.0f;

	//-------------------------------------------------------
	#region - MonoBehaviour methods
	protected override void Awake()
	{
		if( scrollRect == null )
		{
			scrollRect = GetComponent<ScrollRect>();
		}
		if( arrowButtons != null )
		{
			arrowLeft = arrowButtons.FindChild( "Left" ).GetComponent<Button>();
			arrowLeftImage = arrowLeft.transform.FindChild( "Icon" ).GetComponent<Image>();
			arrowRight = arrowButtons.FindChild( "Right" ).GetComponent<Button>();
			arrowRightImage = arrowRight.transform.FindChild( "Icon" ).GetComponent<Image>();
			CheckAllowButtonActive( );
		}
	}

	protected override void OnEnable()
	{
		itemCount = 0;

		ResetSelectIcon();
		SelectIcon();
		ResetItemCount();
	}
	#endregion

	//-------------------------------------------------------
	#region - ドラッグ・ドラッグ終了ハンドラ
	/// <summary>
	/// ドラッグ開始時に呼ばれるハンドラ
	/// </summary>
	/// <param name="eventData"></param>
	public void OnBeginDrag( PointerEventData eventData )
	{
		if( itemCount <= 1 )
			return;

		// Stops a running snap so it stops moving the content while the finger drags.
		StopAllCoroutines();
	}

	/// <summary>
	/// ドラッグ終了時に呼ばれるハンドラ
	/// </summary>
	/// <param name="eventData"></param>
	public void OnEndDrag( PointerEventData eventData )
	{
		if( itemCount <= 1 )
			return;

		StartCoroutine( SnapRect() );
	}

	/// <summary>
	/// ドラッグ中に呼ばれるハンドラ.
	/// </summary>
	/// <param name="eventData">Event data.</param>
	public void OnDrag( PointerEventData eventData )
	{
	}
	#endregion

	//-------------------------------------------------------
	#region - 内部メソッド
	/// <summary>
	/// 指定位置にスナップ
	/// </summary>
	/// <returns></returns>
	private IEnumerator SnapRect( float allowDirection = 0 )
	{
		if( scrollRect == null )
		{
			// スクロールViewのnullチェック
			throw new Exception( "Scroll Rect can not be null" );
		}

		// Counts the items if OnEnable has not already done so, since delta below divides by
		// itemCount - 1.
		if( itemCount == 0 )
		{
			ResetItemCount();
		}

		// 開始位置
		float startNormal = (int)direction == (int)SnapDirection.Horizontal ? scrollRect.horizontalNormalizedPosition + allowDirection : scrollRect.verticalNormalizedPosition;
		// 等間隔画像の位置の相隔
		float delta = 1.0f / (itemCount - 1);
		// 一番近い位置
		int target = Mathf.RoundToInt( startNormal / delta );
		// 一番近い位置の座標
		float endNormal = delta * target;
		// 緩急を考慮した移動の長さ
		float duration = Mathf.Abs( ( endNormal - startNormal ) / speed );
		// 移動時間
		float timer = 0f;

		Transform scrollItems = scrollRect.transform.FindChild( "Offset" );

		// Example with 5 items: delta is 0.25, and a start of 0.6 gives 2.4, so target is 2 and
		// endNormal is 0.5. An arrow offset or overscroll can push target past either end, so
		// selectedItem is clamped to the Offset child range.
		if( target < 0 )
		{
			selectedItem = 0;
		}
		else if( target > scrollItems.childCount - 1 )
		{
			selectedItem = scrollItems.childCount - 1;
		}
		else
		{
			selectedItem = target;
		}

		// 移動し終わるまで移動処理
		while( timer < 1.0f )
		{
			// timer advances by deltaTime/duration each frame. A distance of 0.1 at speed 0.5
			// gives 0.2 s, about 12 frames at 60 fps. A zero distance makes the step infinite, and
			// Min caps it at 1.
			timer = Mathf.Min( 1.0f , timer + Time.deltaTime / duration );

			// The curve reshapes progress for easing, and Mathf.Lerp clamps its t to 0..1.
			float value = Mathf.Lerp( startNormal , endNormal , curve.Evaluate( timer ) );
			if( (int)direction == (int)SnapDirection.Horizontal )
			{
				scrollRect.horizontalNormalizedPosition = value;
			}
			else
			{
				scrollRect.verticalNormalizedPosition = value;
			}

			// Moves once per rendered frame, after that frame is drawn.
			yield return new WaitForEndOfFrame();
		}

		// 移動完了したら、選択中のアイコンを表示
		SelectIcon();

		// Icons and arrows refresh only after the motion completes; a drag that stops the
		// coroutine leaves them as they were.
		CheckAllowButtonActive();
	}

	/// <summary>
	/// 選択矢印を左に.
	/// </summary>
	public void OnClickAllowLeft()
	{
		Transform scrollItems = scrollRect.transform.FindChild( "Offset" );
		if( scrollItems == null || scrollItems.childCount == 0 || selectedItem <= 0 ) 
		{
			return;
		}

		// Moved before the snap so the arrows update at once; SnapRect then recomputes it from the
		// resulting position.
		selectedItem = Mathf.Clamp( selectedItem - 1, 0, scrollItems.childCount - 1 );

		CheckAllowButtonActive();

		// 方向
		float rateMove = ( itemWidth / ( scrollItems as RectTransform ).sizeDelta.x );

		// The offset is added to the start before rounding. Example: 834 / 4170 = 0.2, so a start
		// of 0.5 with 5 items becomes 0.3 → 1.2 → item 1.
		StartCoroutine( SnapRect( -rateMove ) );
	}

	/// <summary>
	/// 選択矢印を右に.
	/// </summary>
	public void OnClickAllowRight()
	{
		Transform scrollItems = scrollRect.transform.FindChild( "Offset" );
		if( scrollItems == null || scrollItems.childCount == 0 || selectedItem >= scrollItems.childCount - 1 ) 
		{
			return;
		}

		selectedItem = Mathf.Clamp( selectedItem + 1,  0, scrollItems.childCount - 1 );
		CheckAllowButtonActive();

		// 方向
		float rateMove = ( itemWidth / ( scrollItems as RectTransform ).sizeDelta.x );

		// Same as the left case, with a positive offset.
		StartCoroutine( SnapRect( rateMove ) );
	}

	private void CheckAllowButtonActive()
	{
		if( arrowButtons == null )
		{
			return;
		}

		Transform scrollItems = scrollRect.transform.FindChild( "Offset" );
		if( scrollItems == null || scrollItems.childCount == 0 ) 
		{
			return;
		}

		// Uses itemCount rather than the Offset child count to detect the single-item case.
		if( itemCount == 1 )
		{
			// 一つしかない場合は常にグレーアウト
			arrowRight.interactable = false;
			arrowLeft.interactable = false;
			arrowLeftImage.color = Color.gray;
			arrowRightImage.color = Color.gray;
		}
		else if( selectedItem <= 0 )
		{
			// 末端処理
			arrowRight.interactable = true;
			arrowLeft.interactable = false;
			arrowLeftImage.color = Color.gray;
			arrowRightImage.color = Color.white;
		}
		else if( selectedItem >= scrollItems.childCount - 1 )
		{
			// 末端処理
			arrowLeft.interactable = true;
			arrowRight.interactable = false;
			arrowLeftImage.color = Color.white;
			arrowRightImage.color = Color.gray;
		}
		else
		{
			// アクティブにする
			arrowRight.interactable = true;
			arrowLeft.interactable = true;
			arrowLeftImage.color = Color.white;
			arrowRightImage.color = Color.white;
		}
	}

	private void OpenSelectIcon()
	{
		if( selectIcons == null )
		{
			return;
		}

		// Shows only the first itemCount icons, so selectIcons needs at least that many children.
		for( int index = 0; index < itemCount; index++ )
		{
			selectIcons.GetChild( index ).SetActiveTransform( true );
		}
	}

	/// <summary>
	/// 選択済みアイコンをリセットする.
	/// </summary>
	private void ResetSelectIcon()
	{
		if( selectIcons == null )
		{
			return;
		}

		// Hides every icon and resets it to Off; OpenSelectIcon later shows only as many as there
		// are items.
		foreach( Transform child in selectIcons )
		{
			child.SetActiveTransform( false );

			child.FindChild( "On" ).SetActiveTransform( false );
			child.FindChild( "Off" ).SetActiveTransform( true );
		}
	}

	/// <summary>
	/// 選択中アイコンを表示.
	/// </summary>
	private void SelectIcon()
	{
		if( selectIcons == null )
		{
			return;
		}

		foreach( Transform child in selectIcons )
		{
			child.FindChild( "On" ).SetActiveTransform( false );
			child.FindChild( "Off" ).SetActiveTransform( true );
		}

		// After every icon is cleared to Off, only the one at selectedItem is switched On.
		if( selectIcons.GetChild( GetSelectedIndex() ) != null )
		{
			Transform child = selectIcons.GetChild( GetSelectedIndex() );
			child.FindChild( "On" ).SetActiveTransform( true );
			child.FindChild( "Off" ).SetActiveTransform( false );
		}
	}

	public void ResetItemCount()
	{
		Transform scrollItems = scrollRect.transform.FindChild( "Offset" );
		if( scrollItems == null )
			throw new Exception( "Scroll content was wrong" );

		// Must be set before OpenSelectIcon, which loops over this count.
		itemCount = scrollItems.childCount;
		OpenSelectIcon(); // 見た目
	}

	/// <summary>
	/// Gets the selected index.
	/// </summary>
	/// <returns>The selected index.</returns>
	public int GetSelectedIndex()
	{
		return selectedItem;
	}

	/// <summary>
	/// Gets the selected transform.
	/// </summary>
	/// <returns>The selected transform.</returns>
	public Transform GetSelectedTransform()
	{
		Transform scrollItems = scrollRect.transform.FindChild( "Offset" );
		if( scrollItems == null || scrollItems.childCount == 0 ) 
		{
			return null;
		}

		// SnapRect and the arrow handlers keep selectedItem within the Offset child range.
		return scrollItems.GetChild( selectedItem );
	}

	#endregion
}
