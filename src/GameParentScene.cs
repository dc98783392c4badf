/*
 * Runs a quiz stage as a phase machine and serves as the hub that the quiz prefab and its items
 * call into. Update loads the stage's prefab asynchronously from Resources, places it under
 * MainCanvas, waits for it to report started, then fades in and waits while the player works.
 * Success and fail calls play their animation and pause the BGM until sound effects end. The
 * title, retry and next calls fade to black; then the stage objects are torn down, progress may be
 * saved, and the scene either goes to the title or reloads the same or the next stage.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameParentScene : ParentScene
{
    /// <summary>
    /// The values are spaced so that the steps between named phases are reached as name + 1 or name
    /// + 2, with m_phase++ moving through them.
    /// </summary>
    enum GAME_PARENT_SCENE_PHASE
    {
        GAME_PARENT_SCENE_INIT_PHASE = 0,
        GAME_PARENT_SCENE_BI_WAIT_PHASE = 10,
        GAME_PARENT_SCENE_WAIT_PHASE = 100,
        GAME_PARENT_SCENE_END_ANIM_WAIT_PHASE = 200,
        GAME_PARENT_SCENE_ALL_END_ANIM_WAIT_PHASE = 250,
        GAME_PARENT_SCENE_END_BO_WAIT_PHASE = 300,
        GAME_PARENT_SCENE_RETRY_BO_WAIT_PHASE = 400,
        GAME_PARENT_SCENE_NEXT_BO_WAIT_PHASE = 500,
    }

    private GAME_PARENT_SCENE_PHASE     m_phase;
    [SerializeField]
    private DetailWindow m_detailWindow = null;
    [SerializeField]
    private ItemList m_itemList = null;
    [SerializeField]
    private Fail m_Fail = null;
    [SerializeField]
    private Success m_Success = null;
    [SerializeField]
    private MenuButton m_menu = null;
    [SerializeField]
    private GameObject m_leftButton = null;
    [SerializeField]
    private GameObject m_rightButton = null;
    [SerializeField]
    private GameObject m_backButton = null;
    [SerializeField]
    private Text[] m_changeText = null;
    private QuizData m_quiz;
    /// <summary>
    /// Set only by a success and consumed during teardown, where it records the next stage as
    /// cleared and starts a save.
    /// </summary>
    private bool    m_successFlag = false;
    private ResourceRequest m_request;
    private GameObject m_quizObject;
    /// <summary>
    /// True from a success or fail sound until no sound effect is playing; teardown waits for it to
    /// clear.
    /// </summary>
    private bool m_bgmPause = false;
    /// <summary>
    /// Kept across reloads of this scene instance, so the info window opens at most once.
    /// </summary>
    private bool m_tuto;

    // Start is called before the first frame update
    new protected void Start()
    {
        base.Start();

        // Needs at least four Text entries; the last two show the same string.
        m_changeText[0].text = GlobalData.GetStringData("ST_MAIN001");
        m_changeText[1].text = GlobalData.GetStringData("ST_MAIN010");
        m_changeText[2].text = GlobalData.GetStringData("ST_MAIN009");
        m_changeText[3].text = GlobalData.GetStringData("ST_MAIN009");

        // The window calls this back to play the cancel sound when it is closed with its sound
        // flag set.
        m_detailWindow.SetCloseSePlayFunc(CancelSePlay);

        m_itemList.SetScene(this);

        m_phase = GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_INIT_PHASE;
    }

    public void MenuButtonClick()
    {
        SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_OK_NO);
        m_menu.MenuStart(this, true);
    }

    /// <summary>
    /// Maps stages 0 to 9 to a quiz resource suffix; for example, stage 2 gives 010, which is
    /// loaded as Quiz/Q010. Any other stage gives an empty string.
    /// </summary>
    private string GetNowQuizString()
    {
        string name = string.Empty;
        switch(GlobalData.GetStage())
        {
            case 0:
                name = "001";
                break;

            case 1:
                name = "004";
                break;

            case 2:
                name = "010";
                break;

            case 3:
                name = "007";
                break;

            case 4:
                name = "006";
                break;

            case 5:
                name = "005";
                break;

            case 6:
                name = "002";
                break;

            case 7:
                name = "009";
                break;

            case 8:
                name = "003";
                break;

            case 9:
                name = "008";
                break;
        }
        return name;
    }

    // Update is called once per frame
    void Update()
    {
        switch (m_phase)
        {
            case GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_INIT_PHASE:
                // Phase + 1 polls this request on each frame instead of blocking.
                m_request = Resources.LoadAsync("Quiz/Q" + GetNowQuizString());
                m_phase++;
                break;

            case GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_INIT_PHASE + 1:
                if(m_request.isDone == true)
                {
                    GameObject quiz = (GameObject)m_request.asset;
                    // The loaded asset is cast to GameObject and cloned under MainCanvas, and its
                    // QuizData component becomes the stage's quiz.
                    m_quizObject = Instantiate(quiz, GameObject.Find("MainCanvas").transform);
                    m_quiz = m_quizObject.GetComponent<QuizData>();
                    m_request = null;
                    m_phase++;
                }
                break;

            case GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_INIT_PHASE + 2:
                // Waits until the quiz reports that it has started before handing it this scene,
                // the menu and a zero-prefixed id, such as 0010 for stage 2.
                if (m_quiz.IsStart())
                {
                    m_quiz.SetScene(this, m_menu, "0"+GetNowQuizString());
                    SetLoadingVisible(false);
                    // The info window opens only when the clear stage is 0 and this instance has
                    // not shown it yet.
                    if (GlobalData.GetClearStage() == 0 && m_tuto == false)
                    {
                        m_tuto = true;
                        m_menu.InfoStart(this);
                    }
                    BWIn(0.5f);
                    m_phase = GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_BI_WAIT_PHASE;
                }
                break;

            case GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_BI_WAIT_PHASE:
                if (IsBWOIEnd() == true)
                {
                    m_phase = GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_WAIT_PHASE;
                }
                break;

            // Reached only after a success on stage 9 or later; once that success animation ends,
            // a two-button window is shown.
            case GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_ALL_END_ANIM_WAIT_PHASE:
                if (m_Success.IsEndAnim() == true)
                {
                    StartWindow(GlobalData.GetStringData("ST_GAME001"), 2, new string[] { GlobalData.GetStringData("ST_YES"), GlobalData.GetStringData("ST_NO") });
                    m_phase++;
                }
                break;

            case GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_ALL_END_ANIM_WAIT_PHASE + 1:
                int sel = GetWindowSelectButton();
                if (sel == 0)
                {
                    Application.OpenURL(GLOBAL_DATA_CONST.REVIEW_SITE);
                    m_phase = GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_END_ANIM_WAIT_PHASE;
                }
                else if (sel == 1)
                {
                    m_phase = GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_END_ANIM_WAIT_PHASE;
                }
                break;

            case GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_END_BO_WAIT_PHASE:
            case GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_RETRY_BO_WAIT_PHASE:
            case GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_NEXT_BO_WAIT_PHASE:
                // All three exits share the teardown, and each moves on to its own + 1 phase so
                // the final branch can still tell them apart.
                if (IsBWOIEnd() == true)
                {
                    SetLoadingVisible(true);
                    m_detailWindow.Reset();
                    m_itemList.Reset();
                    m_Fail.AnimReset();
                    m_Success.AnimReset();
                    m_phase++;
                }
                break;

            case GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_END_BO_WAIT_PHASE + 1:
            case GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_RETRY_BO_WAIT_PHASE + 1:
            case GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_NEXT_BO_WAIT_PHASE + 1:
                // Teardown waits until the detail window has finished closing and the paused BGM
                // has resumed, that is, until the success or fail sound is over.
                if(m_detailWindow.IsOpen() == false &&
                    m_bgmPause == false)
                {
                    Transform obj = GameObject.Find("ItemParent").transform;
                    // Every item under ItemParent is destroyed, together with the menu's answer
                    // content and the quiz clone.
                    for (int i = obj.childCount - 1; i >= 0; i--)
                    {
                        Destroy(obj.GetChild(i).gameObject);
                    }
                    m_menu.DestroyAnswerContent();
                    if (m_quizObject != null)
                    {
                        Destroy(m_quizObject);
                        m_quizObject = null;
                    }

                    if (m_successFlag)
                    {
                        // Clear progress is set to the stage after the current one; for example,
                        // clearing stage 3 stores 4. A save is then started.
                        GlobalData.SetClearStage(GlobalData.GetStage() + 1);
                        StartSaveData();
                        m_successFlag = false;
                    }

                    if (m_phase == GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_END_BO_WAIT_PHASE + 1)
                    {
                        NextScene(SCENE_NO.TITLE_SCENE_ID);
                        // Phase 302 matches no case, so the scene idles until the title scene
                        // replaces it.
                        m_phase++;
                    }
                    else
                    {
                        if (m_phase == GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_NEXT_BO_WAIT_PHASE + 1)
                        {
                            // Next advances the stage before looping back to INIT, which then
                            // loads the new stage's prefab; Retry reloads the same prefab.
                            GlobalData.SetStage(GlobalData.GetStage() + 1);
                        }
                        m_phase = GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_INIT_PHASE;
                    }
                }
                break;
        }

        // Checked on every frame after the switch: the BGM resumes as soon as no sound effect is
        // playing.
        if (m_bgmPause == true)
        {
            if (IsAllSePlay() == false)
            {
                m_bgmPause = false;
                BGMPause(false);
            }
        }
    }

    public void ToTitle()
    {
        // ToTitle, Retry and ToNext are accepted only while the stage is being played or after a
        // result animation, so presses during loading, fades or the final two-button window are
        // ignored.
        if  ((m_phase == GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_END_ANIM_WAIT_PHASE) ||
             (m_phase == GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_WAIT_PHASE)
            )
        {
            SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_OK_NO);
            BlackOut(0.5f);
            m_phase = GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_END_BO_WAIT_PHASE;
        }
    }

    public void Retry()
    {
        if ((m_phase == GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_END_ANIM_WAIT_PHASE) ||
             (m_phase == GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_WAIT_PHASE)
            )
        {
            BlackOut(0.5f);
            SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_OK_NO);
            m_phase = GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_RETRY_BO_WAIT_PHASE;
        }
    }

    public void ToNext()
    {
        if ((m_phase == GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_END_ANIM_WAIT_PHASE) ||
             (m_phase == GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_WAIT_PHASE)
            )
        {
            BlackOut(0.5f);
            SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_OK_NO);
            m_phase = GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_NEXT_BO_WAIT_PHASE;
        }
    }

    public void StartSuccessAnim()
    {
        // Only a stage that is still being played can succeed, so a success or fail call that
        // comes after a result is ignored.
        if(m_phase == GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_WAIT_PHASE)
        {
            m_phase = GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_END_ANIM_WAIT_PHASE;
            SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_SUCCESS_NO);
            BGMPause(true);
            m_bgmPause = true;
            // Stage 9 or later uses the second success animation followed by the two-button
            // window; earlier stages stop at END_ANIM_WAIT.
            if (GlobalData.GetStage() >= 9)
            {
                m_phase = GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_ALL_END_ANIM_WAIT_PHASE;
               m_Success.Anim2Start();
            }
            else
            {
                m_phase = GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_END_ANIM_WAIT_PHASE;
                m_Success.AnimStart();
            }
            m_successFlag = true;
        }
    }

    public void StartFailAnim()
    {
        if (m_phase == GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_WAIT_PHASE)
        {
            SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_FAIL_NO);
            BGMPause(true);
            m_bgmPause = true;
            m_phase = GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_END_ANIM_WAIT_PHASE;
            m_Fail.AnimStart();
            // A fail clears the flag, so teardown saves nothing.
            m_successFlag = false;
        }
    }

    public void StartDetailWindow(ItemObject obj)
    {
        m_detailWindow.StartWindow(obj);
    }

    public void CloseDetailWindow()
    {
        m_detailWindow.EndWindow(false);
    }

    public bool IsDetailWindow()
    {
        return m_detailWindow.IsDraw();
    }

    public bool IsDetailWindowOpen()
    {
        return m_detailWindow.IsOpen();
    }

    public void ChangeDetailWindowNG(bool ng)
    {
        m_detailWindow.ChangeCloseNG(ng);
    }

    public void SetItemList(ItemObject obj)
    {
        m_itemList.AddItemList(obj);
    }

    public void UnsetItemList(ItemObject obj)
    {
        m_itemList.DeleteItemList(obj);
    }

    public void ItemClick(Vector2 pos, ItemObject obj)
    {
        // While the detail window is open, including during its animations, clicks go to the
        // window, which acts only when fully open; otherwise they go to the quiz.
        if (m_detailWindow.IsOpen() == true)
        {
            m_detailWindow.ItemClick(pos, obj);
        }
        else
        {
            m_quiz.ItemClick(pos, obj);
        }
    }

    public void SetBgAnim(int no, string name)
    {
        m_quiz.SetBgAnim(no, name);
    }

    public T GetItemClass<T>() where T : ItemObject
    {
        return m_quiz.GetItemClass<T>();
    }

    public void StartWhiteOut(float timer)
    {
        WhiteOut(timer);
    }

    public void StartBlackOut(float timer)
    {
        BlackOut(timer);
    }

    public void StartBWIn(float timer)
    {
        BWIn(timer);
    }

    public bool CheckBWOIEnd()
    {
        return IsBWOIEnd();
    }

    public void OnLRButtonClick(bool left)
    {
        m_quiz.OnLRButtonClick(left);
    }

    public void OnBackButtonClick()
    {
        m_quiz.OnBackButtonClick();
    }

    public void SetLeftButtonActive(bool active)
    {
        m_leftButton.SetActive(active);
    }
    public void SetRightButtonActive(bool active)
    {
        m_rightButton.SetActive(active);
    }
    public void SetBackButtonActive(bool active)
    {
        m_backButton.SetActive(active);
    }

    public int GetHelpNo()
    {
        return m_quiz.GetHelpNo();
    }

    public void HelpDraw()
    {
        // Opens a message window with the help text whose number the quiz supplies.
        StartWindow(GlobalData.GetHelpStringData(GetHelpNo()));
    }

    public void CancelSePlay()
    {
        SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_CANCEL_NO);
    }
}
