/*
 * Shows a pop-up panel that holds one item object, driven by an Animator bool named WindowIn and a
 * four-state status. StartWindow moves the item under the panel's inner background and starts the
 * open animation. Update polls the animation's normalised time to move from opening to open, and
 * from closing to closed, releasing the item at the end. EndWindow closes only a fully open
 * window. ChangeCloseNG can lock both opening and closing. ItemClick forwards taps inside the
 * panel to the shown item.
 */
using UnityEngine;

public class DetailWindow : MonoBehaviour
{
    public const int WINDOW_WIDTH = 496;

    /// <summary>
    /// WAIT means fully open; EndWindow, IsDraw and ItemClick act only in that state.
    /// </summary>
    enum DETAIL_STATUS
    {
        DETAIL_STATUS_NON = 0,
        DETAIL_STATUS_START_ANIM,
        DETAIL_STATUS_WAIT,
        DETAIL_STATUS_END_ANIM = 10,
    }

    public delegate void DetailWindowCloseSePlay();

    private Animator m_anim;
    private ItemObject m_obj;
    private DETAIL_STATUS m_status;
    private Transform m_objParent;
    /// <summary>
    /// While true, StartWindow and EndWindow return at once, so the window neither changes its item
    /// nor closes.
    /// </summary>
    private bool m_closeNG;
    private DetailWindowCloseSePlay m_seFunc;

    public void SetCloseSePlayFunc(DetailWindowCloseSePlay func)
    {
        m_seFunc = func;
    }

    // Start is called before the first frame update
    void Start()
    {
        // Items shown in the window are parented to this InnerBG transform through
        // SetDetailWindow.
        m_objParent = transform.Find("DetailWindow").Find("InnerBG");
        m_anim = GetComponent<Animator>();
        
    }

    /// <summary>
    /// m_closeNG is cleared first, otherwise EndWindow would return without closing. A window still
    /// opening is closed too.
    /// </summary>
    public void Reset()
    {
        m_closeNG = false;
        UnsetItemObject();
        if (m_status == DETAIL_STATUS.DETAIL_STATUS_START_ANIM)
        {
            m_status = DETAIL_STATUS.DETAIL_STATUS_WAIT;
        }
        EndWindow(false);
    }

    public void UnsetItemObject()
    {
        if (m_obj != null)
        {
            m_obj.UnsetDetailWindow();
            m_obj = null;
        }
    }

    /// <summary>
    /// Opening while already open swaps the shown item without replaying the open animation; opening
    /// while closing opens the window again.
    /// </summary>
    public void StartWindow(ItemObject obj)
    {
        if (m_closeNG == true)
        {
            return;
        }

        UnsetItemObject();
        m_obj = obj;
        obj.SetDetailWindow(m_objParent);

        if (m_status == DETAIL_STATUS.DETAIL_STATUS_NON || m_status == DETAIL_STATUS.DETAIL_STATUS_END_ANIM)
        {
            m_status = DETAIL_STATUS.DETAIL_STATUS_START_ANIM;
            GetComponent<Animator>().SetBool("WindowIn", true);
        }
    }

    public void EndWindow(bool se = false)
    {
        if (m_closeNG == true)
        {
            return;
        }

        // A window that is still opening or already closing is left as it is, and the optional
        // sound callback plays only when a close actually starts.
        if (m_status == DETAIL_STATUS.DETAIL_STATUS_WAIT)
        {
            if (se == true && m_seFunc != null)
            {
                m_seFunc();
            }

            m_status = DETAIL_STATUS.DETAIL_STATUS_END_ANIM;
            GetComponent<Animator>().SetBool("WindowIn", false);
        }
    }

    public bool IsOpen()
    {
        // True from the start of opening until the close animation has finished, so callers see a
        // closing window as still open.
        if (m_status != DETAIL_STATUS.DETAIL_STATUS_NON)
        {
            return true;
        }
        return false;
    }

    public bool IsDraw()
    {
        if (m_status == DETAIL_STATUS.DETAIL_STATUS_WAIT)
        {
            return true;
        }
        return false;
    }

    public void ChangeCloseNG(bool ng)
    {
        m_closeNG = ng;
    }

    public void ItemClick(Vector2 pos, ItemObject obj)
    {
        if (m_status == DETAIL_STATUS.DETAIL_STATUS_WAIT)
        {
            // Hit test against the panel rectangle: half the width and half the height, scaled by
            // localScale, around the panel's game-space position. For example, a 400-wide rect at
            // scale 0.5 gives a half width of 100, so with the centre at x 0 only an x strictly
            // between -100 and 100 counts.
            Vector2 dpos = AliTouch.ChageGamePos(m_objParent.gameObject);
            Rect rect = m_objParent.GetComponent<RectTransform>().rect;
            rect.width = rect.width * m_objParent.localScale.x / 2;
            rect.height = rect.height * m_objParent.localScale.y / 2;
            if (dpos.x - rect.width < pos.x && pos.x < dpos.x + rect.width &&
                dpos.y - rect.height < pos.y && pos.y < dpos.y + rect.height)
            {
                m_obj.ItemClick(0, pos, obj, true);
            }
        }
    }


    // Update is called once per frame
    void Update()
    {
        switch (m_status)
        {
            case DETAIL_STATUS.DETAIL_STATUS_START_ANIM:
                {
                    AnimatorStateInfo info = m_anim.GetCurrentAnimatorStateInfo(0);
                    // normalizedTime reaches 1 once the current state on layer 0 has played
                    // through one time.
                    if (info.normalizedTime >= 1f)
                    {
                        m_status = DETAIL_STATUS.DETAIL_STATUS_WAIT;
                    }
                }
                break;

            case DETAIL_STATUS.DETAIL_STATUS_END_ANIM:
                {
                    AnimatorStateInfo info = m_anim.GetCurrentAnimatorStateInfo(0);
                    if (info.normalizedTime >= 1f)
                    {
                        // The item is released only when the close animation ends, so it stays
                        // visible while the window slides out.
                        UnsetItemObject();
                        m_status = DETAIL_STATUS.DETAIL_STATUS_NON;
                    }
                }
                break;
        }
        
    }
}
