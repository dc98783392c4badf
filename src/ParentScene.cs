/*
 * Base scene behaviour that finds the fade, main scene camera, banner and message window objects
 * in Start and exposes wrappers over them for fades, ads, banners, music, sound effects, scene
 * changes and prompts. Each wrapper checks its reference for null and otherwise returns a fixed
 * fallback, so a scene without those shared objects still runs. Save data goes through AliFile and
 * GlobalData: StartLoadData begins a read that CheckLoadData polls each frame, and StartSaveData
 * writes the current GlobalData snapshot. Wrappers only reach the objects after Start has run.
 */
using UnityEngine;
using UnityEngine.UI;

public class ParentScene : MonoBehaviour {
	// プブリックな定数、変数であっても、変更しないように という意味で、かつ頭にgをつける
	public enum ALI_PLATFORM
	{
		ALI_PLATFORM_UNKNOWN,
		ALI_PLATFORM_WINDOWS,
		ALI_PLATFORM_ANDROID
	}
	public const ParentScene.ALI_PLATFORM g_Platform = ParentScene.ALI_PLATFORM.ALI_PLATFORM_ANDROID; 
	/// <summary>
	/// Passed to MyBanner.BannerStart as its first argument.
	/// </summary>
	public const string HTML_ID = "Escape001";

	public const bool m_debug = false;
	public const bool m_free = true;
	public const bool m_google = true;
	public const bool m_review = true;
	protected BOMatScript m_bo;
	protected MainSceneClass m_main_scene;
	protected PurposeWindow m_purposeWindow;
	protected AliFile m_file;
	protected MyBanner m_myBanner;
	
    /// <summary>
    /// Fade helpers default to half a second and do nothing when no BOMat object was found.
    /// </summary>
    protected void BWIn(float timer = 0.5f) {
        if (m_bo != null) {
            m_bo.In (timer);
        }
    }
    protected void BlackOut(float timer = 0.5f) {
        if (m_bo != null) {
            m_bo.BlackOut (timer);
        }
    }
    protected void WhiteOut(float timer = 0.5f) {
        if (m_bo != null) {
            m_bo.WhiteOut (timer);
        }
    }

	/// <summary>
	/// Reports true when there is no fade object, so callers that wait for a fade to end do not
	/// stall.
	/// </summary>
	public bool IsBWOIEnd(){
		if (m_bo != null) {
			return m_bo.IsEnd ();
		}
		return true;
	}

	protected void AdInit(){
		if (m_main_scene != null) {
			m_main_scene.AdInit (true, "YOUR_AD_APP_KEY", "YOUR_AD_ZONE_ID", "YOUR_AD_APP_SIGNATURE", string.Empty, string.Empty);
		}
	}

	public void BannerStart(){
        if (m_main_scene != null) {
            m_main_scene.BannerStart ();
        }
    }

    public void BannerStop() {
        if (m_main_scene != null) {
            m_main_scene.BannerStop ();
        }
    }

    public void MyBannerStart(){
        if (m_myBanner != null) {
            m_myBanner.BannerStart (HTML_ID, true, false);
        }
    }

    public void MyBannerStop() {
        if (m_myBanner != null) {
            m_myBanner.BannerStop ();
        }
    }

    /// <summary>
    /// Without a banner object this returns false while IsMyBannerSuccess returns true, so a caller
    /// polling both, such as the menu's ad phase, takes the success path.
    /// </summary>
    public bool IsMyBannerStop() {
        if(m_myBanner != null) {
            return m_myBanner.IsStop ();
        }
        return false;
    }

    public bool IsMyBannerSuccess() {
		if (m_myBanner != null) {
			return m_myBanner.IsSuccess ();
		}
        return true;
    }

	public void StartAd(){
		if (m_main_scene != null) {
			m_main_scene.StartAd ();
		}
	}

	/// <summary>
	/// With no main scene both IsStopAd and IsSuccessAd return true, so an ad poll ends at once as
	/// a successful ad.
	/// </summary>
	public bool IsStopAd(){
		if (m_main_scene != null) {
			return m_main_scene.IsStopAd ();
		}
		return true;
	}

	public bool IsSuccessAd(){
		if (m_main_scene != null) {
			return m_main_scene.IsSuccessAd ();
		}
		return true;
	}

    protected void NextScene(SCENE_NO scene) {
        if (m_main_scene != null) {
            m_main_scene.NextScene (GetSceneString (scene));
        }
    }

	protected void SetLoadingVisible(bool visible) {
		if (m_main_scene != null) {
			m_main_scene.SetLoadingVisible (visible);
		}
	}

	public bool IsBGMPlay() {
		if (m_main_scene != null) {
			return m_main_scene.IsBGMPlay ();
		}
		return false;
	}

    public void BGMPlay(int no) {
        if (m_main_scene != null) {
            m_main_scene.BGMPlay (no);
        }
    }

	public void BGMPlay(AudioClip clip){
		if (m_main_scene != null) {
			m_main_scene.BGMPlay (clip);
		}
	}

	public void BGMStop(){
		if (m_main_scene != null) {
			m_main_scene.BGMStop ();
		}
	}

	public void BGMPause(bool pause){
		if (m_main_scene != null) {
			m_main_scene.BGMPause (pause);
		}
	}

	public void SetBGMVolume(float vol) {
        if (m_main_scene != null) {
            m_main_scene.SetBGMVolume (vol);
        }
    }


	public bool IsSePlay(int no) {
		if (m_main_scene != null) {
			return m_main_scene.IsSePlay (no);
		}
		return false;
	}

    public bool IsAllSePlay() {
        if (m_main_scene != null) {
            return m_main_scene.IsAllSePlay ();
        }
        return false;
    }

    public void SEPlay(int no, AudioClip clip) {
        if (m_main_scene != null) {
            m_main_scene.SEPlay (no, clip);
        }
    }
	
	public void SEPlay(int no, GLOBAL_DATA_DEFINE seNo) {
        if (m_main_scene != null) {
            m_main_scene.SEPlay (no, (int)seNo);
        }
    }

    public bool SEPlay(AudioClip clip) {
        if (m_main_scene != null) {
            return m_main_scene.SEPlay (clip);
        }
        return false;
    }

	public bool SEPlay(GLOBAL_DATA_DEFINE seNo) {
        if (m_main_scene != null) {
            return m_main_scene.SEPlay ((int)seNo);
        }
        return false;
    }

    public void SetSEVolume(float vol) {
        if (m_main_scene != null) {
            m_main_scene.SetSEVolume (vol);
        }
    }
	
	/// <summary>
	/// Registered in Start as the window's sound callback: index 0 plays the OK sound and any other
	/// index plays the cancel sound.
	/// </summary>
	public void PurposeWindowSePlay(int no) {
        if (no == 0) {
            SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_OK_NO);
        } else {
            SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_CANCEL_NO);
        }
    }
    
	/// <summary>
	/// Clamps to 0..3, then sets vSyncCount one higher, so each setting waits that many vertical
	/// blanks per frame; a value of 5 clamps to 3 and gives vSyncCount 4, and -1 gives 1.
	/// </summary>
	public void SetFps(int fps){
		if (fps < 0) {
			fps = 0;
		} else if(fps >= 4){
			fps = 3;
		}
		GlobalData.SetFps (fps);
		QualitySettings.vSyncCount = fps + 1;
    }

	/// <summary>
	/// Only starts the read; CheckLoadData must be polled until it returns nonzero.
	/// </summary>
	protected void StartLoadData(){
		m_file = new AliFile ();
		m_file.LoadFileData (GLOBAL_DATA_CONST.SAVE_DATA_FILE_NAME);
	}

	/// <summary>
	/// Each save creates a new AliFile and replaces m_file with it.
	/// </summary>
	public void StartSaveData(){
		m_file = new AliFile ();
		m_file.SaveFileData (GLOBAL_DATA_CONST.SAVE_DATA_FILE_NAME, GlobalData.GetSaveBin ());
	}

	/// <summary>
	/// Returns 0 while the read is pending, 1 once it is done, and -1 if the bytes do not parse
	/// into SaveData. Null data also returns 1, leaving GlobalData as it was.
	/// </summary>
	protected int CheckLoadData(){
		if (m_file.IsEnd ()) {
			byte[] bin = m_file.GetData ();

			if(bin == null){
				return 1;
			}

			SaveData save = SaveData.SaveDataFromByte (bin);
			if (save == null) {
				return -1;
			} else {
				GlobalData.SetSaveData (save);
				return 1;
			}
		}
		return 0;
	}

	// Start is called before the first frame update
    protected void Start () {
        // A missing named object makes GetComponent throw, which lands in the catch.
        try {
            m_myBanner = GameObject.Find ("MyBannerCanvas").GetComponent<MyBanner> ();
            m_bo = GameObject.Find ("BOMat").GetComponent<BOMatScript> ();
            m_main_scene = GameObject.Find ("MainSceneCamera").GetComponent<MainSceneClass> ();
            m_purposeWindow = GameObject.Find ("PurposeWindow").GetComponent<PurposeWindow> ();
            // Hooks this class's window sound method into the window, which calls it when a choice
            // is made.
            m_purposeWindow.SetSePlay (new PurposeWindowSePlay (PurposeWindowSePlay));
        } catch (System.Exception) {
            // Clearing these sends the fade, ad, audio and window wrappers to their fallbacks.
            m_bo = null;
            m_main_scene = null;
            m_purposeWindow = null;
        }
	}
	
	public void StartWindow (string text, int buttonNum = 0, string[] buttonText = null) {
        if (m_purposeWindow != null) {
            m_purposeWindow.StartWindow (text, buttonNum, buttonText);
        }
    }

    /// <summary>
    /// Returns 1 when there is no window, which the menu treats as the second button and so closes
    /// its prompt.
    /// </summary>
    public int GetWindowSelectButton () {
        if (m_purposeWindow != null) {
            return m_purposeWindow.GetWindowSelectButton ();
        }
        return 1;
    }


    // Update is called once per frame
    void Update() {
	}

	/// <summary>
	/// Any scene id not listed maps to an empty string.
	/// </summary>
	private string GetSceneString(SCENE_NO scene){
		switch (scene) {
		case SCENE_NO.BOOT_SCENE_ID:
			return "BootScene";
		case SCENE_NO.TITLE_SCENE_ID:
			return "TitleScene";
		case SCENE_NO.GAME_MAIN_SCENE_ID:
			return "GameMainScene";
		case SCENE_NO.RANKING_SCENE_ID:
			return "RankingScene";
		case SCENE_NO.CREDIT_SCENE_ID:
			return "CreditScene";
		case SCENE_NO.HELP_SCENE_ID:
			return "HelpScene";
		}
		return string.Empty;
	}

	/// <summary>
	/// GameObject.Find returns null for an unknown name, so GetComponent then throws.
	/// </summary>
	public static void SetText(string nodeName, string textId){
		Text text = GameObject.Find (nodeName).GetComponent<Text> ();
		text.text = GlobalData.GetStringData (textId);
	}
}
