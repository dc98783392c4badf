/*
 * A pick-up item whose list and detail images play an erase animation once Q008_Sara takes it via
 * StartErase. After erasing, clicking the detail raises it only if Q008_Cat has already succeeded.
 * That click also sets the draw-text flag that Q008_Sara and Quiz008 read. Closing the window
 * lowers it again.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Q008_CatFood : ItemObject
{
	private enum STATUS
	{
		STATUS_FIRST,

		STATUS_ERASE,
	}

	[SerializeField]
	private Text		m_text;

	private STATUS		m_status;
	private bool		m_drawText;

	void Start()
	{
		base.Start();

		m_text.text = GlobalData.GetStringData("ST_QUIZ006");
	}

	public bool IsDrawText()
	{
		return(m_drawText);
	}

	public void StartErase()
	{
		// Only the first call triggers the erase.
		if(m_status != STATUS.STATUS_FIRST){
			return;
		}

		m_listImage.GetComponent<Animator>().SetTrigger("Erase");
		m_detailImage.GetComponent<Animator>().SetTrigger("Erase");

		m_status = STATUS.STATUS_ERASE;
	}

	public override void OnClick()
	{
		PlayClickSe();

		m_mainImage.SetActive(false);

		StartItemList();
		StartDetailWindow();
	}		

	public override void UnsetDetailWindow()
	{
		if(m_status == STATUS.STATUS_ERASE){
			m_detailImage.GetComponent<Animator>().SetBool("Up", false);
		}

		base.UnsetDetailWindow();
	}

	public void OnDetailClick()
	{
		if(m_status != STATUS.STATUS_ERASE){
			return;
		}

		Q008_Cat cat = this.GetItemClass<Q008_Cat>();
		if(!cat.IsSuccess()){
			return;
		}

		m_drawText = true;
		PlayClickSe();

		m_detailImage.GetComponent<Animator>().SetBool("Up", true);
	}	

	void Update()
	{
	}
}
