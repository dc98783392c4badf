/*
 * A door item that opens the detail window on click. Once the dials have been left unchanged for
 * 0.7 seconds, it asks IsSuccess once and starts the success animation if the answer is true. The
 * base IsSuccess always returns false.
 */
using UnityEngine;

public class DoorObject : ItemObject
{
    private DoorClickEvent m_clickEvent;
    private bool m_detail;
    private float m_successTimer;

    // Start is called before the first frame update
    protected new void Start()
    {
        base.Start();

        m_clickEvent = GetComponent<DoorClickEvent>();
    }

    public override void OnClick()
    {
        PlayClickSe();
        StartDetailWindow();
        m_detail = true;
        m_successTimer = 0;
    }

    public override void UnsetDetailWindow()
    {
        m_detail = false;

        base.UnsetDetailWindow();
    }

    public void ResetSuccessTimer()
    {
        m_successTimer = 0;
    }

    public bool CheckNumber(int no, int num)
    {
        return m_clickEvent.GetNumber(no) == num;
    }

    protected virtual bool IsSuccess()
    {
        return false;
    }

    // Update is called once per frame
    protected new void Update()
    {
        // The timer stops once it reaches 0.7, so the check runs only once until ResetSuccessTimer
        // or another click arms it again.
        if (m_detail == true && m_successTimer < 0.7f)
        {
            m_successTimer += Time.deltaTime;

            if (m_successTimer >= 0.7f)
            {
                if (IsSuccess() == true)
                {
                    StartSuccessAnim();
                }
            }
        }

    }
}
