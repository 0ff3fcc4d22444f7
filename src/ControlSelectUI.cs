/*
 * Control-mode selection panel shown before a race. Tapping the gravity or manual icon shows that
 * icon's flag and sets CFileData.bGravity. Tapping OK hides the panel, sets up the gaming UI,
 * saves the choice and moves the race to raceBefore. If the base-operation tutorial is not yet
 * complete, OK also starts it 4.1 seconds later.
 */
using UnityEngine;

//this class is use to select the control method
public class ControlSelectUI : UI_Logic {
	
	public static ControlSelectUI instance;
	GameObject oGamingUI;
	
	ClickButton clickbtnGravity;
	ClickButton clickbtnManual;
	ClickButton clickbtnOK;
	
	GameObject oGravityFlag;
	GameObject oManualFlag;
	
	void Awake(){
		instance = this;
		GamingScenceUIMgr.instance.ActiveTutorialUI();
		GamingScenceUIMgr.instance.InactiveTutorialUI();
	}
	
	void OnDestroy(){
		if(instance == this){
			instance = null;
		}
	}
	
	void Start () {
		Init();

		// Hides the flag of the mode not stored in CFileData.bGravity.
		if(CFileData.bGravity){
			oManualFlag.active = false;
		}else{
			oGravityFlag.active = false;
		}
		
		OnChinesization();
	}
	
	public override void  findTransform()
	{

		string sGravity = "gravityIcon";
		string sManual = "manualIcon";
		string sGravityFlag = "gravityFlag";
		string sManualFlag = "manualFlag";
		string sOK = "ok";

		
		// Iterating a Transform visits only its direct children. Each matched button gets a new
		// ClickButton with its own UI_Sign, which lets commonClickButton tell them apart.
		foreach (Transform child in transform.GetComponentInChildren<Transform>()) {
			if(sGravity.Equals(child.name)){
				clickbtnGravity = child.gameObject.AddComponent<ClickButton>();
				clickbtnGravity.m_iSign = UI_Sign.CONTROL_SELECT_UI_GRAVITY;
				commonClickBtnDelegateSet(clickbtnGravity);

			}else if (sManual.Equals(child.name)) {
				clickbtnManual = child.gameObject.AddComponent<ClickButton>();
				clickbtnManual.m_iSign = UI_Sign.CONTROL_SELECT_UI_MANUAL;
                commonClickBtnDelegateSet(clickbtnManual);
			
			}else if (sGravityFlag.Equals(child.name)) {
				oGravityFlag = child.gameObject;
			
			}
			else if (sManualFlag.Equals(child.name)) {
				oManualFlag = child.gameObject;
			
			}else if (sOK.Equals(child.name)) {
				clickbtnOK = child.gameObject.AddComponent<ClickButton>();
				clickbtnOK.m_iSign = UI_Sign.CONTROL_SELECT_UI_OK;
                commonClickBtnDelegateSet(clickbtnOK);
			
			}
		}
	}
	
	public override bool commonTouchButton(BaseButton baseObj)
    {
		return  true;
	}
	public override  void  commonClickButton(BaseButton baseObj)
    {
		switch(baseObj.m_iSign){
		case UI_Sign.CONTROL_SELECT_UI_GRAVITY:
			
			oGravityFlag.active = true;
			oManualFlag.active = false;
			// The choice is held only in memory here; CFileData.SaveControlSelect runs when OK is
			// pressed.
			CFileData.bGravity = true;
			
			break;
		case UI_Sign.CONTROL_SELECT_UI_MANUAL:
			
			oGravityFlag.active = false;
			oManualFlag.active = true;
			CFileData.bGravity = false;
			
			break;
		case UI_Sign.CONTROL_SELECT_UI_OK:
			
			gameObject.SetActiveRecursively(false);
			// oGamingUI is null on the first OK, so the gaming UI is initialized once per
			// component.
			if(oGamingUI == null){
				CTPCamera.m_oInstance.IninGamingUI();
				oGamingUI = UiPlayerGaming.instance.gameObject;
			}
			
			UiPlayerGaming.bRefreshControl = true;//play operate image
			CTPCamera.m_oInstance.bCompleteControlSelect = true;		
			CFileData.SaveControlSelect();
			GameLogic.m_euRaceState = EuRaceState.raceBefore;
			
			if(!CFileData.bCompleteBaseOperationOfTutorial){
				Invoke("EnableTutorial",4.1f);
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
	
	void EnableTutorial(){
		// Forces the push stage, the first of the tutorial sequence, before showing it.
		CTutorialBaseOperation.instance.euActiveUI = EuCurActiveUI.enum_cur_active_ui_push;
		CTutorialBaseOperation.instance.ActiveCurUI();
	}
	
	void OnChinesization(){
		transform.Find("textRemark").GetComponent<GUIText>().text = "^  _"; 
		transform.Find("textOK").GetComponent<GUIText>().text = "@  #";
	}
}
