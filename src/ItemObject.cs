/*
 * Base behaviour for a game item that owns three child images, for the detail window, the item
 * list and the main screen. It moves each image under another parent while it is shown and back
 * under itself when it is removed. Clicks reach it through ItemClick, which filters by screen
 * number and hit position before calling the overridable _ItemClick. Its protected helpers forward
 * to the GameParentScene given to SetScene, which must be called before they are used.
 */
using UnityEngine;

//--------------------------------------------------
/// <summary>
/// アイテム
/// </summary>
public class ItemObject : MonoBehaviour
{
	[SerializeField]
	private int m_bgNo;				// ゲーム画面

	protected GameParentScene m_scene;
	protected GameObject m_detailImage;
	protected GameObject m_listImage;
	protected GameObject m_mainImage;

	protected void OnDestroy()
	{
		m_scene = null;
		m_detailImage = null;
		m_listImage = null;
		m_mainImage = null;
	}

	//---------------------------
	public bool IsMainImageActiveSelf()
	{
		return( m_mainImage.activeSelf );
	}

	//---------------------
	public virtual void SetDetailWindow( Transform parent )
	{
		// SetParent with false keeps the image's local position, rotation and scale under the new
		// parent.
		m_detailImage.transform.SetParent( parent, false );
	}

	public virtual void UnsetDetailWindow()
	{
		m_detailImage.transform.SetParent( transform, false );
	}

	//---------------------
	public virtual void SetListItem( Transform parent )
	{
		m_listImage.transform.SetParent( parent, false );
	}

	public virtual void UnsetListItem()
	{
		m_listImage.transform.SetParent( transform, false );
	}

	//---------------------
	public virtual void SetMain( int bgNo, Transform parent )
	{
		// The main image is placed only on its own screen; any other screen number returns it
		// under this item.
		if ( bgNo == m_bgNo )
		{
			m_mainImage.transform.SetParent( parent, false );
		}else{
			UnsetMain();
		}
	}
	public virtual void UnsetMain()
	{
		m_mainImage.transform.SetParent( transform, false );
	}

	//-----------------------
	public virtual void SetListImagePos( Vector2 pos )
	{
		m_listImage.transform.localPosition = pos;
	}

	//---------------------
	public int GetBgNo()
	{
		return( m_bgNo );
	}

	//---------------------
	public void SetScene( GameParentScene scene )
	{
		m_scene = scene;
	}

	//--------------------
	protected void Start()
	{
		// The three children are found by name in Start, so the image methods rely on Start having
		// run first.
		m_detailImage = transform.Find( "DetailObject" ).gameObject;
		m_listImage = transform.Find( "ListObject" ).gameObject;
		m_mainImage = transform.Find( "MainObject" ).gameObject;
	}

	//---------------------
	protected void StartDetailWindow()
	{
		m_scene.StartDetailWindow( this );
	}

	protected void CloseDetailWindow()
	{
		m_scene.CloseDetailWindow();
	}

	protected bool IsDetailWindow()
	{
		return( m_scene.IsDetailWindow() );
	}

	protected bool IsDetailWindowOpen()
	{
		return( m_scene.IsDetailWindowOpen() );
	}

	protected void ChangeDetailWindowNG( bool ng )
	{
		m_scene.ChangeDetailWindowNG( ng );
	}

	//--------------------
	protected void StartItemList()
	{
		m_scene.SetItemList( this );
	}

	protected void EndItemList()
	{
		m_scene.UnsetItemList( this );
	}

	//--------------------
	protected void StartSuccessAnim()
	{
		m_scene.StartSuccessAnim();
	}

	//--------------------
	protected void StartFailAnim()
	{
		m_scene.StartFailAnim();
	}

	//--------------------
	protected T GetItemClass<T>() where T : ItemObject
	{
		return( m_scene.GetItemClass<T>() );
	}

	//--------------------
	public virtual void OnClick()
	{
	}

	public virtual void OnPointerDown( UnityEngine.EventSystems.PointerEventData data, object itemData )
	{
		// Only a null argument reaches the one-argument overload; subclasses handle non-null item
		// data by overriding this one.
		if ( itemData == null )
		{
			OnPointerDown( data );
		}
	}

	public virtual void OnPointerDown( UnityEngine.EventSystems.PointerEventData data )
	{
	}

	public virtual void OnItemListClick()
	{
		StartDetailWindow();
	}

	//--------------------
	protected virtual bool _ItemClick( Vector2 pos, ItemObject obj, bool detail )
	{
		// The base version reports the click as not handled.
		return( false );
	}

	//--------------------
	protected virtual bool CheckItemClickPos( Vector2 pos )
	{
		if ( m_mainImage.activeSelf == false )
		{
			return( false );
		}
		for ( int i = 0; i < m_mainImage.transform.childCount; i++ )
		{
			Transform child = m_mainImage.transform.GetChild( i );
			if ( child.gameObject.activeSelf )
			{
				Vector2 childPos = AliTouch.ChageGamePos( child.gameObject );
				Rect r = child.GetComponent<RectTransform>().rect;
				// Half of the rect size, scaled by localScale, gives the half-extents around the
				// child's game position; e.g. width 100 at scale 1 and x 200 counts a hit for 150
				// < x < 250, edges excluded.
				r.width *= ( child.localScale.x / 2 );
				r.height *= ( child.localScale.y / 2 );

				// A negative scale, as on a mirrored child, would make the extent negative, so it
				// is made positive.
				if ( r.width < 0 )
				{ r.width = -r.width; }
				if ( r.height < 0 )
				{ r.height = -r.height; }

				if ( ( ( ( childPos.x - r.width ) < pos.x ) &&
					   ( pos.x < ( childPos.x + r.width ) ) ) &&
					( ( ( childPos.y - r.height ) < pos.y ) &&
					   ( pos.y < ( childPos.y + r.height ) ) ) )
				{
					return( true );
				}
			}
		}
		return( false );
	}

	//--------------------
	public bool ItemClick( int bgNo, Vector2 pos, ItemObject obj, bool detail=false )
	{
		// Outside the detail window, a click must be on this item's screen and inside an active
		// child of the main image; with detail set, both checks are skipped.
		if ( ( m_bgNo != bgNo ) && ( detail == false ) )
		{
			return( false );
		}

		if ( ( detail == false ) &&
			 ( CheckItemClickPos( pos ) == false ) )
		{
			return( false );
		}
		return( _ItemClick( pos, obj, detail ) );
	}

	//--------------------
	void Update()
	{
	}
	
	//-----------------
	protected void PlayClickSe()
	{
		m_scene.SEPlay( GLOBAL_DATA_DEFINE.GLOBAL_SE_OK_NO );
	}

	//-----------------
	public void PlayCursorSe()
	{
		m_scene.SEPlay( GLOBAL_DATA_DEFINE.GLOBAL_SE_CURSOR_NO );
	}

	//-----------------
	protected void PlaySe( AudioClip data )
	{
		m_scene.SEPlay( data );
	}
}
