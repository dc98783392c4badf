/*
 * Runs the startup sequence as a per-frame phase machine. Start initialises ads and global data;
 * Update then waits for the global data, starts loading saved data and acts on the load result.
 * One result shows a prompt whose first button starts a save and a fade-out; another result goes
 * straight on. The last step applies the stored sound and frame-rate settings and moves to the
 * title scene.
 */
using UnityEngine;

public class BootScene : ParentScene
{
    enum BOOT_SCENE_PHASE
    {
        BOOT_SCENE_INIT_PHASE = 0,
        BOOT_SCENE_LOAD_WAIT_PHASE = 1,

        BOOT_SCENE_END_CHECK_WAIT_PHASE = 50,
    }
    BOOT_SCENE_PHASE    m_phase;

    // Start is called before the first frame update
    protected new void Start()
    {
        base.Start();

        AdInit();
        GlobalData.Init();

        m_phase = BOOT_SCENE_PHASE.BOOT_SCENE_INIT_PHASE;
    }

    // Update is called once per frame
    private void Update()
    {
        switch (m_phase)
        {
            case BOOT_SCENE_PHASE.BOOT_SCENE_INIT_PHASE:
                if (GlobalData.IsLoad() == true)
                {
                    SetText("InitText", "ST_TITLE003");
                    StartLoadData();
                    m_phase++;
                }
                break;

            case BOOT_SCENE_PHASE.BOOT_SCENE_LOAD_WAIT_PHASE:
                // -1 hides the loading display, opens the prompt and fades in so it can be seen; 1
                // skips the prompt and jumps to phase 3; any other value keeps polling on the next
                // frame.
                int ret = CheckLoadData();
                if (ret == -1)
                {
                    SetLoadingVisible(false);
                    StartWindow(GlobalData.GetStringData("ST_BOOT001"));
                    m_phase++;
                    BWIn(0.5f);
                    break;
                }
                else if (ret == 1)
                {
                    m_phase = BOOT_SCENE_PHASE.BOOT_SCENE_LOAD_WAIT_PHASE + 2;
                    break;
                }
                break;

            case BOOT_SCENE_PHASE.BOOT_SCENE_LOAD_WAIT_PHASE + 1:
                if (GetWindowSelectButton() == 0)
                {
                    StartSaveData();
                    BlackOut(0.5f);
                    m_phase++;
                }
                break;

            case BOOT_SCENE_PHASE.BOOT_SCENE_LOAD_WAIT_PHASE + 2:
                if (IsBWOIEnd() == true)
                {
                    bool bgm = GlobalData.GetBGM();
                    // The stored settings are on/off flags, mapped to volume 1 or 0.
                    SetBGMVolume(bgm == true ? 1 : 0);
                    bool se = GlobalData.GetSE();
                    SetSEVolume(se == true ? 1 : 0);
                    SetFps(GlobalData.GetFps());

                    NextScene(SCENE_NO.TITLE_SCENE_ID);
                    // Phase 4 matches no case, so Update does nothing more once the scene change
                    // has been requested.
                    m_phase++;
                }
                break;
        }
    }
}
