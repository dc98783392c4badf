/*
 * Drives a door's digit dials. Each Text shows a digit from 0 to 9 that up and down buttons step
 * once on a short press and repeatedly while held. Every step wraps the digit, updates its text,
 * and has the DoorObject on the same GameObject restart its success timer and play a cursor sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class DoorClickEvent : MonoBehaviour
{
    private const float BUTTON_START_TIME = 0.5f;
    private const float BUTTON_FRAME_TIME = 0.1f;

    [SerializeField]
    private Text[] m_numberText;
    private int[] m_number;
    float m_buttonTimer = 0;
    private int m_buttonDown = -1;

    void Start()
    {
        m_number = new int[m_numberText.Length];
        for (int i = 0; i < m_number.Length; i++)
        {
            m_number[i] = 0;
        }
    }

    public int GetNumber(int no)
    {
        return m_number[no];
    }

    public void OnUDDown(int no)
    {
        m_buttonDown = no;
        m_buttonTimer = 0;
    }

    /// <summary>
    /// Button ids encode direction: with n digits, id i is up on digit i and n + i is down on digit
    /// i, so down on digit 1 of 3 is id 4.
    /// </summary>
    public void OnUDDown(int no, bool up)
    {
        if(up == false)
        {
            no += m_number.Length;
        }

        OnUDDown(no);
    }

    public void OnUDUp(int no)
    {
        if(m_buttonDown == no)
        {
            // A release before 0.5 s counts as a tap and steps once; after 0.5 s, the repeat in
            // Update has already done the stepping.
            if(m_buttonTimer < BUTTON_START_TIME)
            {
                UDMove();
            }

            m_buttonDown = -1;
        }
    }

    public void OnUDUp(int no, bool up)
    {
        if (up == false)
        {
            no += m_number.Length;
        }

        OnUDUp(no);
    }

    private void UDMove()
    {
        int no = m_buttonDown;

        if (m_buttonDown >= m_number.Length)
        {
            no = m_buttonDown - m_number.Length;
            m_number[no]--;
            if (m_number[no] < 0)
            {
                m_number[no] = 9;
            }
        }
        else
        {
            m_number[no]++;
            if (m_number[no] > 9)
            {
                m_number[no] = 0;
            }
        }

        m_numberText[no].text = string.Empty + m_number[no];

        DoorObject obj = GetComponent<DoorObject>();
        obj.ResetSuccessTimer();

        obj.PlayCursorSe();
    }

    void Update()
    {
        if (m_buttonDown >= 0)
        {
            float timer = m_buttonTimer + Time.deltaTime;
            if (timer >= BUTTON_START_TIME)
            {
                // Steps when the previous time lies before the start of the current 0.1 s slot.
                // Old 0.58 and new 0.61 give slot 1 and 0.58 - 0.6 < 0, so one step; old 0.61 and
                // new 0.64 give no step. At most one step happens per frame.
                int frame = (int)((timer - BUTTON_START_TIME) / BUTTON_FRAME_TIME);
                float frameTimer = m_buttonTimer - BUTTON_START_TIME - BUTTON_FRAME_TIME * frame;
                if (frameTimer < 0)
                {
                    UDMove();
                }
            }
            m_buttonTimer = timer;
        }
    }
}
