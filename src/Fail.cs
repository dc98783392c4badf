using UnityEngine;

/// <summary>
/// Guards keep the Start and End triggers alternating, so a repeat call does not queue an extra
/// trigger.
/// </summary>
public class Fail : MonoBehaviour
{
    public bool m_failStart;

    // Start is called before the first frame update
    void Start()
    {

    }

    public void AnimStart()
    {
        if (m_failStart == false)
        {
            GetComponent<Animator>().SetTrigger("Start");
            m_failStart = true;
        }
    }

    public void AnimReset()
    {
        if (m_failStart == true)
        {
            m_failStart = false;
            GetComponent<Animator>().SetTrigger("End");
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnButtonClick(int no)
    {
        
    }
}
