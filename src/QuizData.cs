/*
 * Runs one quiz screen made of numbered background views and clickable items. Start gathers the
 * QuizBG children of "BG" and parks every view except the first under the scene's "BgParent". It
 * then gathers the ItemObject children of "Item", moves that container under "ItemParent" and sets
 * the flag that IsStart reports. SetScene needs those lists to be filled: it writes the answer
 * texts, passes the scene to each item and shows view 1. Views are numbered from 1, and a left,
 * right or back link of 0 or less means there is none, so the scene's arrow and back buttons
 * follow those links.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class QuizData : MonoBehaviour {
	protected GameParentScene m_scene;
	private List<QuizBG> m_bgList = new List<QuizBG>();
	private List<ItemObject> m_itemList = new List<ItemObject>();
	private Transform m_bgParent;
	private Transform m_bgEvacuateParent;
	/// <summary>
	/// Current view number, counted from 1: view n is m_bgList[n - 1].
	/// </summary>
	private int m_bgNo;
	private bool m_startEnd;

	public bool IsStart(){ return m_startEnd;}

	void OnDestroy(){
		m_scene = null;
		m_bgList = null;
		m_itemList = null;
		m_bgParent = null;
		m_bgEvacuateParent = null;
	}

	public void SetScene(GameParentScene scene, MenuButton menu, string answerId){
		m_scene = scene;
		Transform answerT = transform.Find("Answer");
		Transform textT = answerT.Find("Text");
		for (int i = 0; i < textT.childCount; ++i) {
			Text text = textT.GetChild(i).GetComponent<Text>();
			text.text = GlobalData.GetStringData("ST_ANSWER" + answerId + "_" + AliMain.AliNumberString(i + 1, 2, 10));
		}
		menu.SetAnswerContent(answerT);
		for (int i = 0;i < m_itemList.Count;i++){
			m_itemList[i].SetScene(scene);
		}
		ChangeBG(1);
	}

	// Use this for initialization
	void Start () {
		m_bgEvacuateParent = GameObject.Find("BgParent").transform;

		m_bgParent = transform.Find("BG");
		for (int i = 0;i < m_bgParent.childCount;i++){
			m_bgList.Add(m_bgParent.GetChild(i).GetComponent<QuizBG>());
		}
		for (int i = 0;i < m_bgList.Count;i++){
			if (i != 0){
				m_bgList[i].SetParent(m_bgEvacuateParent);
			}
		}
		Transform itemParent = transform.Find("Item");
		for (int i = 0;i < itemParent.childCount;i++){
			m_itemList.Add(itemParent.GetChild(i).GetComponent<ItemObject>());
			m_itemList[i].SetScene(m_scene);
		}
		itemParent.SetParent(GameObject.Find("ItemParent").transform);

		m_startEnd = true;
	}
	public void OnLRButtonClick(bool left){
		int no;
		if (left){
			no = m_bgList[m_bgNo - 1].GetLeftBgNo();
		}else{
			no = m_bgList[m_bgNo - 1].GetRightBgNo();
		}
		if (no > 0){
			m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_CURSOR_NO);
			ChangeBG(no);
		}
	}
	public void OnBackButtonClick(){
		int no = m_bgList[m_bgNo - 1].GetBackBgNo();
		if (no > 0){
			m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_CURSOR_NO);
			ChangeBG(no);
		}
	}
	private void ChangeBG(int no){
		m_bgNo = no;
		for (int i = 0;i < m_bgList.Count;i++){
			// Example: ChangeBG(3) keeps index 2 under m_bgParent, parks the others and sets
			// button visibility from view 3's links.
			if (i != no -1){
				m_bgList[i].SetParent(m_bgEvacuateParent);
			}else{
				m_bgList[i].SetParent(m_bgParent);
				int ret = m_bgList[m_bgNo - 1].GetLeftBgNo();
				m_scene.SetLeftButtonActive(ret > 0);
				ret = m_bgList[m_bgNo - 1].GetRightBgNo();
				m_scene.SetRightButtonActive(ret > 0);
				ret = m_bgList[m_bgNo - 1].GetBackBgNo();
				m_scene.SetBackButtonActive(ret > 0);
			}
		}
		for (int i = 0;i < m_itemList.Count;i++){
			if (no > 0){
				m_itemList[i].SetMain(no, m_bgList[no - 1].transform);
			}else{
				m_itemList[i].UnsetMain();
			}
		}
	}
	public void ItemClick(Vector2 pos, ItemObject obj){
		// Walks the items from last to first and stops at the first one that reports it handled
		// the click.
		for (int i = m_itemList.Count-1; i >= 0; i--){
			if (m_itemList[i].ItemClick(m_bgNo, pos, obj, false)){
				break;
			}
		}
	}
	public T GetItemClass<T>( ) where T : ItemObject
	{
		for (int i = 0;i < m_itemList.Count;i++){
			// Derived types also match; returns the first match, or null when there is none.
			if (m_itemList[i] is T){
				return (T)m_itemList[i];
			}
		}
		return null;
	}
	public void SetBgAnim(int no, string name){
		// Unlike ChangeBG, no here is a 0-based list index.
		m_bgList[no].SetAnimation(name);
	}
	// Update is called once per frame
	void Update () {
	}
	public virtual int GetHelpNo(){ return 0;}
}
