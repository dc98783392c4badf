/*
 * Fades a full-screen Image by driving its alpha from Update. Each public fade call stores a
 * colour and a from/to alpha through StartFade. Update blends between them linearly over the given
 * seconds, and IsEnd turns true once the target alpha is written.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Full-screen mat for fades: starts black, In clears it, BlackOut and WhiteOut cover the screen.
/// </summary>
public class BOMatScript : MonoBehaviour
{
	private Image m_image;
	private Color m_color = new Color( 0, 0, 0, 1 );
	private float m_fromAlpha;
	private float m_toAlpha;
	private float m_time;
	private float m_timer;
	private bool m_fade = false;

	void Awake()
	{
		m_image = GetComponent<Image>();
		m_image.color = m_color;
	}

	public void In( float time )
	{
		// In keeps the current colour, so after WhiteOut it fades the white away.
		StartFade( m_color, 1, 0, time );
	}

	public void BlackOut( float time )
	{
		StartFade( new Color( 0, 0, 0 ), 0, 1, time );
	}

	public void WhiteOut( float time )
	{
		StartFade( new Color( 1, 1, 1 ), 0, 1, time );
	}

	public bool IsEnd()
	{
		return( m_fade == false );
	}

	private void StartFade( Color color, float fromAlpha, float toAlpha, float time )
	{
		m_color = color;
		m_fromAlpha = fromAlpha;
		m_toAlpha = toAlpha;
		m_time = time;
		m_timer = 0;
		m_fade = true;
		SetAlpha( fromAlpha );
	}

	private void SetAlpha( float alpha )
	{
		m_color.a = alpha;
		m_image.color = m_color;
	}

	void Update()
	{
		if ( m_fade == false )
		{
			return;
		}
		m_timer += Time.deltaTime;
		// A time of zero or less ends on the first Update, which jumps straight to the target
		// alpha and skips the division. With time 2, after 0.5 s a fade from 0 to 1 shows alpha
		// 0.25.
		if ( m_timer >= m_time )
		{
			SetAlpha( m_toAlpha );
			m_fade = false;
		}else{
			SetAlpha( m_fromAlpha + ( m_toAlpha - m_fromAlpha ) * m_timer / m_time );
		}
	}
}
