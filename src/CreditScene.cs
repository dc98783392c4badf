/*
 * Shows the credits screen. Start fills three labels from string keys, hides the loading display
 * and starts a 0.5-second fade-in. Update then steps through three phases: it waits for the fade
 * to end, waits for the back button, fades to black and, once that fade ends, loads the title
 * scene. Link buttons call OnLinkClick with an id. The back button calls OnBackClick, which only
 * sets a flag that Update reads.
 */
using UnityEngine;

public class CreditScene : ParentScene
{
    /// <summary>
    /// The values are spaced apart and Update always assigns phases by name, so new phases can be
    /// placed between them.
    /// </summary>
    enum CREDIT_SCENE_PHASE
    {
        CREDIT_SCENE_BI_WAIT_PHASE = 0,
        CREDIT_SCENE_BUTTON_WAIT_PHASE = 10,

        CREDIT_SCENE_EXIT_BO_WAIT_PHASE = 100,
    }

    private CREDIT_SCENE_PHASE m_phase;
    /// <summary>
    /// Set by OnBackClick and read by Update, so the fade-out always starts from the phase machine
    /// rather than from the UI callback.
    /// </summary>
    private bool m_backClick;

    // Start is called before the first frame update
    protected new void Start()
    {
        base.Start();

        SetText("PresentedText", "ST_CREDIT001");
        SetText("ImageText", "ST_CREDIT002");
        SetText("SoundText", "ST_CREDIT004");

        m_phase = CREDIT_SCENE_PHASE.CREDIT_SCENE_BI_WAIT_PHASE;

        SetLoadingVisible(false);
        BWIn(0.5f);
    }

    // Update is called once per frame
    private void Update()
    {
        switch (m_phase)
        {
            // Waits for the fade-in started in Start before any button is accepted.
            case CREDIT_SCENE_PHASE.CREDIT_SCENE_BI_WAIT_PHASE:
                if (IsBWOIEnd() == true)
                {
                    m_phase = CREDIT_SCENE_PHASE.CREDIT_SCENE_BUTTON_WAIT_PHASE;
                }
                break;

            case CREDIT_SCENE_PHASE.CREDIT_SCENE_BUTTON_WAIT_PHASE:
                if(m_backClick == true)
                {
                    // Changing the phase in the same step keeps BlackOut from being started again
                    // on later frames, while the flag stays set.
                    BlackOut(0.5f);
                    m_phase = CREDIT_SCENE_PHASE.CREDIT_SCENE_EXIT_BO_WAIT_PHASE;
                }
                break;

            case CREDIT_SCENE_PHASE.CREDIT_SCENE_EXIT_BO_WAIT_PHASE:
                if(IsBWOIEnd() == true)
                {
                    NextScene(SCENE_NO.TITLE_SCENE_ID);
                }
                break;
        }
    }

    /// <summary>
    /// Plays the confirm sound first, then casts the number supplied by the UI to a link id and
    /// opens that entry's web address with Application.OpenURL. A number that matches no case still
    /// plays the sound but opens nothing.
    /// </summary>
    public void OnLinkClick(int no)
    {
        SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_OK_NO);

        switch ((CREDIT_LINK_ID)no)
        {
            case CREDIT_LINK_ID.CREDIT_LINK_VALTANOR_ID:
                Application.OpenURL("https://www.studio.example");
                break;
            case CREDIT_LINK_ID.CREDIT_LINK_VALTANOR_TWITTER_ID:
                Application.OpenURL("http://www.twitter.com/ExampleStudio");
                break;
            case CREDIT_LINK_ID.CREDIT_LINK_AC_ID:
                Application.OpenURL("https://www.ac-illust.com");
                break;
            case CREDIT_LINK_ID.CREDIT_LINK_PIPOYA_ID:
                Application.OpenURL("http://artist-a.example/");
                break;
            case CREDIT_LINK_ID.CREDIT_LINK_RII_ID:
                Application.OpenURL("http://artist-b.example/font/");
                break;
            case CREDIT_LINK_ID.CREDIT_LINK_TYPE_LABO_ID:
                Application.OpenURL("http://www.type-labo.jp/");
                break;
            case CREDIT_LINK_ID.CREDIT_LINK_MINIKURU_ID:
                Application.OpenURL("http://www.artist-c.example/");
                break;
            case CREDIT_LINK_ID.CREDIT_LINK_KAKURE_ID:
                Application.OpenURL("http://artist-d.example/");
                break;
            case CREDIT_LINK_ID.CREDIT_LINK_KRACHWARE_ID:
                Application.OpenURL("http://artist-e.example/");
                break;
            case CREDIT_LINK_ID.CREDIT_LINK_ETORIE_ID:
                Application.OpenURL("http://artist-f.example/index.html");
                break;
            case CREDIT_LINK_ID.CREDIT_LINK_ILLUSTRAIN_ID:
                Application.OpenURL("http://illustrain.com/");
                break;
            case CREDIT_LINK_ID.CREDIT_LINK_SOZAI_GOOD_ID:
                Application.OpenURL("https://sozai-good.com/");
                break;
            case CREDIT_LINK_ID.CREDIT_LINK_NEKOBOLT_ID:
                Application.OpenURL("http://www.artist-g.example/");
                break;
            case CREDIT_LINK_ID.CREDIT_LINK_BACH_ID:
                Application.OpenURL("http://www.artist-h.example/");
                break;
            case CREDIT_LINK_ID.CREDIT_LINK_BASTET_TAIL_ID:
                Application.OpenURL("http://artist-i.example/");
                break;
            case CREDIT_LINK_ID.CREDIT_LINK_PR_MUSIC_ID:
                Application.OpenURL("http://artist-j.example");
                break;
            case CREDIT_LINK_ID.CREDIT_LINK_KOMORIDAIRA_ID:
                Application.OpenURL("http://artist-k.example/");
                break;
            case CREDIT_LINK_ID.CREDIT_LINK_FREE_SOUND_EFFECT_ID:
                Application.OpenURL("http://artist-l.example/");
                break;
            case CREDIT_LINK_ID.CREDIT_LINK_SE_LABO_ID:
                Application.OpenURL("https://soundeffect-lab.info/");
                break;
            case CREDIT_LINK_ID.CREDIT_LINK_SE_JITENN_ID:
                Application.OpenURL("https://sounddictionary.info/");
                break;
            case CREDIT_LINK_ID.CREDIT_LINK_THE_MATCHMAKERS_ID:
                Application.OpenURL("http://artist-m.example/index.html");
                break;
        }
    }

    public void OnBackClick()
    {
        // Clicks during the fade-in, or after the fade-out has begun, are ignored with no sound,
        // so the exit sequence starts only once.
        if (m_phase == CREDIT_SCENE_PHASE.CREDIT_SCENE_BUTTON_WAIT_PHASE)
        {
            SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_OK_NO);
            m_backClick = true;
        }
    }
}
