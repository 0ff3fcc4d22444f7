/*
 * Full-screen tap target for the tutorial's game presentation. A tap on the blackBackground child
 * ends the current stage through CTutorialBaseOperation.DisableCurUI, which resumes racing, and
 * then hides this panel and removes the component.
 */
using UnityEngine;

public class EndGamePresentation : UI_Logic {
	
	GameObject oFullScreen;
	
	ClickButton clickbtnFullScreen;
	ClickButton clickbtnScreenDown;
	
	// Use this for initialization
	void Start () {
		
		oFullScreen = gameObject.transform.FindChild("blackBackground").gameObject;
		
		Init();
	}
	
	public override void  findTransform()
	{
		clickbtnFullScreen = oFullScreen.AddComponent<ClickButton>();
		clickbtnFullScreen.m_iSign = UI_Sign.GAME_PRESENTATION_UI_TOP;
    	commonClickBtnDelegateSet(clickbtnFullScreen);
	}
	
	public override bool commonTouchButton(BaseButton baseObj){
		
		switch (baseObj.m_iSign) {
		case UI_Sign.GAME_PRESENTATION_UI_TOP:
			break;
		}
		return true;
	}
	public override void commonClickButton(BaseButton baseObj){
		switch (baseObj.m_iSign) { 
		case UI_Sign.GAME_PRESENTATION_UI_TOP:
			// With no tutorial instance the tap does nothing and the panel stays up.
			if(CTutorialBaseOperation.instance != null){
				CTutorialBaseOperation.instance.DisableCurUI();
				gameObject.SetActiveRecursively(false);
				Destroy(this);
			}

			break;
		}
	}
	public override  void  commonDragButton(BaseButton baseObj)
    {
    }
	public override void commonLeaveButton(BaseButton baseObj)
    {
	}
}
