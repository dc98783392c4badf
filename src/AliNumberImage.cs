using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a number with one Image per digit, highest digit first.
/// </summary>
public class AliNumberImage : MonoBehaviour
{
	[SerializeField]
	private Image[] m_image;
	/// <summary>
	/// Sprites for the digits 0 to 9.
	/// </summary>
	[SerializeField]
	private Sprite[] m_number;

	public void SetNumber( int no )
	{
		string str = AliMain.AliNumberString( no, m_image.Length );
		for ( int i = 0; i < m_image.Length; i++ )
		{
			m_image[i].sprite = m_number[ str[i] - '0' ];
		}
	}
}
