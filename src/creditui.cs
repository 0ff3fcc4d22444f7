/*
 * Credits popup with one cancel button. Clicking it or pressing Escape clears UiCenter's
 * bDisplayChildUI and deactivates this object. That clear lets the settings screen underneath
 * respond to input again.
 */
using UnityEngine;

public class CreditUI : UI_Logic 
{
	/// <summary>
	/// Set in the inspector; findTransform adds the ClickButton to it.
	/// </summary>
	public GameObject	oCancel;
	private ClickButton	clickbtnCancel;
	
	void Start () 
	{	
		Init();
	}
    public override void findTransform()
	{
		//添加取消按键
		clickbtnCancel					= oCancel.AddComponent<ClickButton>();
		clickbtnCancel.m_iSign			= UI_Sign.CREDIT_UI_CANCEL;
		commonClickBtnDelegateSet(   clickbtnCancel);
	}
	
 	public override bool commonTouchButton( BaseButton baseObj )
    {
		switch(baseObj.m_iSign)
		{
            case UI_Sign.CREDIT_UI_CANCEL:
			{
				
			}break;	
		}
		// Always accepts, so the cancel button shows its pressed state.
		return true;
	}
	
	void Update( ) 
	{
        if ( InputAndroidEscape() ) 
		{		
			OnDealCancel( );
			return ;
		}
	}
	
	
	private void OnDealCancel()
	{		
		// Requires UiCenter.instance to exist; this clear is what re-enables UiCenter's Update and
		// touch handling.
		UiCenter.instance.bDisplayChildUI = false ;
		this.gameObject.SetActiveRecursively( false );
	}
	
    public override void commonClickButton( BaseButton baseObj )
	{
		switch(baseObj.m_iSign)
		{
            case UI_Sign.CREDIT_UI_CANCEL:
			{
				OnDealCancel( );
			}break;
		}
	}
	
	public override void commonDragButton(BaseButton baseObj )
    {
    }
	
	public override void commonLeaveButton(BaseButton baseObj )
    {
		switch(baseObj.m_iSign)
		{
            case UI_Sign.CREDIT_UI_CANCEL:
			{
				
			}break;
		}
	}
}
