/*
 * Takes one Q004_Glass drop over the m_info area of its detail view. A hit plays the Glass
 * animation, makes IsGlass true and reveals every Q004_Mushi in m_mushi; any later drop is
 * ignored.
 */
using UnityEngine;
using UnityEngine.UI;

public class Q004_Keiji : ItemObject {
	[SerializeField]
	private RectTransform m_info;
	[SerializeField]
	private Q004_Mushi[] m_mushi;
	[SerializeField]
	private Text[] m_text;
	private bool m_glass;
	public bool IsGlass() {
		return m_glass;
	}
	private void Start() {
		base.Start();
		m_text[0].text = GlobalData.GetStringData("ST_QUIZ002");
		m_text[1].text = GlobalData.GetStringData("ST_QUIZ003");
	}
	public override void OnClick() {
		PlayClickSe();
		StartDetailWindow();
	}
	protected override bool _ItemClick(Vector2 pos,ItemObject obj,bool detail){
		if(m_glass || !detail){
			return false;
		}

		if(obj is Q004_Glass){
			// The drop point is shifted by (-270, -480) and tested against m_info's rect, centred
			// on its position. With m_info at (100, 200) and a size of 200x100, a raw drop at
			// (370, 680) maps to (100, 200) and hits.
			Vector3 p = m_info.position;
			pos.x -= 270f;
			pos.y -= 480f;//解像度が違うとダメだわ
			
			if((p.x - m_info.rect.width / 2) <= pos.x ) {
				if((p.x + m_info.rect.width / 2) >= pos.x) {
					if((p.y - m_info.rect.height / 2) <= pos.y) {
						if((p.y + m_info.rect.height / 2) >= pos.y ) {
							PlayClickSe();
							m_detailImage.GetComponent<Animator>().SetTrigger("Glass");
							m_glass = true;
							for(int i=0;i<m_mushi.Length;i++){
								m_mushi[i].DrawStart();
							}
						}
					}
				}
			}
		}
		return false;
	}

	private void Update () {
	}
}
