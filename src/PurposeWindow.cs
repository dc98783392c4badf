/*
 * Modal message window with either no buttons or two, run by a state machine in Update.
 * StartWindow sets the texts and raises the animator's Start flag. Once the opening animation
 * finishes, the window waits for a touch anywhere (no buttons) or a button click (two buttons). It
 * then clears the flag and waits for the exit animation to stop being the current state.
 * GetWindowSelectButton reports the choice only after that.
 */
using UnityEngine;
using UnityEngine.UI;


public class PurposeWindow : MonoBehaviour {
	enum PURPOSE_STATUS {
		PURPOSE_STATUS_NON_INIT,
		PURPOSE_STATUS_START_ANIM,
		PURPOSE_STATUS_BUTTON_WAIT,

		PURPOSE_STATUS_END_ANIM_INIT = 10,
		PURPOSE_STATUS_END_ANIM,
	}
	
	GameObject m_button2;
	Text m_text;
	int m_buttonNum;
	Text[] m_button2Text = new Text[2];

	PURPOSE_STATUS m_status;
	Animator m_anim;
	PurposeWindowSePlay m_sePlay;
	/// <summary>
	/// 0 means no choice yet; 1 and 2 stand for the first and second buttons.
	/// </summary>
	int m_select;

	public void SetSePlay(PurposeWindowSePlay sePlay) {
		m_sePlay = sePlay;

	}

	// Start is called before the first frame update
	void Start() {
		m_button2 = transform.Find ("Button2Node").gameObject;
		for (int i = 0; i < 2; i++) {
			Transform child = m_button2.transform.Find ("Button2_" + i);
			m_button2Text[i] = child.Find ("Button2Text" + i).GetComponent<Text> ();
		}
		m_text = transform.Find ("Window").Find ("WindowText").GetComponent<Text> ();
		m_anim = GetComponent<Animator> ();
	}

	/// <summary>
	/// When buttonNum is 2, buttonText must hold at least two entries. Any other count hides the
	/// buttons and closes on touch.
	/// </summary>
	public void StartWindow(string text, int buttonNum = 0, string[] buttonText = null) {
		m_buttonNum = buttonNum;
		if (buttonNum == 2) {
			m_button2.SetActive (true);
			for (int i = 0; i < 2; i++) {
				m_button2Text[i].text = buttonText[i];
			}
		} else {
			m_button2.SetActive (false);
		}
		m_text.text = text;

		m_status = PURPOSE_STATUS.PURPOSE_STATUS_START_ANIM;
		m_select = 0;
		GetComponent<Animator> ().SetBool ("Start", true);
	}

	/// <summary>
	/// Returns -1 while open or animating. After closing it returns m_select - 1: 0 for the first
	/// button or a touch, 1 for the second. Before any window opens it returns 0 - 1 = -1.
	/// </summary>
	public int GetWindowSelectButton() {
		if (m_status == PURPOSE_STATUS.PURPOSE_STATUS_NON_INIT) {
			return m_select - 1;
		}
		return -1;
	}
	
	void Update() {
		switch(m_status) {
		case PURPOSE_STATUS.PURPOSE_STATUS_START_ANIM:
			AnimatorStateInfo info = m_anim.GetCurrentAnimatorStateInfo (0);
			// A normalized time of 1 or more means the current state has played through once.
			if (1.0f <= info.normalizedTime) {
				m_status = PURPOSE_STATUS.PURPOSE_STATUS_BUTTON_WAIT;
			}
			break;
		case PURPOSE_STATUS.PURPOSE_STATUS_BUTTON_WAIT:
			if (m_buttonNum == 0) {
				if (AliTouch.IsTouch ()) {
					if (m_sePlay != null) {
						m_sePlay (0);
					}
					m_select = 1;
					m_status = PURPOSE_STATUS.PURPOSE_STATUS_END_ANIM_INIT;
				}
			} else if (m_buttonNum == 2) {
				// m_select changes only through OnClickButton.
				if (m_select != 0) {
					m_status = PURPOSE_STATUS.PURPOSE_STATUS_END_ANIM_INIT;
				}
			}
			break;
		case PURPOSE_STATUS.PURPOSE_STATUS_END_ANIM_INIT:
			m_status = PURPOSE_STATUS.PURPOSE_STATUS_END_ANIM;
			GetComponent<Animator> ().SetBool ("Start", false);
			break;
		case PURPOSE_STATUS.PURPOSE_STATUS_END_ANIM:
			if (!m_anim.GetCurrentAnimatorStateInfo (0).IsName ("PurposeWindowExitAnim")) {
				m_status = PURPOSE_STATUS.PURPOSE_STATUS_NON_INIT;
			}
			break;
		}
	}

	public void OnClickButton0 () {
		OnClickButton (1);
    }

    public void OnClickButton1 () {
		OnClickButton (2);
	}

	/// <summary>
	/// Clicks outside the button-wait state are ignored, so taps during an animation cannot change
	/// the result. The sound callback gets 0 or 1.
	/// </summary>
	void OnClickButton(int num) {
		if (m_status == PURPOSE_STATUS.PURPOSE_STATUS_BUTTON_WAIT) {
			m_select = num;
			if (m_sePlay != null) {
				m_sePlay (num - 1);
			}
		}
	}
}
