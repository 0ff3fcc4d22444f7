/*
 * Runs the stable screen as a lazily created singleton: it tracks which of six stalls the camera
 * faces and answers stat, price, unlock and equipment-upgrade queries for the horse in that stall.
 * A stall index becomes a horse id through g_arrHorseRealityID, which lists unlocked horses first
 * and locked ones after, each group in id order. InitData must run before navigation. Left and
 * Right only start animations (camera slide, door close and open, overlay fade), which
 * UpdateCameraPosAndDoor then advances each frame. SaveCameraData and
 * ResetCameraToNearHorseOfPlayer store and restore the camera and door state around leaving the
 * screen.
 */
using UnityEngine;

// 马厩左右或者到指定马马
public class ShiftHorseOp 
{
	/// <summary>
	/// Distance along z between neighbouring stalls on one wall, so one slide moves exactly one
	/// stall; for example, stall 0 at z 5.8 minus 4.7 gives stall 1 at z 1.1.
	/// </summary>
	const float CAMERA_OFF = 4.7f;
	/// <summary>
	/// Local y travel of a bar door between closed and open; the sign is flipped for stalls 4 and 5
	/// on the other wall.
	/// </summary>
	const float BAR_DOOR_OFF = 2.27f;
	
	public static bool bBuyHorseFlag = false;
	
	/// <summary>
	/// Scratch elapsed time, reused by each animation phase in UpdateCameraPosAndDoor within a
	/// single call.
	/// </summary>
	private float delTime;
	/// <summary>
	/// Static stall index (0 to 5 after SetCameraPosToTargetHorse clamps it), shared by every
	/// getter below as the row into g_arrHorseRealityID.
	/// </summary>
	public static int iCurHorseIndex;
	
	/// <summary>
	/// Camera z when the current slide began; the slide is computed from here rather than
	/// accumulated per frame.
	/// </summary>
	private float fStartOffPos;
	/// <summary>
	/// Signed slide length passed to OffCamera; UpdateCameraPosAndDoor negates it again for stalls
	/// 4 and 5.
	/// </summary>
	private float fOffLength;
	private bool bStartOff = false;
	private float fStartOffTime;
	
	
	//马厩门组
	public Transform[] transBarDoor;
	/// <summary>
	/// True while the current stall's door is rising; cleared when fOffTime has elapsed.
	/// </summary>
	private bool bOpenBarDoor = false;
	/// <summary>
	/// Door y at the start of the opening, the base the open offset is added to.
	/// </summary>
	private float fCurDoorOriPos;
	/// <summary>
	/// Previous stall's door y at the start of a slide, the base the close offset is subtracted
	/// from.
	/// </summary>
	private float fLastDoorOriPos;
	private float fOpenTime;
	private Vector3 vtCurDoorPos;
	private Vector3 vtLastDoorPos;
	
	//右上角星级图标的左右平移
	private Transform transBlackUI;
	/// <summary>
	/// Working copy of the overlay colour whose alpha is faded; fOriAlpha keeps the value to
	/// restore.
	/// </summary>
	private Color colorBlackUI;
	private float fOriAlpha;
	private bool bShiftBlackToTransparent = false;
	private float fStartShiftTime;
	
	
	public static ShiftHorseOp Instance = null;
	
	/// <summary>
	/// True for stalls 0 to 3; flips the sign of both the slide and the door opening for stalls 4
	/// and 5.
	/// </summary>
	private bool bLeftSideOfStable = true;
	/// <summary>
	/// Stall whose door closes during the next slide; -1 means there is none, and the door code
	/// skips it.
	/// </summary>
	private int iLastHorseIndex = -1;
	/// <summary>
	/// Length in seconds of every animation; the 2* factors in UpdateCameraPosAndDoor equal
	/// 1/fOffTime, so the two must change together.
	/// </summary>
	private float fOffTime = 0.5f;
	
	public bool bHaveOpenDoor = false;
	public float fStartOpenDoorTime;
	
	
	/// <summary>
	/// Snapshot written by SaveCameraData and read back by ResetCameraToNearHorseOfPlayer only when
	/// bSaveCameraAngle is set.
	/// </summary>
	private int SaveIndexHorse = 0;	
	private Vector3 SaveDoorPos;
	private Vector3 SaveCameraPos;
	private Vector3 SaveCameraAngle;
	public static bool bSaveCameraAngle = false;
	private bool SaveLeftSideOfStable = true;
	
	
	private EQUIP_NAME euCurUpdateEquip;
	
	private CGameData objGameData;
	
	//数值顺序排列与照顺序排好后的枚举相对应
	public static int[] g_arrHorseRealityID;
	public static bool bInitRealityId = false;
	/// <summary>
	/// Private, so GetInstance is the only way in; reads Camera.mainCamera, so a main camera must
	/// exist. With iLastHorseIndex at -1, the first slide closes no door.
	/// </summary>
	private ShiftHorseOp()
	{
		objGameData = CGameData.GetInstance();
		
		iCurHorseIndex = 0;
		
		//摆放圈内内侧的马匹
		if(iCurHorseIndex > 3)
			bLeftSideOfStable = false;
		
		iLastHorseIndex = iCurHorseIndex - 1;
		
		SaveIndexHorse = iCurHorseIndex;
		SaveDoorPos = Vector3.zero;
		SaveCameraPos = Camera.mainCamera.transform.position;
		SaveCameraAngle = Camera.mainCamera.transform.eulerAngles;
		SaveLeftSideOfStable = true;
		
		InitRealityId();
	}
	
	/// <summary>
	/// Two passes split ids into unlocked and locked lists, then copy them back to back. The
	/// bInitRealityId guard means later unlocks do not reorder the table unless the flag is cleared
	/// first.
	/// </summary>
	public static void InitRealityId()
	{
		if(bInitRealityId)
			return;
		bInitRealityId = true;
		g_arrHorseRealityID = new int[CFileData.HORSE_COUNT];
		int[] arrUnlockID = new int[CFileData.HORSE_COUNT];
		int[] arrLockeId = new int[CFileData.HORSE_COUNT];
		int _unlockCount = 0,_lockCount = 0;
		
		for(int i = 0; i < CFileData.HORSE_COUNT; i++)
		{
			if(CFileData.arrbHorseUnlock[i])
			{
				arrUnlockID[_unlockCount++] = i;
			}
			else
			{	
				arrLockeId[_lockCount++] = i;
			}
		}
		
		for(int i = 0; i < _unlockCount; i++)
		{
			g_arrHorseRealityID[i] = arrUnlockID[i];
		}
		
		for(int i = 0; i < _lockCount; i++)
		{
			g_arrHorseRealityID[_unlockCount+i] = arrLockeId[i];
		}
	}
	
	 /// <summary>
	 /// Creates the instance on first call and returns the same one afterwards.
	 /// </summary>
	 public static ShiftHorseOp GetInstance()
    {
        if (Instance == null)
            Instance = new ShiftHorseOp();
        return Instance;
    }
	
	/// <summary>
	/// One-based stall number for display.
	/// </summary>
	public int GetCurNumOfHorse()
	{
		return iCurHorseIndex+1;
	}
	
	public int GetRealityHorseID()
	{
		return g_arrHorseRealityID[iCurHorseIndex];
	}

	public int GetCurDoorIndex()
	{
		return iCurHorseIndex;
	}
	
	/// <summary>
	/// Copies the door array so later edits to the caller's array have no effect. Records the
	/// overlay's original alpha so the fade can restore it, then places the camera at the saved
	/// stall, which also starts opening that door. Left, Right and UpdateCameraPosAndDoor
	/// dereference these fields, so this must run first.
	/// </summary>
	public void InitData(Transform[] tranDoor, Transform transShiftUi)
	{
		transBarDoor = new Transform[tranDoor.Length];
		for(int i = 0; i < tranDoor.Length; i++)
			transBarDoor[i] = tranDoor[i];
		
		transBlackUI = transShiftUi;
		colorBlackUI = transBlackUI.gameObject.guiTexture.color;
		fOriAlpha = colorBlackUI.a;
		
		//初始化时直接定位到相应的马厩位置
		SetCameraPosInLastSelectHorse();
	}
	
	public bool IsLeft()
	{
		// Refuses while any slide, door or fade animation runs, so a new switch cannot overwrite
		// state still in use.
		return !bStartOff && !bOpenBarDoor && !bShiftBlackToTransparent && iCurHorseIndex>0;
	}
	
	//专为马厩页处理的右转按钮需求
	public bool IsShowRightBtnShop()
	{
		return (iCurHorseIndex < 5);
	}
	
	//马厩页的按钮显示需求
	public bool IsShowRightBtn()
	{
		// Hides the button when the stall index equals iTotalHorseCount - 1.
		return iCurHorseIndex != objGameData.iTotalHorseCount-1;
	}
	
	public bool IsShowLeftBtn()
	{
		return (iCurHorseIndex >= 1);
	}
	
	/// <summary>
	/// 保存摄像机与马厩更新之间的数据
	/// </summary>
	public void SaveCameraData()
	{
		// The door position is captured as it is now, normally open, so restoring it reproduces
		// the open door exactly.
		bSaveCameraAngle = true;
		SaveIndexHorse = iCurHorseIndex;
		SaveDoorPos = transBarDoor[iCurHorseIndex].localPosition;
		SaveCameraPos = Camera.mainCamera.transform.position;
		SaveCameraAngle = Camera.mainCamera.transform.eulerAngles;
		SaveLeftSideOfStable = this.bLeftSideOfStable;
	}
	
	/// <summary>
	/// Both branches first drop the current door by the opening offset (minus 2.27 for stalls 0 to
	/// 3, plus 2.27 for 4 and 5). Only with a snapshot do they then restore stall, door and camera;
	/// otherwise they flag UiMain to reset on next entry.
	/// </summary>
	public void ResetCameraToNearHorseOfPlayer()
	{
		if(bSaveCameraAngle)
		{
			float flength = BAR_DOOR_OFF;
			if(iCurHorseIndex > 3)
			{	
				flength = -BAR_DOOR_OFF;
			}
			vtLastDoorPos = transBarDoor[iCurHorseIndex].localPosition;
			vtLastDoorPos.y = transBarDoor[iCurHorseIndex].localPosition.y - flength;
			transBarDoor[iCurHorseIndex].localPosition = vtLastDoorPos;
			
			iCurHorseIndex = SaveIndexHorse;
			transBarDoor[iCurHorseIndex].localPosition = SaveDoorPos;
			Camera.mainCamera.transform.position = SaveCameraPos;
			Camera.mainCamera.transform.eulerAngles = SaveCameraAngle;
		}
		else
		{
			//按照iCurHorseIndex的值重新定位摄像机与关闭门体
			float flength = BAR_DOOR_OFF;
			if(iCurHorseIndex > 3)
			{	
				flength = -BAR_DOOR_OFF;
			}
			vtLastDoorPos = transBarDoor[iCurHorseIndex].localPosition;
			vtLastDoorPos.y = transBarDoor[iCurHorseIndex].localPosition.y - flength;
			transBarDoor[iCurHorseIndex].localPosition = vtLastDoorPos;
			
			//重置下次进入时打开最后一次打开的门体
			UiMain.bResetDataOfCameraAndDoor = true;
			
		}	
		// Runs in both branches; without a snapshot this is the initial true or the last saved
		// side.
		bLeftSideOfStable = SaveLeftSideOfStable;
	}
	
	/// <summary>
	/// 当此标志位=true时从进入马厩起第一次点击切换按钮显示开门动画
	/// </summary>
	public void SetOpenDoorFlag()
	{
		bHaveOpenDoor = true;
	}
	
	/// <summary>
	/// Callers gate this with IsLeft, which requires an index above 0, so the decrement never goes
	/// below 0.
	/// </summary>
	public void Left()
	{
		bHaveOpenDoor = false;
		iLastHorseIndex = iCurHorseIndex--;
		// Going from stall 4 to 3 changes walls, so there is no slide: the camera jumps to stall
		// 3's pose (the same x and z as arrCameraX[3] and arrCameraZ[3]). The old door closes at
		// once, the new one starts opening, and the overlay fade runs.
		if(iCurHorseIndex == 3)	// 从右向左转
		{
			transBlackUI.gameObject.active = true;
			bShiftBlackToTransparent = true;
			fStartShiftTime = Time.time;
			
			bLeftSideOfStable = true;
			
			Camera.mainCamera.transform.position = new Vector3(-5.8f, 1.15f, -8.3f);
			Camera.mainCamera.transform.localEulerAngles = new Vector3(0.5f, 87.5f, 0);
			
			CloseLastDoorWithShift();
			OpenBarDoor();
		}
		else	//其他情况
		{
			// On stalls 0 to 3, a +4.7 z slide moves from stall 2 (z -3.6) to stall 1 (z 1.1); on
			// stall 5, the sign flip in the update gives -4.7 to reach stall 4.
			OffCamera(CAMERA_OFF);
		}
		// Time of the switch request, kept for callers; the animations use their own start times.
		fStartOpenDoorTime = Time.time;
	}
	
	public bool IsRight()
	{
		// Same animation gate as IsLeft, with 5 as the last stall.
		return !bStartOff && !bOpenBarDoor && !bShiftBlackToTransparent && iCurHorseIndex <5;
	}
	
	public void Right()
	{
		bHaveOpenDoor = false;
		iLastHorseIndex = iCurHorseIndex++;
		// Going from stall 3 to 4 changes walls; the pose matches arrCameraX[4] and arrCameraZ[4]
		// in SetCameraPosToTargetHorse.
		if(iCurHorseIndex == 4)	//从左向右转
		{
			transBlackUI.gameObject.active = true;
			bShiftBlackToTransparent = true;
			fStartShiftTime = Time.time;
			
			bLeftSideOfStable = false;
			
			Camera.mainCamera.transform.position = new Vector3(6f, 1.15f, -7.6f);
			Camera.mainCamera.transform.localEulerAngles = new Vector3(0.5f, 267.5f, 0);
			
			CloseLastDoorWithShift();
			OpenBarDoor();
		}
		else	//其他情况
		{
			OffCamera(-CAMERA_OFF);
		}
		fStartOpenDoorTime = Time.time;
	}
	
	/// <summary>
	/// Only records the start time and base position; UpdateCameraPosAndDoor moves the door over
	/// fOffTime.
	/// </summary>
	public void OpenBarDoor()
	{
		bOpenBarDoor = true;
		fOpenTime = Time.time;
		fCurDoorOriPos = transBarDoor[iCurHorseIndex].localPosition.y;
		vtCurDoorPos = transBarDoor[iCurHorseIndex].localPosition;
		
		bHaveOpenDoor = true;
	}
	
	/// <summary>
	/// Drops the current door instantly, with no animation, by the same side-dependent offset used
	/// elsewhere.
	/// </summary>
	public void CloseCurDoor()
	{
		float flength = BAR_DOOR_OFF;
		if(iCurHorseIndex > 3)
		{	
			flength = -BAR_DOOR_OFF;
		}
		vtLastDoorPos = transBarDoor[iCurHorseIndex].localPosition;
		vtLastDoorPos.y = transBarDoor[iCurHorseIndex].localPosition.y - flength;
		transBarDoor[iCurHorseIndex].localPosition = vtLastDoorPos;
	}
	
	public void ResetOpenDoorFlag()
	{
		bHaveOpenDoor = false;
	}
	
	/// <summary>
	/// Snapshots the camera z and the previous door's y so both can be driven from fixed bases over
	/// the same fOffTime.
	/// </summary>
	private void OffCamera(float length)
	{
		bStartOff = true;
		
		fOffLength = length;
		fStartOffPos = Camera.mainCamera.transform.position.z;
		fStartOffTime = Time.time;
		
		if(iLastHorseIndex >= 0)
		{	
			vtLastDoorPos = transBarDoor[iLastHorseIndex].localPosition;
			fLastDoorOriPos = vtLastDoorPos.y;
		}
	}
	
	/// <summary>
	/// Must be called every frame. The slide phase ends by calling OpenBarDoor, so on a same-wall
	/// switch the new door opens only after the camera arrives; the fade runs independently.
	/// </summary>
	public void UpdateCameraPosAndDoor()
	{
		float fOff = fOffLength;
		// The sign flip for stalls 4 and 5 makes the same OffCamera argument move the camera the
		// opposite way along z on that wall.
		if(!bLeftSideOfStable)
			fOff = -fOffLength;
			
		if(bStartOff)
		{
			float flength = BAR_DOOR_OFF;
			if(iLastHorseIndex > 3)
			{	
				flength = -BAR_DOOR_OFF;
			}
			
			
			// The door's local x and z are forced to fixed values, mirrored in x for stalls 4 and
			// 5, so only y comes from the snapshot.
			vtLastDoorPos.z = 0.743f;
			vtLastDoorPos.x = 2.105f;
			if(iLastHorseIndex > 3)
			{
				vtLastDoorPos.x = -vtLastDoorPos.x;
			}
			
			delTime = Time.time - fStartOffTime;
			// Past the duration, positions snap to the exact end values so rounding in the
			// frame-by-frame steps cannot leave a gap.
			if(delTime > fOffTime)
			{
				Camera.mainCamera.transform.position = new Vector3(Camera.mainCamera.transform.position.x, 
					Camera.mainCamera.transform.position.y, fStartOffPos+fOff);
				
				if(iLastHorseIndex >= 0)
				{	
					vtLastDoorPos.y = fLastDoorOriPos - flength;		
					transBarDoor[iLastHorseIndex].localPosition = vtLastDoorPos;
				}
				
				bStartOff = false;
				OpenBarDoor();
			}
			else
			{
				// Linear motion: at delTime 0.25 the camera has moved 2*4.7*0.25 = 2.35, half of
				// the slide.
				Camera.mainCamera.transform.position = new Vector3(Camera.mainCamera.transform.position.x, 
					Camera.mainCamera.transform.position.y, fStartOffPos+2*fOff*delTime);
				
				if(iLastHorseIndex >= 0)
				{	
					vtLastDoorPos.y = fLastDoorOriPos - 2*flength*delTime;		
					transBarDoor[iLastHorseIndex].localPosition = vtLastDoorPos;
				}
			}
		}
		
		if(bOpenBarDoor)
		{
			float flength = BAR_DOOR_OFF;
			// The sign follows the wall the camera is on, so doors on stalls 4 and 5 move toward
			// negative local y.
			if(!bLeftSideOfStable)
			{	
				flength = -BAR_DOOR_OFF;
			}
			
			vtCurDoorPos.z = 0.743f;
			vtCurDoorPos.x = 2.105f;
			if(iCurHorseIndex > 3)
			{
				vtCurDoorPos.x = -vtCurDoorPos.x;
			}
			
			delTime = Time.time - fOpenTime;
			if(delTime > fOffTime)
			{
				vtCurDoorPos.y = fCurDoorOriPos + flength;		
				transBarDoor[iCurHorseIndex].localPosition = vtCurDoorPos;
				
				bOpenBarDoor = false;
			}
			else
			{
				vtCurDoorPos.y = fCurDoorOriPos + 2*flength*delTime;		
				transBarDoor[iCurHorseIndex].localPosition = vtCurDoorPos;
			}
		}
		
		if(bShiftBlackToTransparent)
		{
			delTime = Time.time - fStartShiftTime;
			// At the end, the original alpha is restored before the overlay is hidden, so the next
			// crossing starts fully opaque again.
			if(delTime > fOffTime)
			{
				colorBlackUI.a = fOriAlpha;
				transBlackUI.gameObject.guiTexture.color = colorBlackUI;
				bShiftBlackToTransparent = false;
				transBlackUI.gameObject.active = false;
			}
			else
			{
				// Alpha falls by 0.5 per second, so over 0.5 seconds it drops by 0.25 from its
				// original value, not to zero.
				colorBlackUI.a = (fOriAlpha - 0.5f*delTime);
			}
			transBlackUI.guiTexture.color = colorBlackUI;
		}
		
	}
	
	/// <summary>
	/// 获取当前马的耐力
	/// </summary>
	/// <returns>耐力的百分比</returns>
	public float GetHorseStaminaPercent()
	{
		// Treats 250 as a full bar; a stamina of 125 gives 0.5.
		return (PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].fMaxStamina/250.0f);
	}
	
	public int GetHorseStamina()
	{
		return (int)PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].fMaxStamina;
	}
	
	/// <summary>
	/// 获取当前马的力量
	/// </summary>
	/// <returns>力量的百分比</returns>
	public float GetHorsePowerPercent()
	{
		// Displayed power is fInitPower*20 on the same 250 scale; an fInitPower of 5 gives a power
		// of 100 and 0.4.
		return (PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].fInitPower*20.0f/250.0f);
	}
	
	public int GetHorsePower()
	{
		return (int)(PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].fInitPower*20.0f);
	}
	
	/// <summary>
	/// 获取当前马的速度
	/// </summary>
	/// <returns>速度的百分比</returns>
	public float GetHorseSpeedPercent()
	{
		// Displayed speed is fInitSpeed*7; an fInitSpeed of 10 gives a speed of 70 and 0.28.
		return (PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].fInitSpeed*7.0f/250.0f);
	}
	
	public int GetHorseSpeed()
	{
		return (int)(PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].fInitSpeed*7.0f);
	}
	
	public int GetHorseStarCount()
	{
		return PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].iStarCount;
	}
	
	//获取马的装备等级
	public int GetHorseToolEquipLevel()
	{
		// Sums the four equipment levels from the CFileData table row of the current horse id.
		int iBackValue = 0;
		for(int i = 0;i<4;i++)
		{
			iBackValue += CFileData.arrEuipLevelHorse[g_arrHorseRealityID[iCurHorseIndex],i];
		}
		return iBackValue;
	}
	
	/// <summary>
	/// 获取马的购买价格
	/// </summary>
	/// <returns>购买价格</returns>
	public int GetHorseBuyPrice()
	{
		//当为提供优惠活动并且是灰马时返回一半的钱
		if(CFileData.bShowOfferTime&&g_arrHorseRealityID[iCurHorseIndex] == 2)
		{
			return (int)(PlayerHorseData.arrHorseInformation[2].iPrice*0.5f);
		}
		else	
			return PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].iPrice;
	}
	
	public string GetHorseName()
	{
		return ChinesizationHorseName(PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].strName);
	}
	
	public int GetUnLockLevelNum()
	{
		return PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].iUnlockLevelCount;
	}
	
	/// <summary>
	/// Gets the equip level.
	/// </summary>
	/// <returns>
	/// The equip level.
	/// </returns>
	/// <param name="euEuipName">
	/// Eu euip name.
	/// </param>
	public int GetEquipLevel(EQUIP_NAME euEuipName)
	{
		return objGameData.GetEquipLevelOfHorse(g_arrHorseRealityID[iCurHorseIndex], euEuipName);
	}
	
	/// <summary>
	/// 获取装备的升级护甲需要的钱数
	/// </summary>
	/// <returns>
	/// The equip update pay.
	/// </returns>
	/// <param name="euEuipName">
	/// Eu euip name.
	/// </param>
	public int GetEquipUpdatePay(EQUIP_NAME euEuipName)
	{
		// Only levels 0 to 4 index arisePrice, so a fully upgraded slot at level 5 returns -1.
		// Enum values outside the four cases fall through to 0.
		int Level = objGameData.GetEquipLevelOfHorse(g_arrHorseRealityID[iCurHorseIndex], euEuipName);
		if(Level < 0 || Level > 4)
			return -1;
		
		switch(euEuipName)
		{
		case EQUIP_NAME.enum_equip_rein:
			return PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseRein.arisePrice[Level];
		case EQUIP_NAME.enum_equip_saddle:
			return PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseSaddle.arisePrice[Level];
		case EQUIP_NAME.enum_equip_shoe:
			return PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseShoe.arisePrice[Level];
		case EQUIP_NAME.enum_equip_whip:
			return PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseWhip.arisePrice[Level];
		}
		
		return 0;
		
	}
	
	/// <summary>
	/// 获取指定装备的等级
	/// </summary>
	/// <returns>装备的等级</returns>
	/// <param name="equipName">装备的名称</param>
	public int GetEuipLevlOfHorse(EQUIP_NAME equipName)
	{
		return objGameData.GetEquipLevelOfHorse(g_arrHorseRealityID[iCurHorseIndex], equipName);
	}
	
	private int GetCurUpdateEquipHorseIndex()
	{
		for(int i = 0; i < CFileData.horseCount; i++)
		{
			for(int j = 0; j < 4; j++)
			{
				if(objGameData.GetEquipLevelOfHorse(i, (EQUIP_NAME)j) != 5)
				{
					euCurUpdateEquip = (EQUIP_NAME)j;
					return i;
				}
			}
		}
		euCurUpdateEquip = EQUIP_NAME.enum_equip_whip;
		return (CFileData.horseCount - 1);
	}
	
	/// <summary>
	/// 判断升级装备是否完成
	/// </summary>
	/// <returns>
	/// The finish update equip.
	/// </returns>
	/// <param name='equipName'>
	/// equip name.
	/// </param>
	public RES_MSG IsFinishUpdateEquip(EQUIP_NAME equipName)
	{
		// Performs the upgrade, not just a check: cap first, then price against coins, then
		// UpdateEquipOfHorse with the price, then stat growth.
		if(objGameData.GetEquipLevelOfHorse(g_arrHorseRealityID[iCurHorseIndex], equipName) >= 5)
			return RES_MSG.enum_man_level;
		
		int Price = GetEquipUpdatePay(equipName);
		if(Price <= objGameData.iTotalCoinCount)
		{
			objGameData.UpdateEquipOfHorse(g_arrHorseRealityID[iCurHorseIndex], equipName, Price);
			
			float ariseSpeedFactor = 0, ariseStaminaFactor = 0, arisePowerFactor = 0;
			
			switch(equipName)
			{
			case EQUIP_NAME.enum_equip_rein:
				ariseSpeedFactor = PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseRein.ariseSpeedFactor;
				arisePowerFactor = PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseRein.arisePowerFactor;
				ariseStaminaFactor = PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseRein.ariseStaminaFactor;
				break;
			case EQUIP_NAME.enum_equip_saddle:
				ariseSpeedFactor = PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseSaddle.ariseSpeedFactor;
				arisePowerFactor = PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseSaddle.arisePowerFactor;
				ariseStaminaFactor = PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseSaddle.ariseStaminaFactor;
				break;
			case EQUIP_NAME.enum_equip_shoe:
				ariseSpeedFactor = PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseShoe.ariseSpeedFactor;
				arisePowerFactor = PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseShoe.arisePowerFactor;
				ariseStaminaFactor = PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseShoe.ariseStaminaFactor;
				break;
			case EQUIP_NAME.enum_equip_whip:
				ariseSpeedFactor = PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseWhip.ariseSpeedFactor;
				arisePowerFactor = PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseWhip.arisePowerFactor;
				ariseStaminaFactor = PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseWhip.ariseStaminaFactor;
				break;
			}
			
			//四舍五入保留一位小数
			//力量的处理
			arisePowerFactor *= 10;
			arisePowerFactor = Mathf.RoundToInt(arisePowerFactor);
			arisePowerFactor *= 0.1f;
			//速度的处理
			ariseSpeedFactor *= 10;
			ariseSpeedFactor = Mathf.RoundToInt(ariseSpeedFactor);
			ariseSpeedFactor *= 0.1f;
			//耐力的处理
			ariseStaminaFactor *= 10;
			ariseStaminaFactor = Mathf.RoundToInt(ariseStaminaFactor);
			ariseStaminaFactor *= 0.1f;
			
			PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].fInitSpeed += ariseSpeedFactor; //速度
			PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].fInitPower += arisePowerFactor; 	//力量
			PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].fMaxStamina += ariseStaminaFactor;	//耐力
			
			return RES_MSG.enum_success;
		}
		
		return RES_MSG.enum_coin_not_enough;
	}
	
	/// <summary>
	/// 到指定马的处理
	/// </summary>
	/// <returns>
	/// The to level.
	/// </returns>
	public bool IsToLevel()
	{
		return objGameData.iMaxLevelNum >= GetUnLockLevelNum();
	}
	
	/// <summary>
	/// Checks run in order: already unlocked, level, then coins. The level check is waived for
	/// horse id 2 during the offer, and GetHorseBuyPrice applies the same discount.
	/// g_arrHorseRealityID is not rebuilt here.
	/// </summary>
	public RES_MSG UnlockHorse()
	{
		//if this one has be unlocked
		if(CFileData.arrbHorseUnlock[g_arrHorseRealityID[iCurHorseIndex]])
		{
			return RES_MSG.enum_have_deal;
		}
		
		//check the level is enough or not
		if(objGameData.iMaxLevelNum < GetUnLockLevelNum())
		{
			if(!(g_arrHorseRealityID[iCurHorseIndex]==2 && CFileData.bShowOfferTime)){
				return RES_MSG.enum_level_not_enough;
			}
		}
		
		//check the coin is enough or not
		if(objGameData.iTotalCoinCount < GetHorseBuyPrice())
		{
			return RES_MSG.enum_coin_not_enough;
		}
		
		//use coin and set the horse to unlock
		objGameData.unlockHorseComplete(g_arrHorseRealityID[iCurHorseIndex],GetHorseBuyPrice());
		
		return RES_MSG.enum_success;
	}

	/// <summary>
	/// 获取升级相关护甲附带的属性值
	/// </summary>
	/// <returns>升级获取的最终的属性值</returns>
	public string GetEquipUpdateValue(EQUIP_NAME euEquipName)
	{
		// Uses the display scaling of the getters (power*20, speed*7, stamina unscaled), rounds to
		// one decimal, and adds a line only for a positive rounded value. For example, a power
		// factor of 0.03 gives 0.6.
		float ariseSpeedFactor = 0, ariseStaminaFactor = 0, arisePowerFactor = 0;
		string strBackValue = string.Empty;
		switch(euEquipName)
		{
		case EQUIP_NAME.enum_equip_rein:
			arisePowerFactor = PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseRein.arisePowerFactor * 20;
			ariseSpeedFactor = PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseRein.ariseSpeedFactor * 7;
			ariseStaminaFactor = PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseRein.ariseStaminaFactor;
			break;
		case EQUIP_NAME.enum_equip_saddle:
			arisePowerFactor = PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseSaddle.arisePowerFactor * 20;
			ariseSpeedFactor = PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseSaddle.ariseSpeedFactor * 7;
			ariseStaminaFactor = PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseSaddle.ariseStaminaFactor;
			break;
		case EQUIP_NAME.enum_equip_shoe:
			arisePowerFactor = PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseShoe.arisePowerFactor * 20;//力量
			ariseSpeedFactor = PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseShoe.ariseSpeedFactor * 7;	//速度
			ariseStaminaFactor = PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseShoe.ariseStaminaFactor;	//耐力
			break;
		case EQUIP_NAME.enum_equip_whip:
			arisePowerFactor = PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseWhip.arisePowerFactor * 20;
			ariseSpeedFactor = PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseWhip.ariseSpeedFactor * 7;
			ariseStaminaFactor = PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseWhip.ariseStaminaFactor;
			break;
		}
		
		//四舍五入保留一位小数
		//力量的处理
		arisePowerFactor *= 10;
		arisePowerFactor = Mathf.RoundToInt(arisePowerFactor);
		arisePowerFactor *= 0.1f;
		if(arisePowerFactor > 0.005f)
		{	
			strBackValue = "g  e  + "+arisePowerFactor+"\n";
		}
		//速度的处理
		ariseSpeedFactor *= 10;
		ariseSpeedFactor = Mathf.RoundToInt(ariseSpeedFactor);
		ariseSpeedFactor *= 0.1f;
		if(ariseSpeedFactor > 0.005f)
		{	
			strBackValue += "c  d   + "+ariseSpeedFactor+"\n";
		}
		//耐力的处理
		ariseStaminaFactor *= 10;
		ariseStaminaFactor = Mathf.RoundToInt(ariseStaminaFactor);
		ariseStaminaFactor *= 0.1f;
		if(ariseStaminaFactor > 0.005f)
		{	
			strBackValue += "f  g   + "+ariseStaminaFactor+"\n";
		}
		
		return strBackValue;
	}
	
	//获取当前装备给马匹带来的力量提升
	public string GetEquipPowerOFFValue(EQUIP_NAME euEquipName)
	{
		// Unrounded, with a 0.1 threshold: a factor of 0.004 gives 0.08, so the result is empty;
		// 0.05 gives "+1".
		string strBackValue = "+";
		switch(euEquipName)
		{
		case EQUIP_NAME.enum_equip_rein:
			strBackValue = PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseRein.arisePowerFactor * 20 > 0.1f ?(strBackValue+PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseRein.arisePowerFactor * 20):string.Empty;
			break;
		case EQUIP_NAME.enum_equip_saddle:
			strBackValue = PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseSaddle.arisePowerFactor * 20 > 0.1f ? (strBackValue+PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseSaddle.arisePowerFactor * 20):string.Empty;
			break;
		case EQUIP_NAME.enum_equip_shoe:
			strBackValue = PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseShoe.arisePowerFactor * 20 > 0.1f ? (strBackValue+PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseShoe.arisePowerFactor * 20):string.Empty;
			break;
		case EQUIP_NAME.enum_equip_whip:
			strBackValue = PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseWhip.arisePowerFactor * 20 > 0.1f ? (strBackValue+PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseWhip.arisePowerFactor * 20):string.Empty;
			break;
		default:
			strBackValue = string.Empty;
			break;
		}
		
		return strBackValue;
	}
	
	//获取当前装备给马匹带来的速度提升
	public string GetEquipSpeedOFFValue(EQUIP_NAME euEquipName)
	{
		// Same pattern as the power version, with the *7 speed scale.
		string strBackValue = "+";
		switch(euEquipName)
		{
		case EQUIP_NAME.enum_equip_rein:
			strBackValue = PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseRein.ariseSpeedFactor * 7 > 0.1f ? (strBackValue+(PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseRein.ariseSpeedFactor * 7)):string.Empty;
			break;
		case EQUIP_NAME.enum_equip_saddle:
			strBackValue = PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseSaddle.ariseSpeedFactor * 7 > 0.1f ? (strBackValue+(PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseSaddle.ariseSpeedFactor * 7)):string.Empty;
			break;
		case EQUIP_NAME.enum_equip_shoe:
			strBackValue = PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseShoe.ariseSpeedFactor * 7 > 0.1f ? (strBackValue+(PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseShoe.ariseSpeedFactor * 7)):string.Empty;
			break;
		case EQUIP_NAME.enum_equip_whip:
			strBackValue = PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseWhip.ariseSpeedFactor * 7 > 0.1f ? (strBackValue+(PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseWhip.ariseSpeedFactor * 7)):string.Empty;
			break;
		default:
			strBackValue = string.Empty;
			break;
		}
		
		return strBackValue;
	}
	
	//获取当前装备给马匹带来耐力提升
	public string GetEquipStaminaOFFValue(EQUIP_NAME euEquipName)
	{
		// Same pattern, with stamina unscaled.
		string strBackValue = "+";
		switch(euEquipName)
		{
		case EQUIP_NAME.enum_equip_rein:
			strBackValue = PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseRein.ariseStaminaFactor > 0.1f ? (strBackValue+PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseRein.ariseStaminaFactor) :string.Empty;
			break;
		case EQUIP_NAME.enum_equip_saddle:
			strBackValue = PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseSaddle.ariseStaminaFactor > 0.1f ? (strBackValue+PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseSaddle.ariseStaminaFactor) :string.Empty;
			break;
		case EQUIP_NAME.enum_equip_shoe:
			strBackValue = PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseShoe.ariseStaminaFactor > 0.1f ? (strBackValue+PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseShoe.ariseStaminaFactor) :string.Empty;
			break;
		case EQUIP_NAME.enum_equip_whip:
			strBackValue = PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseWhip.ariseStaminaFactor > 0.1f ? (strBackValue+PlayerHorseData.arrHorseInformation[g_arrHorseRealityID[iCurHorseIndex]].horseWhip.ariseStaminaFactor) :string.Empty;
			break;
		default:
			strBackValue = string.Empty;
			break;
		}
		return strBackValue;
	}
	
	/// <summary>
	/// Instant close of the previous stall's door when changing walls, where there is no slide to
	/// animate it; the range check skips the -1 sentinel.
	/// </summary>
	private void CloseLastDoorWithShift()
	{
		float flength = BAR_DOOR_OFF;
		if(iLastHorseIndex > 3)
		{	
			flength = -BAR_DOOR_OFF;
		}
		
		if(iLastHorseIndex >= 0 && iLastHorseIndex <= 5)
		{
			vtLastDoorPos = transBarDoor[iLastHorseIndex].localPosition;
			vtLastDoorPos.y = vtLastDoorPos.y - flength;
			transBarDoor[iLastHorseIndex].localPosition = vtLastDoorPos;
		}
	}
	
	/// <summary>
	/// 设置请求购买马匹的马厩位置位置
	/// </summary>
	public void SetRequireBuyHorseIndex()
	{
		// Passes horseCount as a stall index; any value above 5 is clamped to the last stall.
		SetCameraPosToTargetHorse(CFileData.horseCount);
	}
	
	public void SetCameraPosInLastSelectHorse()
	{
		SetCameraPosToTargetHorse(CFileData.iLastSelectHorseIndex);	
	}
	
	/// <summary>
	/// Both the argument and the stored static are clamped, so 7 becomes 5 and -2 becomes 0 before
	/// the arrays are indexed.
	/// </summary>
	public void SetCameraPosToTargetHorse(int horseIndex)
	{
		iCurHorseIndex = horseIndex;
		
		// Stalls 0-3 line the left wall at x -5.8 and stalls 4-5 line the right wall at x 6.
		// Neighbours differ by CAMERA_OFF (4.7), so a slide lands exactly on the next stall.
		float[] arrCameraX = {-5.8f, -5.8f, -5.8f, -5.8f, 6f, 6f};
		float[] arrCameraZ = {5.8f, 1.1f, -3.6f, -8.3f, -7.6f, -2.9f};
		float fCameraY = 1.15f;
		
		if(iCurHorseIndex > 5)
			iCurHorseIndex = 5;
		else if(iCurHorseIndex < 0)
			iCurHorseIndex = 0;
		
		Camera.mainCamera.transform.position = new Vector3(arrCameraX[iCurHorseIndex], fCameraY, arrCameraZ[iCurHorseIndex]);
		
		// The walls face each other, so the two yaw values differ by exactly 180 degrees.
		if(iCurHorseIndex < 4)
			Camera.mainCamera.transform.localEulerAngles = new Vector3(0.5f, 87.5f, 0);
		else
			Camera.mainCamera.transform.localEulerAngles = new Vector3(0.5f, 267.5f, 0);
			
		// Marks the previous stall as the door for the next slide to close, then starts opening
		// the current door from wherever it stands.
		iLastHorseIndex = iCurHorseIndex - 1;
		OpenBarDoor();
		
		if(iCurHorseIndex > 3)
			bLeftSideOfStable = false;
		else
			bLeftSideOfStable = true;
	}
	
	/// <summary>
	/// 获取指定回合需要更新装备的马匹
	/// </summary>
	/// <returns>返回装备等级不是满的第一匹马主人装备的索引</returns>
	public EQUIP_NAME GetRequireUpEquipIndex()
	{
		// Returns the first of the four slots whose level is not 5; if all are 5 it returns
		// enum_equip_rein.
		for(int i = 0; i < 4; i++)
		{
			if(CFileData.arrEuipLevelHorse[g_arrHorseRealityID[iCurHorseIndex], i] != 5)
			{
				euCurUpdateEquip = (EQUIP_NAME)i;
				return euCurUpdateEquip;
			}
		}
		
		euCurUpdateEquip = EQUIP_NAME.enum_equip_rein;
		
		return euCurUpdateEquip;
	}
	
	/// <summary>
	/// 保存马厩数据给全局变量
	/// </summary>
	public void SavaSelectHorseIndex()
	{
		// Saves the stall index, not the horse id; SetCameraPosInLastSelectHorse reads it back
		// through iLastSelectHorseIndex.
		CFileData.SaveLastSelectHorseIndex(iCurHorseIndex);
	}
	
	/// <summary>
	/// 马名汉字化方法
	/// </summary>
	/// <returns>汉字化的马名</returns>
	/// <param name="name">需要汉字化的马名</param>
	private string ChinesizationHorseName(string name)
	{
		// Maps each known name to its display string; unknown names are returned unchanged. At
		// most one check can match, since each compares against a different literal.
		if(name.Equals("Barb"))
		{
			name = "X  1";	
		}
		if(name.Equals("Thoroughbreds"))
		{
			name = "X  2";
		}
		if(name.Equals("Arab"))
		{
			name = "X  3";
		}
		if(name.Equals("Hanoverian"))
		{
			name = "X  4";
		}
		if(name.Equals("Trakehner"))
		{
			name = "X  5";
		}
		if(name.Equals("APAH"))
		{
			name = "X  6";
		}
		return name;
	}
}
