using UnityEngine;


public class QuizBG : MonoBehaviour {
    /// <summary>
    /// Background numbers are set in the Inspector, default 0, and only read through the getters
    /// below.
    /// </summary>
    [SerializeField]
    int m_leftBg = 0;
    [SerializeField]
    int m_rightBg = 0;
    [SerializeField]
    int m_backBg = 0;

    // Use this for initialization
    void Start () {
    
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public int GetLeftBgNo()
    {
        return m_leftBg;
    }

    public int GetRightBgNo()
    {
        return m_rightBg;
    }

    public int GetBackBgNo()
    {
        return m_backBg;
    }


    public void SetParent(Transform parent)
    {
        // Passing false keeps the local position, rotation and scale relative to the new parent
        // instead of preserving world placement.
        transform.SetParent(parent, false);
    }

    public void SetAnimation(string name)
    {
        // Fires the Animator trigger parameter with this name.
        GetComponent<Animator>().SetTrigger(name);
    }
}
