/*
 * Runs the in-race base-operation tutorial as a fixed sequence of stages held in euActiveUI.
 * ActiveCurUI opens the current stage's chapter UI through GamingScenceUIMgr, places the particle
 * ring over the matching control and pauses the race. DisableCurUI closes that chapter, moves
 * euActiveUI to the next stage and resumes racing. The stages run push, then jump three times,
 * then gravity or manual rotate depending on CFileData.bGravity, then the game presentation after
 * a five-second delay.
 */
using UnityEngine;

//this class is use to control user to effectively get familiar with the game operation.
public enum EuCurActiveUI
{
	enum_cur_active_ui_push = 0,
    enum_cur_active_ui_rotate,
	enum_cur_active_gravity_rotate,
	enum_cur_active_ui_jump = 3,
	enum_cur_active_ui_control_select,
	enum_cur_active_ui_game_presentation,
	enum_cur_active_ui_use_addspeedtool
}

public class CTutorialBaseOperation : MonoBehaviour {
	
	/// <summary>
	/// Cleared in OnDestroy only while it still points at this component, so a newer instance
	/// assigned in its own Awake is not wiped.
	/// </summary>
	public static CTutorialBaseOperation instance;
	public static bool  bLightUI;
	
	//record what's the current tutorail about the base operation
	public EuCurActiveUI euActiveUI;
	public bool bTouchJumpTutorial;
	public bool bRotateTutorial;
	public bool bGamePresentation;
    public bool bUseAddSpeedToolTutorial;
	
	GameObject oJumpFlag;
	
	GameObject oRingParent;
	GameObject oParticleRing;
	GameObject oTxtRemark;
	GameObject oCameraTutorial;
	/// <summary>
	/// Static, but reset to 0 in every Awake; DisableCurUI leaves the jump stage only when this is
	/// exactly 3.
	/// </summary>
	static int iJumpTutorialCount;
	
	//just one call, define by myself
	bool bActiveUI = true;
	
	void Awake()
	{
		instance = this;
		
		oRingParent = transform.FindChild("RingEffect").gameObject;
		iJumpTutorialCount = 0;
		
		// Iterating a Transform visits only its direct children, so only immediate children of
		// RingEffect are matched; any name not found leaves its field null.
		foreach (Transform child in oRingParent.GetComponentInChildren<Transform>()) {
			if(child.name.Equals("particleRing")){
				oParticleRing = child.gameObject;
			}else if(child.name.Equals("cameraTutorial")){
				oCameraTutorial = child.gameObject;
			}else if(child.name.Equals("textRemark")){
				oTxtRemark = child.gameObject;
			}
		}
	}
	
	void  OnDestroy ()
	{
		if (CTutorialBaseOperation.instance == this) {
			CTutorialBaseOperation.instance = null;
		}
	}
	
	string strPushRemark = string.Empty;
	string strRotate = "G   H";
	
	public void ActiveCurUI()
	{
		// bActiveUI makes this and DisableCurUI strictly alternate: a second show before a hide
		// does nothing.
		if(!bActiveUI){
			return;
		}
		bActiveUI = false;
		GamingScenceUIMgr.instance.ActiveTutorialUI();
		switch (euActiveUI) {
		case EuCurActiveUI.enum_cur_active_ui_push:
			GamingScenceUIMgr.instance.ActivePushChapterUI();
			oTxtRemark.guiText.text = strPushRemark;
			SetRingPos(CPlayer.m_oInstance.oGamingUI.GetPushBtnInScreenPos());
			break;
		case EuCurActiveUI.enum_cur_active_ui_rotate:
            bRotateTutorial = true;
			GamingScenceUIMgr.instance.ActiveRotateManualChapterUI();
			oTxtRemark.guiText.text = strRotate;
			SetRingPos(CPlayer.m_oInstance.oGamingUI.GetLeftBtnInScreenPos());
			break;
		case EuCurActiveUI.enum_cur_active_gravity_rotate:
			bRotateTutorial = true;
			oParticleRing.SetActiveRecursively(false);
			oTxtRemark.guiText.text = strRotate;
			GamingScenceUIMgr.instance.ActiveRotateGravityChapterUI();
			break;
		case EuCurActiveUI.enum_cur_active_ui_jump:
			// Counts each showing of the jump stage; the third showing brings it to 3.
			iJumpTutorialCount ++;
			oTxtRemark.guiText.text = string.Empty;
			bTouchJumpTutorial = true;
			oParticleRing.SetActiveRecursively(false);
			GamingScenceUIMgr.instance.ActiveJumpChapterUI();
			// oJumpFlag is assigned only here, so DisableJumpChapter needs the jump stage to have
			// been shown first.
			oJumpFlag = GamingScenceUIMgr.instance.objJumpChapterUI.transform.FindChild("JumpFlag").gameObject;
			break;
		case EuCurActiveUI.enum_cur_active_ui_control_select:
			GamingScenceUIMgr.instance.ActiveControlSelectChapterUI();
			oParticleRing.SetActiveRecursively(false);
			break;
		case EuCurActiveUI.enum_cur_active_ui_game_presentation:
			bGamePresentation = true;
			GamingScenceUIMgr.instance.ActiveGamePresentationChapterUI();
			GamingScenceUIMgr.instance.InactiveTutorialUI();
			break;
        case EuCurActiveUI.enum_cur_active_ui_use_addspeedtool:
            bUseAddSpeedToolTutorial = true;
            oTxtRemark.guiText.text = string.Empty;
            GamingScenceUIMgr.instance.ActiveUseAddSpeedToolChapterUI();
            SetRingPos(CPlayer.m_oInstance.oGamingUI.GetAddSpeedToolInScreenPos());
            break;
		}
		// Every stage pauses the race, the presentation included; only DisableCurUI sets it back
		// to racing.
		GameLogic.m_euRaceState = EuRaceState.racePause;
	}
	
	public void  DisableCurUI(){
		if(bActiveUI){
			return;
		}
		bActiveUI = true;
		switch(euActiveUI){
		case EuCurActiveUI.enum_cur_active_ui_push:
			GamingScenceUIMgr.instance.InactivePushChapterUI();
			euActiveUI = EuCurActiveUI.enum_cur_active_ui_jump;
			break;
		case EuCurActiveUI.enum_cur_active_ui_rotate:
			GamingScenceUIMgr.instance.InactiveRotateManualChapterUI();
			euActiveUI = EuCurActiveUI.enum_cur_active_ui_game_presentation;
			DlayShowGamePresentation();
			bRotateTutorial = false;
			break;
		case EuCurActiveUI.enum_cur_active_gravity_rotate:
			GamingScenceUIMgr.instance.InactiveRotateGravityChapterUI();
			euActiveUI = EuCurActiveUI.enum_cur_active_ui_game_presentation;
			DlayShowGamePresentation();
			bRotateTutorial = false;
			break;
		case EuCurActiveUI.enum_cur_active_ui_jump:
			GamingScenceUIMgr.instance.InactiveJumpChapterUI();
			// Example: at count 1 or 2 the stage stays on jump, so the next ActiveCurUI shows jump
			// again; at 3 the rotate stage is picked from the saved control mode.
			if(iJumpTutorialCount == 3){
				if(CFileData.bGravity){
					euActiveUI = EuCurActiveUI.enum_cur_active_gravity_rotate;
				}else{ 
					euActiveUI = EuCurActiveUI.enum_cur_active_ui_rotate;
				}
			}else{
				euActiveUI = EuCurActiveUI.enum_cur_active_ui_jump;
			}
			bTouchJumpTutorial = false;
			break;
		case EuCurActiveUI.enum_cur_active_ui_control_select:
			GamingScenceUIMgr.instance.InactiveControlSelectChapterUI();
			euActiveUI = EuCurActiveUI.enum_cur_active_ui_push;
			break;
		// The presentation and add-speed-tool stages leave euActiveUI unchanged, so a later
		// ActiveCurUI shows the same stage again.
		case EuCurActiveUI.enum_cur_active_ui_game_presentation:
			bGamePresentation = false;
			break;
        case EuCurActiveUI.enum_cur_active_ui_use_addspeedtool:
            GamingScenceUIMgr.instance.InactiveUseAddSpeedToolChapterUI();
            bUseAddSpeedToolTutorial = false;
            break;
		}
		GamingScenceUIMgr.instance.InactiveTutorialUI();
		GameLogic.m_euRaceState = EuRaceState.racing;
		GameLogic.fStartRacingTime = Time.time;
	}
	
	
	
	public void  DlayShowGamePresentation(){
		Invoke("ShowGamePresentation",5);
	}
	
	void ShowGamePresentation(){
		// While another stage keeps the race paused, this re-checks every 5 seconds; once the race
		// is not paused, the presentation is shown.
		if(GameLogic.m_euRaceState != EuRaceState.racePause){
			ActiveCurUI();
			return;
		}
		DlayShowGamePresentation();
	}
	
	public bool  IsDealCurUI(EuCurActiveUI curUI){
		return (euActiveUI == curUI);
	}
	
	void SetRingPos(Vector3 guitexturePos)
	{
		Vector3 ptPosition = guitexturePos;
		
		// Example: (0.5, 0.25) on an 800x480 screen becomes pixel (400, 120). The input z is the
		// depth from oCameraTutorial, and the world z is then forced to 3.
		ptPosition.x *= Screen.width;
		ptPosition.y *= Screen.height;
		
		Vector3 vtPos = oCameraTutorial.camera.ScreenToWorldPoint(ptPosition);
		vtPos.z = 3;
		oParticleRing.transform.position = vtPos;
	}
	
	/// <summary>
	/// These Disable* methods only close UI; they leave euActiveUI, bActiveUI and the race state as
	/// they are.
	/// </summary>
	public void  DisableJumpChapter ()
	{
		oJumpFlag.SetActiveRecursively(false);
		GamingScenceUIMgr.instance.InactiveJumpChapterUI();
		GamingScenceUIMgr.instance.InactiveTutorialUI();
	}
	
	public void  DisableGravityRotateChapter()
	{
		GamingScenceUIMgr.instance.InactiveRotateGravityChapterUI();
		GamingScenceUIMgr.instance.InactiveTutorialUI();
	}
	
	public void  DisableManualRotateChapter()
	{
		GamingScenceUIMgr.instance.InactiveRotateManualChapterUI();
		GamingScenceUIMgr.instance.InactiveTutorialUI();
	}
	
	public void  DisablePushChpater()
	{
		GamingScenceUIMgr.instance.InactivePushChapterUI();
		GamingScenceUIMgr.instance.InactiveTutorialUI();
	}
}
