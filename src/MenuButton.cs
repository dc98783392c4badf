using UnityEngine;
using UnityEngine.UI;

public class MenuButton : MonoBehaviour {

	[SerializeField]
	GameObject m_bg;
	[SerializeField]
	GameObject m_bgmVolume;
	[SerializeField]
	GameObject m_seVolume;
	[SerializeField]
	GameObject m_bgmVolumeNon;
	[SerializeField]
	GameObject m_seVolumeNon;
    [SerializeField]
    GameObject m_adBg;
	[SerializeField]
	GameObject m_answerBG;
	[SerializeField]
	GameObject m_answerContent;
	[SerializeField]
	GameObject[] m_info;
	[SerializeField]
	Button m_helpButton;
    [SerializeField]
	Button m_answerButton;
	[SerializeField]
	Button m_helpPointButton;
	[SerializeField]
	Button m_titleButton;
	[SerializeField]
	Button m_retryButton;
	[SerializeField]
	GameObject m_reviewButton;
	[SerializeField]
	Text m_helpPointNum;
	[SerializeField]
	Text m_adNum;
	[SerializeField]
	Text[] m_infoText;
    [SerializeField]
    Text m_fpsText;
    [SerializeField]
    ScrollRect m_scrollRect;

    bool m_bgm;
	bool m_se;
	int m_fps;

	public enum MENU_RETURN{
		MENU_RETURN_NON,
		MENU_RETURN_RETURN,
		MENU_RETURN_TITLE,
		MENU_RETURN_RETRY
	};
	MENU_RETURN m_ret;

	enum MENU_PHASE{
		MENU_WAIT_PHASE,
        MENU_AD_WAIT_PHASE = 10,
        MENU_HELP_WAIT_PHASE = 100,
		MENU_HELP_AD_WAIT_PHASE = 110,
		MENU_ANSWER_WAIT_PHASE = 300,
		MENU_INFO_WAIT_PHASE = 200,
	};

	ParentScene m_scene;
	float m_timer;
	MENU_PHASE m_phase;
    
	public MENU_RETURN GetReturn(){
		return m_ret;
	}

    // Start is called before the first frame update
    void Start(){
		ParentScene.SetText ("HelpText", "ST_MENU004");
		ParentScene.SetText ("HelpMoiveText", "ST_MENU005");
		ParentScene.SetText ("HelpPointText", "ST_MENU010");
		ParentScene.SetText ("ReviewText", "ST_MENU006");
		ParentScene.SetText ("InfoText", "ST_MENU007");
		ParentScene.SetText ("BGMText", "ST_MENU008");
		ParentScene.SetText ("SEText", "ST_MENU009");
		ParentScene.SetText ("TitleText", "ST_MAIN009");
		ParentScene.SetText ("RetryText", "ST_MAIN001");
		ParentScene.SetText ("FpsText", "ST_MENU014");
		ParentScene.SetText ("AnswerText", "ST_MENU020");
		m_bg.SetActive(false);
        m_adBg.SetActive(false);
        for (int i = 0; i < m_info.Length; i++) {
			m_info [i].SetActive (false);
		}
		for (int i = 0; i < m_infoText.Length - 1; i++) {
			m_infoText [i].text = GlobalData.GetStringData ("ST_MENU0" + (11 + i));
		}
		m_infoText [m_infoText.Length - 1].text = GlobalData.GetStringData ("ST_MENU019");

	}

	public void MenuStart(ParentScene scene, bool game){
		m_scene = scene;
		m_ret = MENU_RETURN.MENU_RETURN_NON;
		m_helpButton.interactable = game;
		m_answerButton.interactable = game;
		m_retryButton.interactable = game;
		m_titleButton.interactable = game;
		m_helpPointButton.interactable = game;
		m_helpPointNum.text = string.Empty + GlobalData.GetHelpPoint ();
		
		m_bgm = GlobalData.GetBGM ();
		m_bgmVolume.SetActive (m_bgm);
		m_bgmVolumeNon.SetActive (!m_bgm);
		
		m_se = GlobalData.GetSE ();
		m_seVolume.SetActive (m_se);
		m_seVolumeNon.SetActive (!m_se);

		m_fps = GlobalData.GetFps ();
        SetFpsText();
        
        m_bg.SetActive(true);
    }

    void SetFpsText() {
        m_fpsText.text = GlobalData.GetStringData ("ST_MENU0" + (15 + GlobalData.GetFps()));
    }

	void StartSave(){
		m_scene.StartSaveData ();
		m_bgm = GlobalData.GetBGM ();
		m_se = GlobalData.GetSE ();
		m_fps = GlobalData.GetFps ();
	}

	// Update is called once per frame
	void Update () {
		switch (m_phase) {
        case MENU_PHASE.MENU_AD_WAIT_PHASE:
			m_adNum.text = string.Empty;
			m_adBg.SetActive(true);
			m_phase++;
            m_scene.StartAd();
			break;
        case MENU_PHASE.MENU_AD_WAIT_PHASE+1:
            if(m_scene.IsStopAd()){
                if(m_scene.IsSuccessAd()){
					m_phase = MENU_PHASE.MENU_WAIT_PHASE;
					GlobalData.AddHelpPoint();
					StartSave();
					m_helpPointNum.text = string.Empty + GlobalData.GetHelpPoint();
					m_adBg.SetActive(false);
					//広告の報酬
				} else {
					m_phase++;
					m_scene.BannerStart();
					m_scene.MyBannerStart();
                }
            }
			break;
		case MENU_PHASE.MENU_AD_WAIT_PHASE+2:
			if (m_scene.IsMyBannerSuccess ()) {
				m_timer = 0;
				m_phase++;
				m_adNum.text = string.Empty + (20 - (int)m_timer);
			} else if (m_scene.IsMyBannerStop ()) {
				m_scene.BannerStop();
				m_scene.MyBannerStop ();
				m_scene.StartWindow ("広告の読み込みに失敗しました。通信環境の良い所で再度行ってください。");
				m_adBg.SetActive (false);
				m_phase = MENU_PHASE.MENU_WAIT_PHASE;
			}
			break;
		case MENU_PHASE.MENU_AD_WAIT_PHASE+3:
			{
				int count1 = 20 - (int)m_timer;
				m_timer += Time.deltaTime;
				int count2 = 20 - (int)m_timer;
				if (count1 != count2) {
					if(count2 < 0){
						m_phase = MENU_PHASE.MENU_WAIT_PHASE;
						m_scene.BannerStop();
						m_scene.MyBannerStop();
						GlobalData.AddHelpPoint();
						m_helpPointNum.text = string.Empty + GlobalData.GetHelpPoint();
						StartSave();
						//指定秒数経過(自己広告の報酬)
						m_adBg.SetActive(false);
					} else {
						m_adNum.text = string.Empty + count2;
					}
				}
			}
			break;
			//選択分岐
		case MENU_PHASE.MENU_HELP_WAIT_PHASE:
		case MENU_PHASE.MENU_HELP_AD_WAIT_PHASE:
		case MENU_PHASE.MENU_ANSWER_WAIT_PHASE:
			{
				int select = m_scene.GetWindowSelectButton ();
				if (select == 0) {
					if (m_phase == MENU_PHASE.MENU_HELP_WAIT_PHASE) {
						int helpNo = ((GameParentScene)m_scene).GetHelpNo ();
						GlobalData.SetHelpFlag (helpNo);
						GlobalData.SubHelpPoint ();
						m_helpPointNum.text = string.Empty + GlobalData.GetHelpPoint ();
						StartSave ();
						((GameParentScene)m_scene).HelpDraw ();
						m_phase = MENU_PHASE.MENU_WAIT_PHASE;
					} else if (m_phase == MENU_PHASE.MENU_ANSWER_WAIT_PHASE) {
						GlobalData.SetAnswerFlag (GlobalData.GetStage());
						GlobalData.SubHelpPoint ();
						m_helpPointNum.text = string.Empty + GlobalData.GetHelpPoint ();
						StartSave ();
						m_answerBG.SetActive (true);
						m_phase = MENU_PHASE.MENU_WAIT_PHASE;
					} else {
						m_phase = MENU_PHASE.MENU_AD_WAIT_PHASE;
					}
				} else if (select == 1) {
					m_phase = MENU_PHASE.MENU_WAIT_PHASE;
				}
			}
			break;
		}
    }

	void SaveIfChanged(){
		if (m_bgm != GlobalData.GetBGM () || m_se != GlobalData.GetSE () || m_fps != GlobalData.GetFps()) {
			StartSave ();
		}
	}

	public void OnInfoClick(){
		if(MENU_PHASE.MENU_INFO_WAIT_PHASE <= m_phase && m_phase < (MENU_PHASE.MENU_INFO_WAIT_PHASE + m_info.Length)){
			m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_OK_NO);
			m_phase++;
			int p = m_phase - MENU_PHASE.MENU_INFO_WAIT_PHASE;
			m_info [p - 1].SetActive (false);
			if (p >= m_info.Length) {
				m_phase = MENU_PHASE.MENU_WAIT_PHASE;
			} else {
				m_info [p].SetActive (true);
			}
		}
	}

	public void OnClick(int no){
		if (m_phase != MENU_PHASE.MENU_WAIT_PHASE) {
			return;
		}
		switch (no) {
		case 0: //戻る
			m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_CANCEL_NO);
			SaveIfChanged ();
			m_ret = MENU_RETURN.MENU_RETURN_RETURN;
			m_bg.SetActive (false);
			break;
		case 1: //ヘルプ
			m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_OK_NO);
			{
				int helpNo = ((GameParentScene)m_scene).GetHelpNo ();
				if (GlobalData.IsHelpFlag (helpNo)) {
					((GameParentScene)m_scene).HelpDraw ();
				} else {
					if (1 <= GlobalData.GetHelpPoint ()) {
						m_phase = MENU_PHASE.MENU_HELP_WAIT_PHASE;
						m_scene.StartWindow (GlobalData.GetStringData ("ST_MENU002"), 2, new string[] { GlobalData.GetStringData ("ST_YES"), GlobalData.GetStringData ("ST_NO") });
					} else {
						m_phase = MENU_PHASE.MENU_HELP_AD_WAIT_PHASE;
						m_scene.StartWindow (GlobalData.GetStringData ("ST_MENU003"), 2, new string[] { GlobalData.GetStringData ("ST_YES"), GlobalData.GetStringData ("ST_NO") });
					}
				}
			}
			break;
		case 2: //ポイントを取得
			m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_OK_NO);
            m_phase = MENU_PHASE.MENU_AD_WAIT_PHASE;
			break;
		case 3: //レビュー
			m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_OK_NO);
#if !UNITY_EDITOR
#if UNITY_ANDROID || UNITY_IOS
			Application.OpenURL (
				"https://play.google.com/store/apps/details?id=com.ValtaNor.Purple"
			);
#endif
#endif
			break;
		case 4: //インフォメーション
			m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_OK_NO);
			InfoStart (m_scene);
			break;
		case 5: //BGMボタン
			{
				bool bgm = !GlobalData.GetBGM ();
				GlobalData.SetBGM (bgm);
				m_bgmVolume.SetActive (bgm);
				m_bgmVolumeNon.SetActive (!bgm);
				m_scene.SetBGMVolume(bgm ? 1 : 0);
				m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_OK_NO);
			}
			break;
		case 6: //SEボタン
			{
				bool se = !GlobalData.GetSE ();
				GlobalData.SetSE (se);
				m_seVolume.SetActive (se);
				m_seVolumeNon.SetActive (!se);
				m_scene.SetSEVolume(se ? 1 : 0);
				m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_OK_NO);
			}
			break;
		case 7: //タイトルボタン
			SaveIfChanged ();
			m_ret = MENU_RETURN.MENU_RETURN_TITLE;
			m_bg.SetActive (false);
			((GameParentScene)m_scene).ToTitle ();
			break;
		case 8: //リトライボタン
			SaveIfChanged ();
			m_ret = MENU_RETURN.MENU_RETURN_RETRY;
			m_bg.SetActive (false);
			((GameParentScene)m_scene).Retry();
			break;
		case 9: //FPS
			{
				int fps = GlobalData.GetFps() + 1;
				if (fps >= 4) {
					fps = 0;
				}
				m_scene.SetFps (fps);
				SetFpsText ();
				m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_OK_NO);
			}
			break;

		case 10: //解答
			m_scrollRect.verticalNormalizedPosition = 1.0f;
			m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_OK_NO);
			if (GlobalData.IsAnswerFlag(GlobalData.GetStage())){
				m_answerBG.SetActive(true);
			} else{
				if (1 <= GlobalData.GetHelpPoint()) {
					m_phase = MENU_PHASE.MENU_ANSWER_WAIT_PHASE;
					m_scene.StartWindow (GlobalData.GetStringData ("ST_MENU021"), 2, new string[] { GlobalData.GetStringData ("ST_YES"), GlobalData.GetStringData ("ST_NO") });
				} else {
					m_phase = MENU_PHASE.MENU_HELP_AD_WAIT_PHASE;
					m_scene.StartWindow (GlobalData.GetStringData ("ST_MENU003"), 2, new string[] { GlobalData.GetStringData ("ST_YES"), GlobalData.GetStringData ("ST_NO") });
				}
			}
			break;
		}
	}

	public void InfoStart(ParentScene scene){
		m_scene = scene;
		m_phase = MENU_PHASE.MENU_INFO_WAIT_PHASE;
		m_info [0].SetActive (true);
	}
	
    public void OnAnswerBack(){
        m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_CANCEL_NO);
		m_answerBG.SetActive(false);
    }

	public void SetAnswerContent(Transform child){
		child.SetParent (m_answerContent.transform, false);
	}

	public void DestroyAnswerContent(){
		for (int i = m_answerContent.transform.childCount - 1; 0 <= i; i--) {
			Object.Destroy (m_answerContent.transform.GetChild (i).gameObject);
		
		}
	}
}
