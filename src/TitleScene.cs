/*
 * Runs the title screen through a phase value that Update advances. Start hides the form button
 * unless the language is Japanese, shows the selected stage and jumps straight to phase 1. The
 * phase 1 pass in Update fades in, starts music and banners, then waits for buttons. A button
 * press fades to black, and once the fade ends Update moves to the scene chosen by the stored
 * button number. The left and right arrows cycle the stage between 0 and the lower of the cleared
 * stage and STAGE_MAX - 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class TitleScene : ParentScene {
	[SerializeField]
	private Text m_stageNumText;
	[SerializeField]
	private MenuButton m_menu;
	[SerializeField]
	private GameObject m_formButton;
	
	private enum TITLE_SCENE_PHASE : int{
		TITLE_SCENE_LOAD_WAIT_PHASE,				// ロード待ち
		TITLE_SCENE_BUTTON_WAIT_PHASE = 10,
		TITLE_SCENE_EXIT_BO_WAIT_PHASE = 100,
	};
	private HttpTime m_http;
	private TITLE_SCENE_PHASE m_phase;
	private int m_btnNo;
	private int m_setNo;
	// Use this for initialization
	protected void Start () {
		base.Start();
		if (AliLanguage.g_lang != AliLanguage.ALI_LANGUAGE.ALI_LANGUAGE_JA){
			m_formButton.SetActive(false);
		}
	
		SetText("StageText", "ST_TITLE004");
		m_setNo = GlobalData.GetClearStage();
		// Keeps the shown stage within range; e.g. a clear value of 12 becomes 9 and is displayed
		// as 10.
		if (m_setNo >= GLOBAL_DATA_CONST.STAGE_MAX)	m_setNo = GLOBAL_DATA_CONST.STAGE_MAX - 1;
		m_stageNumText.text = "" + (m_setNo + 1);

		m_http = GetComponent<HttpTime>();
		m_http.HttpRequest(false);

		GameObject.Find("ExitButton").SetActive(false);
		GameObject.Find("ExitImage").SetActive(false);

		m_phase = TITLE_SCENE_PHASE.TITLE_SCENE_LOAD_WAIT_PHASE + 1;
	}
	public void OnTitleStart(){
		if (m_phase == TITLE_SCENE_PHASE.TITLE_SCENE_LOAD_WAIT_PHASE){
			m_phase++;
		}
	}
	
	// Update is called once per frame
	void Update () {
		switch (m_phase){
		case TITLE_SCENE_PHASE.TITLE_SCENE_LOAD_WAIT_PHASE + 1:
			SetLoadingVisible(false);
			if (!IsBGMPlay()){
				BGMPlay(0);
			}
			BWIn(0.5f);
			BannerStart();
			MyBannerStart();
			m_phase = TITLE_SCENE_PHASE.TITLE_SCENE_BUTTON_WAIT_PHASE;
			break;
		case TITLE_SCENE_PHASE.TITLE_SCENE_BUTTON_WAIT_PHASE:
			break;
		case TITLE_SCENE_PHASE.TITLE_SCENE_EXIT_BO_WAIT_PHASE:
			if (IsBWOIEnd()){
				BannerStop();
				MyBannerStop();
				switch (m_btnNo){
				case 0:
					GlobalData.SetStage(m_setNo);
					NextScene(SCENE_NO.GAME_MAIN_SCENE_ID);
					break;
				case 1:
					NextScene(SCENE_NO.RANKING_SCENE_ID);
					break;
				case 2:
					NextScene(SCENE_NO.CREDIT_SCENE_ID);
					break;
				case 3:
					NextScene(SCENE_NO.HELP_SCENE_ID);
					break;
				case 4:
					Application.Quit();
					break;
				}
				// Phase becomes 101, which no case matches, so navigation runs only once.
				m_phase++;
			}
			break;
		}
	}
	public void ButtonClick(int buttonNo){
		// Ignores presses during a fade or after a button has already been accepted.
		if (IsBWOIEnd() && m_phase == TITLE_SCENE_PHASE.TITLE_SCENE_BUTTON_WAIT_PHASE){
			SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_OK_NO);
			m_phase = TITLE_SCENE_PHASE.TITLE_SCENE_EXIT_BO_WAIT_PHASE;
			BlackOut(0.5f);
			m_btnNo = buttonNo;
		}
	}
	public void MenuButtonClick(){
		SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_OK_NO);
		m_menu.MenuStart(this, false);
	}
	public void LRButtonClick(bool left){
		if (left){
			m_setNo--;
			if (m_setNo < 0){
				m_setNo = GlobalData.GetClearStage();
				if (m_setNo >= GLOBAL_DATA_CONST.STAGE_MAX) m_setNo = GLOBAL_DATA_CONST.STAGE_MAX - 1;
			}
		}else{
			m_setNo++;
			// Wraps past the highest reachable stage; with clear stage 3, right from 3 goes to 0
			// and left from 0 returns to 3.
			if (m_setNo >= GLOBAL_DATA_CONST.STAGE_MAX || m_setNo > GlobalData.GetClearStage()) m_setNo = 0;
		}
		SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_CURSOR_NO);
		m_stageNumText.text = "" + (m_setNo + 1);
	}
	public void OnFormClick()
	{
		// Opens a fixed web form address through Application.OpenURL; Start hides this button for
		// languages other than Japanese.
		Application.OpenURL("https://docs.google.com/forms/d/e/YOUR_FORM_ID/viewform?usp=sf_link");
	}
}
