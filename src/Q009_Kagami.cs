/*
 * Lets the player wipe a mirror image by dragging over it once Q009_Kankisen reports the fog
 * erased. Start copies the image's texture into m_buffer and into a new point-filtered texture,
 * which is shown through a runtime sprite. A press or a move turns the pointer position into texel
 * coordinates with ChageImagePos. It then fades alpha in m_buffer with SetColorDot or SetColorLine
 * and uploads the whole buffer. Wiping inside a fixed texel rectangle sets m_drawKankisen, which
 * Q009_KankisenBlue and Quiz009 read; OnDestroy releases the runtime sprite and texture.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

//--------------------------------------
public class Q009_Kagami : ItemObject {
	[SerializeField] private Image m_image;
	[SerializeField] private ItemObjectEvent m_event;
	[SerializeField] private Q009_Kankisen m_kankisen;
	[SerializeField] private AudioClip m_se;

	//--------------------------------------
	private bool m_touchFlag;
	private int m_touchId;
	private Vector2 m_touchPos;
	private Vector2 m_imagePos;
	/// <summary>
	/// Runtime texture that the wiping edits; m_buffer holds its pixels in GetPixels order, row by
	/// row from the bottom.
	/// </summary>
	private Texture2D m_drawTexture;
	private Color[] m_buffer;
	private Sprite m_sprite;

	private bool m_drawKankisen;
	/// <summary>
	/// Seconds left before the wipe sound may play again.
	/// </summary>
	private float m_seTimer;


	//--------------------------------------
	protected void OnDestroy() {
		base.OnDestroy();
		m_buffer = null;
		// Detach the sprite from the Image before the sprite and its texture are destroyed.
		m_image.sprite = null;
		if(m_sprite != null) {
			Destroy(m_sprite);
			m_sprite = null;
		}
		if(m_drawTexture != null) {
			Destroy(m_drawTexture);
			m_drawTexture = null;
		}
	}

	//--------------------------------------
	public bool IsDrawKankisen() {
		return m_drawKankisen;
	}

	//--------------------------------------
	protected void Start() {
		base.Start();
		m_event.SetItemObject(this);
	
		// GetPixels needs a Texture2D with readable pixels.
		var tex = m_image.mainTexture as Texture2D;
		m_imagePos = AliTouch.ChageGamePos(m_image.gameObject);
	
		//--------------------------------------
		if(tex != null) {
			var org_buffer = tex.GetPixels();
			m_buffer = new Color[org_buffer.Length];
			org_buffer.CopyTo(m_buffer, 0);
			
			// ARGB32 keeps an alpha channel for the fade, and Point filtering keeps wiped texels
			// sharp.
			m_drawTexture = new Texture2D(tex.width, tex.height, TextureFormat.ARGB32, false);
			m_drawTexture.filterMode = FilterMode.Point;
			
			m_drawTexture.SetPixels(m_buffer);
			m_drawTexture.Apply();
			
			// The sprite's pivot is its lower-left corner.
			m_sprite = Sprite.Create(m_drawTexture, new Rect(0, 0, m_drawTexture.width, m_drawTexture.height), Vector2.zero);
			m_image.sprite = m_sprite;
		}
		else {
			Debug.Log("not texture 2d");
		}
	}
	
	//--------------------------------------
	public override void OnPointerDown(PointerEventData data) {
		// No wiping until three Hane have been given to Q009_Kankisen and the fog is erased.
		if(m_kankisen.IsFogErase() == false) return;
		
		if(m_touchFlag == false && data.pointerId >= -1) {
			m_touchId = data.pointerId;
			m_touchPos = AliTouch.ChangeScreenPos(AliTouch.GetTouchPos(m_touchId));
			m_touchPos = ChageImagePos(m_touchPos);
			// Truncated to whole texels; Update compares against these values to detect a move.
			m_touchPos.x = (int)m_touchPos.x;
			m_touchPos.y = (int)m_touchPos.y;
			// A press alone already clears one dot.
			SetColorDot((int)m_touchPos.x, (int)m_touchPos.y);
			m_drawTexture.SetPixels(m_buffer);
			m_drawTexture.Apply();
			m_touchFlag = true;
		}
	}

	//--------------------------------------
	private Vector2 ChageImagePos(Vector2 pos) {
		// Shifts a point so that m_imagePos becomes the texture centre. Example with a
		// 64-texel-wide texture: a point 3 units right of m_imagePos gives x = 3 + 32 = 35. This
		// matches a texel column only while one unit spans one texel.
		pos.x -= m_imagePos.x;
		pos.y -= m_imagePos.y;

		pos.x += m_drawTexture.width/2;
		pos.y += m_drawTexture.height/2;
		return pos;
	}

	//--------------------------------------
	private void SetColorDot(int cx, int cy) {
		// The first dot centred inside texels x 53..109, y 38..94 sets the flag, and nothing
		// clears it again.
		if(m_drawKankisen == false && cx >= 53 && cx <= 109) {
			if(cy >= 38 && cy <= 94) {
				m_drawKankisen = true;
			}
		}
		
		var max_size = 10;
		// Radius 10, squared, is the divisor for the fade.
		var m1 = max_size * max_size;
		
		var sy = cy-max_size;
		var ey = cy+max_size;
		if(sy < 0) sy = 0;
		// The end bounds are exclusive, so clamping them to the texture size keeps every index
		// inside m_buffer.
		if(ey > m_drawTexture.height) ey = m_drawTexture.height;
		
		var sx = cx-max_size;
		var ex = cx+max_size;
		if(sx < 0) sx = 0;
		if(ex > m_drawTexture.width) ex = m_drawTexture.width;
		for(var i = sy; i < ey; i++) {
			var m2 = i - cy;
			m2 *= m2;
			
			for(var s = sx; s < ex; s++) {
				var m3 = s - cx;
				m3 *= m3;
				// Row-major index, the same order GetPixels uses.
				var no = s + i * m_drawTexture.width;
				
				var c = m_buffer[no];
				// Alpha is multiplied by the squared distance over 100, so the centre becomes
				// fully transparent and a texel 5 to the side keeps 25/100 of its alpha. Each pass
				// over a texel multiplies again.
				c.a = (c.a * (m2 + m3)) / m1;
				
				m_buffer[no] = c;
			}
		}
	}
	
	//--------------------------------------
	private void SetColorLine(int sx, int sy, int ex, int ey) {
		// Steps one texel at a time along the longer axis and interpolates the other axis with
		// integer division. Example from (0,0) to (4,2): dots at (1,0), (2,1), (3,1) and (4,2).
		int mx = sx - ex;
		int my = sy - ey;

		if(mx < 0) mx = -mx;
		if(my < 0) my = -my;
		// Identical end points draw nothing.
		if(mx == 0 && my == 0) return;

		//--------------------------------------
		if(mx < my) {
			// End points are swapped so the loop always counts upward. The point at i = 0 is not
			// drawn; after a swap, that is the caller's end point.
			if(ey < sy) {
				int n = sy; sy = ey; ey = n;
				n = sx; sx = ex; ex = n;
			}
			for(var i = 1; i <= my; i++) {
				SetColorDot(sx + (((ex - sx) * i)/my), sy + i);
			}
		}
		else {
			if(ex < sx) {
				int n = sy; sy = ey; ey = n;
				n = sx; sx = ex; ex = n;
			}
			for(var i = 1; i <= mx; i++) {
				SetColorDot(sx + i, sy + (((ey - sy) * i)/mx));
			}
		}
	}

	//--------------------------------------
	private void Update() {
		//--------------------------------------
		if(m_seTimer > 0) {
			m_seTimer -= Time.deltaTime;
		}
		
		//--------------------------------------
		if(m_touchFlag) {
			var alive = AliTouch.IsTouch(m_touchId);
			if(alive) {
				var pos = AliTouch.ChangeScreenPos(AliTouch.GetTouchPos(m_touchId));
				pos = ChageImagePos(pos);
				pos.x = (int)pos.x;
				pos.y = (int)pos.y;
				
				// Redraw and upload only when the pointer has reached another texel.
				if(pos.x != m_touchPos.x || pos.y != m_touchPos.y) {
					if(m_seTimer <= 0) {
						// While wiping continues, the sound plays at most once every 1.5 seconds.
						m_seTimer = 1.5f;
						PlaySe(m_se);
					}

					// Joins the previous and current texels so that fast moves leave no gaps.
					SetColorLine((int)m_touchPos.x, (int)m_touchPos.y, (int)pos.x, (int)pos.y);
				
					m_drawTexture.SetPixels(m_buffer);
					m_drawTexture.Apply();
				}

				m_touchPos = pos;
			}
			else {
				m_touchFlag = false;
			}
		}
	}
}
