/*
 * Reads Unity's legacy Input fresh on each call and keeps no state of its own. IsTouch() reports
 * any new press, while IsTouch(id) and GetTouchPos(id) follow one pointer by its id.
 * ChangeScreenPos turns pixel positions into the fixed game resolution.
 */
using UnityEngine;

/// <summary>
/// Touch and mouse input in one place. Pointer id -1 is the mouse, 0 and up a touch's fingerId.
/// </summary>
public static class AliTouch
{
	//--------------------------
	// 今のフレームで押されたか
	public static bool IsTouch()
	{
		if ( Input.GetMouseButtonDown( 0 ) )
		{
			return( true );
		}
		// Any finger whose touch began this frame counts, even while other fingers are held down.
		for ( int i = 0; i < Input.touchCount; i++ )
		{
			if ( Input.GetTouch( i ).phase == TouchPhase.Began )
			{
				return( true );
			}
		}
		return( false );
	}

	//--------------------------
	// 指定のポインタが押されたままか
	public static bool IsTouch( int id )
	{
		// Any negative id, not only -1, is read as the mouse's left button.
		if ( id < 0 )
		{
			return( Input.GetMouseButton( 0 ) );
		}
		for ( int i = 0; i < Input.touchCount; i++ )
		{
			Touch touch = Input.GetTouch( i );
			if ( touch.fingerId == id )
			{
				// A finger in its Ended or Canceled phase this frame counts as released, and an id
				// not in the touch list gives false.
				return( touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled );
			}
		}
		return( false );
	}

	//--------------------------
	public static Vector2 GetTouchPos( int id )
	{
		if ( id < 0 )
		{
			return( Input.mousePosition );
		}
		for ( int i = 0; i < Input.touchCount; i++ )
		{
			Touch touch = Input.GetTouch( i );
			if ( touch.fingerId == id )
			{
				return( touch.position );
			}
		}
		// An id with no current touch gives (0, 0), the screen's bottom-left corner.
		return( Vector2.zero );
	}

	//--------------------------
	// 画面座標をゲーム画面(540x960)の座標へ
	public static Vector2 ChangeScreenPos( Vector2 pos )
	{
		// Each axis is scaled on its own: with a 1080 x 1920 screen and a 540 x 960 standard,
		// (540, 960) maps to (270, 480).
		return( new Vector2( pos.x * (float)GLOBAL_DATA_DEFINE.STANDARD_WIDTH / Screen.width,
							 pos.y * (float)GLOBAL_DATA_DEFINE.STANDARD_HEIGHT / Screen.height ) );
	}

	/// <summary>
	/// The object's world position is passed with z dropped, so this gives game coordinates only
	/// where world units equal screen pixels.
	/// </summary>
	public static Vector2 ChageGamePos( GameObject obj )
	{
		return( ChangeScreenPos( obj.transform.position ) );
	}
}
