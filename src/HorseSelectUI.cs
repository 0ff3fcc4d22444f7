/*
 * Drives a stable screen where the player browses horses, reads their stats and equipment levels,
 * and pays coins to upgrade one of four equipment slots. HorseSelectUI binds named child objects
 * to click buttons and routes touch, click and leave events by each button's sign. It redraws
 * every bar, label and star from ShiftHorseOp and CGameData in SetHorseInformation.
 * ButtonUpDownState keeps static saved sizes so a pressed button group can shrink on touch and be
 * restored on leave; the down call has to come before the matching up call. Screen changes go
 * through ShiftUI, which locks input and runs a named method half a second later.
 */
using UnityEngine;

/// <summary>
/// Counts down while its object is active, then deactivates the object and all its children once a
/// second has passed.
/// </summary>
public class promptGeneralGreast : MonoBehaviour
{
    float fEndTime = 1f;
	
	// Update is called once per frame
	void Update ()
	{
        // The timer is reset as the object hides, so each showing lasts one second.
        fEndTime -= Time.deltaTime;
        if( fEndTime < 0 )
		{
			fEndTime = 1f;
			gameObject.SetActiveRecursively( false );
		}
	}
}


/// <summary>
/// Keeps one shared, static record of a pressed button group's original insets and of one text's
/// original scale, so only one group and one text can be held in the pressed state at a time.
/// </summary>
public class ButtonUpDownState
{
    /// <summary>
    /// Capacity of the saved-inset arrays; the loops index by btn.Length, so groups passed in are
    /// expected to hold at most four children.
    /// </summary>
    const int nLen = 4;
    const float fDownScale = 0.9f;
  
    /// <summary>
    /// World position of the child at index 1 before it was lifted; BtnUpState puts it back when
    /// bEquipUp is true.
    /// </summary>
    static Vector3 vtOriYellowPos;
    static float scale_x;
    static float scale_y;

    /// <summary>
    /// True between BtnDownState and BtnUpState, so a second press cannot overwrite the saved
    /// originals with already shrunk values.
    /// </summary>
    static bool bArrDown = false;
    static float[] arrLeft = new float[nLen];
    static float[] arrTop = new float[nLen];
    static float[] arrWidth = new float[nLen];
    static float[] arrHeight = new float[nLen];

    static bool bScale = false;

    /// <summary>
    /// Records each child's pixelInset, then shrinks the group. iSpecTextrue picks the one child
    /// that is only scaled in place, and left and top are the pressed button's own inset, used to
    /// offset the other children. Until BtnUpState runs, later calls do nothing.
    /// </summary>
    public static void BtnDownState( Transform[] btn, int iSpecTextrue, bool bLeftSide,
                                          float left, float top, bool bEquipUp )
    {
        if( bArrDown == false )
        {
            for( int i = 0; i < btn.Length; ++i )
            {
                arrLeft[i] = (btn[i]).gameObject.guiTexture.pixelInset.x;
                arrTop[i] = (btn[i]).gameObject.guiTexture.pixelInset.y;
                arrWidth[i] = (btn[i]).gameObject.guiTexture.pixelInset.width;
                arrHeight[i] = (btn[i]).gameObject.guiTexture.pixelInset.height;

                // Every child except iSpecTextrue is scaled by fDownScale and nudged by a fraction of
                // the anchor position. For example, with left = 200 and bLeftSide false, x moves right
                // by 10 pixels and width drops to 90%.
                if( i != iSpecTextrue )
                {
                	// The left-side branch shifts the other way and further: with left = 200, x
                	// moves left by 20.4 pixels. Both branches scale top and then add 2% of it;
                	// for top = 100 and a saved y of 100, the new y is 90 + 2 = 92.
                	if( bLeftSide == false )
					{
						( btn[i] ).gameObject.guiTexture.pixelInset = new Rect( arrLeft[i]+left*0.05f, arrTop[i]*fDownScale+top*0.02f, arrWidth[i]*fDownScale, arrHeight[i]*fDownScale );
					}
					else
					{
						( btn[i] ).gameObject.guiTexture.pixelInset = new Rect( arrLeft[i]-left*0.102f, arrTop[i]*fDownScale+top*0.02f, arrWidth[i]*fDownScale, arrHeight[i]*fDownScale );
						
					}

                    // Index 1 is also lifted by 0.005 in world y when bEquipUp is true, and its
                    // prior position is kept first. This only happens when iSpecTextrue is not 1.
                    if( i == 1 )
                    {
                        if( bEquipUp == true )
                        {
                            Vector3 vtPos = (btn[i]).gameObject.transform.position;
                            vtOriYellowPos = vtPos;
                            vtPos.y += 0.005f;
                            (btn[i]).gameObject.transform.position = vtPos;
                        }
                    }
                }
                else
                {	               
                    ( btn[i] ).gameObject.guiTexture.pixelInset = new Rect( arrLeft[i]*fDownScale, arrTop[i]*fDownScale, arrWidth[i]*fDownScale, arrHeight[i]*fDownScale );
                }
            }

            // Set only after the whole group is saved and shrunk, so BtnUpState restores from a
            // complete snapshot.
            bArrDown = true;
        }
        

    }

    /// <summary>
    /// Restores each child's inset from the snapshot and, for index 1, the saved world position. It
    /// relies on BtnDownState having filled the arrays for this same group.
    /// </summary>
    public static void BtnUpState( Transform[] btn, bool bEquipUp )
    {
        for( int i = 0; i < btn.Length; ++i )
        {
            ( btn[i] ).gameObject.guiTexture.pixelInset = new Rect( arrLeft[i], arrTop[i], arrWidth[i], arrHeight[i] );
            if( i == 1 )
            {
                if( bEquipUp == true )
                {
                    (btn[i]).gameObject.transform.position = vtOriYellowPos;
                }
            }
        }
        // Clearing the flag lets the next press take a fresh snapshot.
        bArrDown = false;

    }

    /// <summary>
    /// Shrinks the text's x and y scale to 90% once and keeps the originals; a scale of (1, 2)
    /// becomes (0.9, 1.8). Repeated calls before UpStateOfText leave it alone, so it never shrinks
    /// twice.
    /// </summary>
    public static void DownStateOfText( GUIText text )
    {
        if( bScale == false )
        {
            scale_x = text.transform.localScale.x;
            scale_y = text.transform.localScale.y;
            text.transform.localScale = new Vector3( scale_x*fDownScale, scale_y*fDownScale, text.transform.localScale.z );
            bScale = true;
        }
       

    }

    /// <summary>
    /// Puts back the x and y saved by DownStateOfText, keeps the current z, and rearms the shrink.
    /// </summary>
    public static void UpStateOfText( GUIText text )
    {
        text.transform.localScale = new Vector3( scale_x, scale_y, text.transform.localScale.z );
        bScale = false;
    }
}


public class HorseSelectUI : UI_Logic
{
    CAudio m_oAudio;
    
    public GameObject objOperateUiParent;
    public Texture textureSelect;
    public Texture textureNoSelect;
    public Transform[] childOfRein;
    public Transform[] childOfSaddle;
    public Transform[] childOfShoe;
    public Transform[] childOfWhip;
    public GUIText textSpeedValue;
    public GUIText textStaminaValue;
    public GUIText textPowerValue;
    public GUIText textHorseName;
    public GUIText textPay;

    private bool bActive = false;
    
    private ClickButton clickbtnBack;
    private ClickButton clickbtnLeft;
    private ClickButton clickbtnRight;
    private ClickButton clickbtnStore;
    private ClickButton clickbtnPay;
    private ClickButton clickbtnShoe;
	private ClickButton clickbtnRein;
    private ClickButton clickbtnSaddle;
    private ClickButton clickbtnWhip;
    private ClickButton clickbtnStart;

    /// <summary>
    /// Static refresh request read by Update. While it is true, the next frame redraws the screen,
    /// flags the horse sound and the door, then clears it. It starts true, so the first frame
    /// refreshes.
    /// </summary>
    public static bool bShow = true;
    /// <summary>
    /// The equipment slot currently highlighted; the pay action, level text and stat-change texts
    /// all act on this slot.
    /// </summary>
    private EQUIP_NAME equipName;
    
    public GameObject    SpeedOFF;
    public GameObject    PowerOFF;
    public GameObject    StaminaOFF;
    public GUIText       textRemark;
    public GameObject    widthOfBackgroundBar;
    public GUITexture    textureSpeed;
    public GUITexture    textureStamina;
    public GUITexture    texturePower;
    public GUIText       textLevelValue;
    public Transform[]   arrHorseStar;
    
    /// <summary>
    /// Full length of a stat bar in pixels; each stat bar is this value times a percent from
    /// ShiftHorseOp.
    /// </summary>
    private float width;
    private Rect rectOfStamina;
    private Rect rectOfSpeed;
    private Rect rectOfPower;

	/// <summary>
	/// Full height of an equipment level bar, scaled by that slot's level in SetHorseInformation.
	/// </summary>
	private float height;
    public GUITexture    heightEquipBackgroundBar;
    public GUITexture    textureRein;
    public GUITexture    textureSaddle;
    public GUITexture    textureShoe;
    public GUITexture    textureWhip;
    public GUIText       textCoin;
    public GUIText       textStar;
    private Rect         rectOfRein;
    private Rect         rectOfSaddle;
    private Rect         rectOfShoe;
    private Rect         rectOfWhip;
    
    private CGameData gameDataObj;
    private ShiftHorseOp shiftHorseObj;

    public GameObject oSmallCoinFlag;
    private Vector3 oriSmallCoinFlagScale;
    /// <summary>
    /// Pressed scale for the coin icon: the original scale with x and y replaced by -0.005 and z
    /// kept. commonTouchButton applies it and commonLeaveButton puts the original back.
    /// </summary>
    private Vector3 downSmallCoinFlagScale;

    /// <summary>
    /// Static and set only by a saddle click; it tells SetHorseInformation to move the tutorial
    /// particle from the saddle button to the pay button.
    /// </summary>
    static bool bClickEquip = false;
    
    /// <summary>
    /// In level 4 with the equipment tutorial unfinished, activates and then at once deactivates
    /// the tutorial UI. SetHorseInformation activates it again on each redraw while those
    /// conditions hold.
    /// </summary>
    void Awake()
    {
        if( ChooseLevel.m_iLevelNum == 4 && CFileData.bCompleteEquipUpTutorial == false )
        {
            DynamicLoadUI.instance.ActiveTutorialEquipUpUI();
            DynamicLoadUI.instance.InactiveTutorialEquipUpUI();
        }
    }

    void Start()
    {
        m_oAudio = CUIScenceAudio.instance;

        // CancelSelectedTexture and SelectedTexture below read clickbtnRein and the other slot
        // buttons that findTransform assigns, so those fields must be set by this point.
        Init();

        oriSmallCoinFlagScale = oSmallCoinFlag.transform.localScale;
        downSmallCoinFlagScale = oriSmallCoinFlagScale;
        downSmallCoinFlagScale.x = -0.005f;
        downSmallCoinFlagScale.y = -0.005f;

        gameDataObj = CGameData.GetInstance();
        shiftHorseObj = ShiftHorseOp.GetInstance();
        
        equipName = shiftHorseObj.GetRequireUpEquipIndex();        

		// Clears the rein highlight before marking the slot ShiftHorseOp asks to upgrade, so rein
		// does not stay marked when another slot is chosen.
		CancelSelectedTexture( EQUIP_NAME.enum_equip_rein );
		SelectedTexture( equipName );
        
		// Example: a 400-pixel background gives width 342, and a speed percent of 0.5 then draws a
		// 171-pixel bar.
		width = widthOfBackgroundBar.guiTexture.GetScreenRect().width*0.855f;
        // The three stat rects keep their inset position and height; SetHorseInformation replaces
        // only the width.
        rectOfStamina = new Rect( textureStamina.pixelInset.x, textureStamina.pixelInset.y, width, textureStamina.pixelInset.height );
        rectOfSpeed = new Rect( textureSpeed.pixelInset.x, textureSpeed.pixelInset.y, width, textureSpeed.pixelInset.height );
        rectOfPower = new Rect( texturePower.pixelInset.x, texturePower.pixelInset.y, width, texturePower.pixelInset.height );

		height = heightEquipBackgroundBar.guiTexture.GetScreenRect().height*0.85f;
        rectOfRein = new Rect( textureRein.pixelInset.x, textureRein.pixelInset.y, textureRein.pixelInset.width, height );
        rectOfSaddle = new Rect( textureSaddle.pixelInset.x, textureSaddle.pixelInset.y, textureSaddle.pixelInset.width, height );
        rectOfShoe = new Rect( textureShoe.pixelInset.x, textureShoe.pixelInset.y, textureShoe.pixelInset.width, height );
        rectOfWhip = new Rect( textureWhip.pixelInset.x, textureWhip.pixelInset.y, textureWhip.pixelInset.width, height );
        
        // Repeats the cancel-and-select step with a fresh GetRequireUpEquipIndex call; the same
        // step runs after switching horse.
        ShiftRequireUpEuip();

        // Fills every display once before the first Update, which redraws again while bShow is
        // true.
        SetHorseInformation();
        Debug.Log( "dev--HorseSelectUI--Start" );
        OnChinesization();
    }
    

    /// <summary>
    /// Shows the price, pay button, coin icon and level text, and moves the price text to its
    /// paying position and scale.
    /// </summary>
    private void EnablePay()
    {
        textPay.gameObject.active = true;
        textPay.transform.position = new Vector3( 0.843f, 0.578f,2 );
        textPay.transform.localScale = new Vector3( 0.7f, 1.2f, 1f );
        clickbtnPay.gameObject.active = true;
        oSmallCoinFlag.active = true;
        textLevelValue.gameObject.active = true;
    }


    /// <summary>
    /// Used when no upgrade price exists: the price text moves and grows, and the coin icon hides.
    /// The pay button and level text keep their current active state.
    /// </summary>
    private void DisablePay()
    {
        textPay.transform.position = new Vector3( 0.810f, 0.595f, 2 );
        textPay.transform.localScale = new Vector3( 0.9f, 1.5f, 1f );
        oSmallCoinFlag.active = false;
    }
    
    
    /// <summary>
    /// Unhighlights the old slot and highlights the one ShiftHorseOp now requires, so the highlight
    /// follows a horse change.
    /// </summary>
    private void ShiftRequireUpEuip()
    {
        CancelSelectedTexture( equipName );
        equipName = shiftHorseObj.GetRequireUpEquipIndex();
        SelectedTexture( equipName );
    }

    /// <summary>
    /// Shows the stat changes of the selected slot's upgrade for 0.3 seconds. DisableOFFObject is
    /// reached through Invoke by name, so that method's name must match the string.
    /// </summary>
    private void ShowUpdateOFF()
    {
    	PowerOFF.guiText.text = shiftHorseObj.GetEquipPowerOFFValue( equipName );
		SpeedOFF.guiText.text = shiftHorseObj.GetEquipSpeedOFFValue( equipName );
		StaminaOFF.guiText.text = shiftHorseObj.GetEquipStaminaOFFValue( equipName );
       
	    PowerOFF.gameObject.active = true;
	    SpeedOFF.gameObject.active = true;
	    StaminaOFF.gameObject.active = true;

	    Invoke( "DisableOFFObject", 0.3f );

    }

    private void DisableOFFObject()
    {
    	PowerOFF.gameObject.active = false;
	    SpeedOFF.gameObject.active = false;
	    
	    StaminaOFF.gameObject.active = false;
    }
  
    /// <summary>
    /// Rebuilds the whole screen from current data: tutorial particle, coin total, the three stat
    /// bars and numbers, horse name, upgrade level and price, stars, four equipment level bars,
    /// star total and arrow visibility. It is called on entry, on each slot click, after a paid
    /// upgrade and half a second after switching horse.
    /// </summary>
    private void SetHorseInformation()
    {
        if (ChooseLevel.m_iLevelNum == 4 && CFileData.bCompleteEquipUpTutorial == false)
        {
            DynamicLoadUI.instance.ActiveTutorialEquipUpUI();
            if (DynamicLoadUI.instance.objTutorialEquipUpUI != null)
            {
                if (bClickEquip == true)
                {
                    DynamicLoadUI.instance.objTutorialEquipUpUI.GetComponent<CTutorialEquipUp>().SetParticlePos(clickbtnPay.transform.position);
                }
                else
                {
                    DynamicLoadUI.instance.objTutorialEquipUpUI.GetComponent<CTutorialEquipUp>().SetParticlePos(clickbtnSaddle.transform.position);
                }
            }
        }


        textCoin.text =  gameDataObj.iTotalCoinCount.ToString();

        
    	// Each bar width is the stat percent times the full width computed in Start.
    	rectOfSpeed.width = shiftHorseObj.GetHorseSpeedPercent()*width;
        rectOfPower.width = shiftHorseObj.GetHorsePowerPercent()*width;
        rectOfStamina.width = shiftHorseObj.GetHorseStaminaPercent()*width;
        
        textSpeedValue.text = shiftHorseObj.GetHorseSpeed().ToString();
        textPowerValue.text = shiftHorseObj.GetHorsePower().ToString();
        textStaminaValue.text = shiftHorseObj.GetHorseStamina().ToString();
        textHorseName.text = shiftHorseObj.GetHorseName();
        textureSpeed.pixelInset = rectOfSpeed;
        textureStamina.pixelInset = rectOfStamina;
        texturePower.pixelInset = rectOfPower;
        // The level text and price are for equipName, so the slot has to be set before this method
        // runs.
        textLevelValue.text = shiftHorseObj.GetEquipUpdateValue( equipName );
	    int iNeedCoinCount = shiftHorseObj.GetEquipUpdatePay( equipName );
        // A price of -1 means no upgrade can be bought for this slot; the price text then shows a
        // fixed placeholder and DisablePay runs.
        if ( iNeedCoinCount != -1 )
        {
        	textPay.text = iNeedCoinCount.ToString();
            EnablePay();
        }
        else
        {
            textPay.text = "  ,     -";
            DisablePay();
        }

        // Example: 3 stars with a tool equipment level of 15 or more lights 4 slots, and the rest
        // show the gray texture. The loop walks seven slots, so arrHorseStar needs at least seven
        // entries.
        int iHorseStarCount = shiftHorseObj.GetHorseStarCount();
        if ( shiftHorseObj.GetHorseToolEquipLevel() >= 15 )
        {
            ++iHorseStarCount;
        }
        for ( int i = 0; i < 7; ++ i )
        {
            if ( i >= iHorseStarCount )
            {
                arrHorseStar[i].guiTexture.texture = DynamicLoadUI.instance.textureGrayStar;
            }
            else
            {
                arrHorseStar[i].guiTexture.texture = DynamicLoadUI.instance.textureLightStar;
            }
        }

		// Level times 0.2 of the full height: with height 100, level 3 gives 60 and level 5 fills
		// the bar.
		rectOfRein.height = shiftHorseObj.GetEuipLevlOfHorse( EQUIP_NAME.enum_equip_rein )*0.2f*height;
		rectOfSaddle.height = shiftHorseObj.GetEuipLevlOfHorse( EQUIP_NAME.enum_equip_saddle )*0.2f*height;
		rectOfShoe.height = shiftHorseObj.GetEuipLevlOfHorse( EQUIP_NAME.enum_equip_shoe )*0.2f*height;
		rectOfWhip.height = shiftHorseObj.GetEuipLevlOfHorse( EQUIP_NAME.enum_equip_whip )*0.2f*height;

		textureRein.pixelInset = rectOfRein;
		textureSaddle.pixelInset = rectOfSaddle;
		textureShoe.pixelInset = rectOfShoe;
		textureWhip.pixelInset = rectOfWhip;
        textStar.text = gameDataObj.ShowStar();

        // The left and right arrows are shown or hidden at the end of each redraw.
        DisableLeftOrRightBtn();

    }

    /// <summary>
    /// Each frame also lets ShiftHorseOp move the camera and door, and the Android back key goes to
    /// the previous screen through ShiftUI.
    /// </summary>
    void Update()
    {
        if( bShow == true )
        {
            SetHorseInformation();
            CFileData.g_euHorseSound = EuPlaySoundInStable.enum_horse_play_sound_yes;
            ShiftHorseOp.GetInstance().SetOpenDoorFlag();

            bShow = false;
        }

        ShiftHorseOp.GetInstance().UpdateCameraPosAndDoor();
    
        if( InputAndroidEscape() == true )
        {
            ShiftUI( "ShiftPreviousUI" );
        }
    }

    /// <summary>
    /// Walks the direct children of objOperateUiParent. For each child whose name matches exactly,
    /// it adds a ClickButton with the matching sign and registers its delegates. Children with
    /// other names are ignored, and a field whose name matches no child stays null.
    /// </summary>
    public override void findTransform()
    {
        string name_back = "back";
        string name_left = "left";
        string name_right = "right";
        string name_store = "store";
        string name_pay = "pay";
        string name_shoe = "shoe";
        string name_rein = "rein";
        string name_saddle = "saddle";
        string name_whip = "whip";
        string name_start = "start";

        foreach (Transform child in objOperateUiParent.GetComponent<Transform>())
        {
            if (name_back.Equals(child.gameObject.name))
            {
                this.clickbtnBack = child.gameObject.AddComponent<ClickButton>();
                this.clickbtnBack.m_iSign = UI_Sign.HORSE_SELECT_UI_BACK;
                commonClickSet(this.clickbtnBack);
            }
            else if (name_left.Equals(child.gameObject.name))
            {
                this.clickbtnLeft = child.gameObject.AddComponent<ClickButton>();
                this.clickbtnLeft.m_iSign = UI_Sign.HORSE_SELECT_UI_LEFT;
                commonClickSet(this.clickbtnLeft);
            }
            else if (name_right.Equals(child.gameObject.name))
            {
                this.clickbtnRight = child.gameObject.AddComponent<ClickButton>();
                this.clickbtnRight.m_iSign = UI_Sign.HORSE_SELECT_UI_RIGHT;
                commonClickSet(this.clickbtnRight);
            }
            else if (name_store.Equals(child.gameObject.name))
            {
                this.clickbtnStore = child.gameObject.AddComponent<ClickButton>();
                this.clickbtnStore.m_iSign = UI_Sign.HORSE_SELECT_UI_STORE;
                commonClickSet(this.clickbtnStore);
            }
            else if (name_pay.Equals(child.gameObject.name))
            {
                this.clickbtnPay = child.gameObject.AddComponent<ClickButton>();
                this.clickbtnPay.m_iSign = UI_Sign.HORSE_SELECT_UI_PAY;
                commonClickSet(this.clickbtnPay);
            }
            else if (name_shoe.Equals(child.gameObject.name))
            {
                this.clickbtnShoe = child.gameObject.AddComponent<ClickButton>();
                this.clickbtnShoe.m_iSign = UI_Sign.HORSE_SELECT_UI_SHOE;
                commonClickSet(this.clickbtnShoe);
            }
            else if (name_rein.Equals(child.gameObject.name))
            {
                this.clickbtnRein = child.gameObject.AddComponent<ClickButton>();
                this.clickbtnRein.m_iSign = UI_Sign.HORSE_SELECT_UI_REIN;
                commonClickSet(this.clickbtnRein);
            }
            else if (name_saddle.Equals(child.gameObject.name))
            {
                this.clickbtnSaddle = child.gameObject.AddComponent<ClickButton>();
                this.clickbtnSaddle.m_iSign = UI_Sign.HORSE_SELECT_UI_SADDLE;
                commonClickSet(this.clickbtnSaddle);
            }
            else if (name_whip.Equals(child.gameObject.name))
            {
                this.clickbtnWhip = child.gameObject.AddComponent<ClickButton>();
                this.clickbtnWhip.m_iSign = UI_Sign.HORSE_SELECT_UI_WHIP;
                commonClickSet(this.clickbtnWhip);
            }
            else if (name_start.Equals(child.gameObject.name))
            {
                this.clickbtnStart = child.gameObject.AddComponent<ClickButton>();
                this.clickbtnStart.m_iSign = UI_Sign.HORSE_SELECT_UI_START;
                commonClickSet(this.clickbtnStart);
            }

        }
    }

    private void commonClickSet(ClickButton btn)
    {
        commonClickBtnDelegateSet(btn);
    }

    /// <summary>
    /// Puts the unselected texture on the slot's button; values other than the four slots do
    /// nothing. SelectedTexture below is its mirror.
    /// </summary>
    private void CancelSelectedTexture( EQUIP_NAME equip )
    {
    	switch( equip )
    	{
    	case EQUIP_NAME.enum_equip_rein:
    		clickbtnRein.guiTexture.texture = textureNoSelect;
    		break;

    	case EQUIP_NAME.enum_equip_saddle:
    		clickbtnSaddle.guiTexture.texture = textureNoSelect;
    		break;

    	case EQUIP_NAME.enum_equip_shoe:
    		clickbtnShoe.guiTexture.texture = textureNoSelect;
    		break;

    	case EQUIP_NAME.enum_equip_whip:
    		clickbtnWhip.guiTexture.texture = textureNoSelect;
    		break;
    	}
    }

    private void SelectedTexture( EQUIP_NAME equip )
    {
    	switch( equip )
    	{
    	case EQUIP_NAME.enum_equip_rein:
    		clickbtnRein.guiTexture.texture = textureSelect;
    		break;

    	case EQUIP_NAME.enum_equip_saddle:
    		clickbtnSaddle.guiTexture.texture = textureSelect;
    		break;

    	case EQUIP_NAME.enum_equip_shoe:
    		clickbtnShoe.guiTexture.texture = textureSelect;
    		break;

    	case EQUIP_NAME.enum_equip_whip:
    		clickbtnWhip.guiTexture.texture = textureSelect;
    		break;
    	}
    }

    /// <summary>
    /// Press handler. While ShiftUiWithBackground.g_bLockUI is set, as during a ShiftUI transition,
    /// every touch returns false. Slot buttons move the highlight to themselves and press their
    /// child group, with child 3 scaled in place. All other accepted cases return true.
    /// </summary>
    public override bool commonTouchButton(BaseButton baseObj)
    {
        if( ShiftUiWithBackground.g_bLockUI == true )
        {
            return false;
        }
        
        switch (baseObj.m_iSign)
        {
        // The price text shrinks once and the coin icon takes its pressed scale; commonLeaveButton
        // undoes both.
        case UI_Sign.HORSE_SELECT_UI_PAY:
            ButtonUpDownState.DownStateOfText(textPay);
            oSmallCoinFlag.transform.localScale = downSmallCoinFlagScale;
        	break;

        case UI_Sign.HORSE_SELECT_UI_REIN:
            // The old slot is cleared before equipName changes; otherwise the previous button
            // would keep the selected texture.
            CancelSelectedTexture( equipName );
            equipName = EQUIP_NAME.enum_equip_rein;
            clickbtnRein.guiTexture.texture = textureSelect;
            ButtonUpDownState.BtnDownState(childOfRein, 3, false, clickbtnRein.guiTexture.pixelInset.x,
                                            clickbtnRein.guiTexture.pixelInset.y, true);
        	break;
        case UI_Sign.HORSE_SELECT_UI_SHOE:
            CancelSelectedTexture( equipName );
            equipName = EQUIP_NAME.enum_equip_shoe;
            clickbtnShoe.guiTexture.texture = textureSelect;
            ButtonUpDownState.BtnDownState(childOfShoe, 3, false, clickbtnShoe.guiTexture.pixelInset.x,
                                            clickbtnShoe.guiTexture.pixelInset.y, true);
        	break;
        case UI_Sign.HORSE_SELECT_UI_SADDLE:
            CancelSelectedTexture( equipName );
            equipName = EQUIP_NAME.enum_equip_saddle;
            clickbtnSaddle.guiTexture.texture = textureSelect;
            ButtonUpDownState.BtnDownState(childOfSaddle, 3, false, clickbtnSaddle.guiTexture.pixelInset.x,
                                            clickbtnSaddle.guiTexture.pixelInset.y, true);
        	break;
        case UI_Sign.HORSE_SELECT_UI_WHIP:
            CancelSelectedTexture( equipName );
            equipName = EQUIP_NAME.enum_equip_whip;
            clickbtnWhip.guiTexture.texture = textureSelect;
            ButtonUpDownState.BtnDownState(childOfWhip, 3, false, clickbtnWhip.guiTexture.pixelInset.x,
                                            clickbtnWhip.guiTexture.pixelInset.y, true);
        	break;

        // Left is refused when ShiftHorseOp reports no horse to the left.
        case UI_Sign.HORSE_SELECT_UI_LEFT:
            {
                if( ShiftHorseOp.GetInstance().IsLeft() == false )
                {
                    return false;
                }
            }
            break;

        case UI_Sign.HORSE_SELECT_UI_RIGHT:
            {
                if( ShiftHorseOp.GetInstance().IsRight() == false )
                {
                    return false;
                }

                // Right is also refused once the current horse number reaches iTotalHorseCount.
                if( ShiftHorseOp.GetInstance().GetCurNumOfHorse() >= gameDataObj.iTotalHorseCount )
                {
                    return false;
                }

            }
            break;
        }
        
        return true;
    }

    public override void commonDragButton(BaseButton baseObj)
    {

    }

    /// <summary>
    /// Release handler: the arrows play the page sound and any other sign plays the stone button
    /// sound; then the sign picks the action.
    /// </summary>
    public override void commonClickButton(BaseButton baseObj)
    {
        if ((baseObj.m_iSign == UI_Sign.HORSE_SELECT_UI_LEFT) || (baseObj.m_iSign == UI_Sign.HORSE_SELECT_UI_RIGHT))
        {
            m_oAudio.PlaySound(EuAudioType.enum_type_turn_page);
        }
        else
        {
            m_oAudio.PlaySound(EuAudioType.enum_type_btn_stone);
        }

        switch (baseObj.m_iSign)
        {
        case UI_Sign.HORSE_SELECT_UI_BACK:
            ShiftUI( "ShiftPreviousUI" );
            break;
            
        case UI_Sign.HORSE_SELECT_UI_PAY:
            // The pay result picks the path. enum_coin_not_enough opens the dollar shop with this
            // screen recorded as the one to return to, enum_man_level shows a remark, and success
            // records the upgrade and refreshes.
            switch( shiftHorseObj.IsFinishUpdateEquip( equipName ) )
            {
            	case RES_MSG.enum_coin_not_enough:
            		DynamicLoadUI.euShopPriviourUI = EuEnableUI.enum_ui_horse_select;
                	DynamicLoadUI.instance.ActiveShopWithDollarUI();
                	DynamicLoadUI.instance.InactiveHorseSelectUI();
            		break;

            	case RES_MSG.enum_man_level:
            		textRemark.text = "人物级别过低，请提高人物等级后再来升级";
            		break;

            	case RES_MSG.enum_success:
            		// success code.
                    CFileData.nTodayUpdateEquipTimes++;
                    CFileData.SaveTodayUpdateEquipTimes();

                    // 当无新手教程标记时，一定要把标记转为有值
                    if ( CFileData.bCompleteEquipUpTutorial == false )
                    {
                        // Only in level 4 is the tutorial overlay closed; the completion flag is
                        // saved in any level.
                        if ( ChooseLevel.m_iLevelNum == 4 )
                        {
                            DynamicLoadUI.instance.InactiveTutorialEquipUpUI();
                        }
                        CFileData.SaveCompleteEquipUpTutorial();
                    }
                    
                    
            		ShowUpdateOFF();
            		
					SetHorseInformation();

                    m_oAudio.PlaySound(EuAudioType.enum_type_update_equip_success);
            	// Returns so that the remark-clearing Invoke below is not scheduled on success.
            	return;
            }

            // Any result other than success clears textRemark after one second.
            Invoke( "ClearDisplayRemark", 1f );
            break;
            
        case UI_Sign.HORSE_SELECT_UI_STORE:
            ShiftUI( "EnableStore" );
            break;

        case UI_Sign.HORSE_SELECT_UI_REIN:
            {
                SetHorseInformation();
            }
            break;

        case UI_Sign.HORSE_SELECT_UI_SHOE:
            {
                SetHorseInformation();
            }
            break;

        case UI_Sign.HORSE_SELECT_UI_SADDLE:
            {
                // Only the saddle click sets bClickEquip, which moves the tutorial particle to pay
                // on the redraw below.
                bClickEquip = true;
                SetHorseInformation();
            }
            break;

        case UI_Sign.HORSE_SELECT_UI_WHIP:
            {
                SetHorseInformation();
            }
            break;

        case UI_Sign.HORSE_SELECT_UI_START:
            if( ChooseLevel.m_iLevelNum == 4 && CFileData.bCompleteEquipUpTutorial == false )
            {
                DynamicLoadUI.instance.InactiveTutorialEquipUpUI();
            }

            ShiftUI( "EnableStart" );
            break;

        case UI_Sign.HORSE_SELECT_UI_LEFT:
            // Switches horse and re-highlights the required slot at once, but redraws half a
            // second later, so the old numbers stay up until then.
            ShiftHorseOp.GetInstance().Left();
            ShiftRequireUpEuip();
            Invoke( "SetHorseInformation", 0.5f );
            break;

        case UI_Sign.HORSE_SELECT_UI_RIGHT:
            ShiftHorseOp.GetInstance().Right();
            ShiftRequireUpEuip();
            Invoke( "SetHorseInformation", 0.5f );
            break;
        }
    }


    private void DisableLeftOrRightBtn()
    {
        clickbtnLeft.gameObject.active = ShiftHorseOp.GetInstance().IsShowLeftBtn();
        clickbtnRight.gameObject.active = ShiftHorseOp.GetInstance().IsShowRightBtn();
    }


    /// <summary>
    /// Runs only while ShiftUiWithBackground.g_bEnableShift is true and then clears it, so repeated
    /// taps start one transition. It locks touches, stamps the start time, shows the background and
    /// invokes strFunctionName after 0.5 s, so the name must match a method of this class such as
    /// ShiftPreviousUI, EnableStart or EnableStore.
    /// </summary>
    private void ShiftUI( string strFunctionName )
    {
        if( ShiftUiWithBackground.g_bEnableShift == true )
        {
            ShiftUiWithBackground.fStartTime = Time.time;
            ShiftUiWithBackground.g_bLockUI = true;
            DynamicLoadUI.instance.ActiveBlackgroundUI();
            Invoke( strFunctionName, 0.5f );
            
            ShiftUiWithBackground.g_bEnableShift = false;
        }
    }

    /// <summary>
    /// Closes the tutorial overlay when it applies, hides this screen, shows the level info screen
    /// and resets the door flag.
    /// </summary>
    private void ShiftPreviousUI()
    {
        if( ChooseLevel.m_iLevelNum == 4 && CFileData.bCompleteEquipUpTutorial == false )
        {
            DynamicLoadUI.instance.InactiveTutorialEquipUpUI();
        }
        
        DynamicLoadUI.instance.InactiveHorseSelectUI();
        DynamicLoadUI.instance.ActiveLevelInfoUI();

        ShiftHorseOp.GetInstance().ResetOpenDoorFlag();
    }

    private void EnableStart()
    {
        if ( ChooseLevel.m_iLevelNum == 4 && CFileData.bCompleteEquipUpTutorial == false )
        {
            DynamicLoadUI.instance.InactiveTutorialEquipUpUI();
        }
        
        DynamicLoadUI.instance.InactiveHorseSelectUI();
        ShiftHorseOp.GetInstance().ResetOpenDoorFlag();

        // The next scene is chosen from the level's site before the selected horse index is saved.
        SetGamingScence();
        shiftHorseObj.SavaSelectHorseIndex();
    }

    /// <summary>
    /// Maps the chosen level's site to the next game scene; sites other than the three listed leave
    /// g_euShiftNextScence as it was. It then marks the game scene current, unloads unused assets
    /// and loads ShiftScence.
    /// </summary>
    private void SetGamingScence()
    {
        switch(LevelInformation.arrLevel[ChooseLevel.m_iLevelNum].euSite)
        {
        case EuSiteType.enum_site_nMiddleAutum:
            ShiftToNextScence.g_euShiftNextScence = EuShiftNextScence.enum_next_scence_game_ring;
            break;

        case EuSiteType.enum_site_wuling_0:
        case EuSiteType.enum_site_shaolin_0:
            ShiftToNextScence.g_euShiftNextScence = EuShiftNextScence.enum_next_scence_game_linear;
            break;
        }

        CommonData.euCurScence = EuScence.enum_scence_game;
        Resources.UnloadUnusedAssets();
        Application.LoadLevel("ShiftScence");
    }

    private void EnableStore()
    {
        if ( ChooseLevel.m_iLevelNum == 4 && CFileData.bCompleteEquipUpTutorial == false )
        {
            DynamicLoadUI.instance.InactiveTutorialEquipUpUI();
        }

        DynamicLoadUI.euShopPriviourUI = EuEnableUI.enum_ui_horse_select;
        DynamicLoadUI.instance.InactiveHorseSelectUI();
        DynamicLoadUI.instance.ActiveShopWithDollarUI();
    }

    private void ClearDisplayRemark()
    {
        textRemark.text = string.Empty;
    }

    /// <summary>
    /// Undoes the press effects of commonTouchButton; the store button has no press effect to undo.
    /// </summary>
    public override void commonLeaveButton(BaseButton baseObj)
    {
        switch (baseObj.m_iSign)
        {
        case UI_Sign.HORSE_SELECT_UI_PAY:
            ButtonUpDownState.UpStateOfText(textPay);
            oSmallCoinFlag.transform.localScale = oriSmallCoinFlagScale;
            break;
        case UI_Sign.HORSE_SELECT_UI_STORE:
        	break;

        case UI_Sign.HORSE_SELECT_UI_REIN:
            ButtonUpDownState.BtnUpState(childOfRein, true );
            break;
        case UI_Sign.HORSE_SELECT_UI_SHOE:
            ButtonUpDownState.BtnUpState(childOfShoe, true );
            break;
        case UI_Sign.HORSE_SELECT_UI_SADDLE:
            ButtonUpDownState.BtnUpState(childOfSaddle, true );
            break;
        case UI_Sign.HORSE_SELECT_UI_WHIP:
            ButtonUpDownState.BtnUpState(childOfWhip, true );
            break;
        }

    }

    /// <summary>
    /// Sets four label texts, found by path under this object.
    /// </summary>
    private void OnChinesization()
    {
        base.transform.Find("UpdateHorseUiShow/textStamina").GetComponent<GUIText>().text = "體力:";
        base.transform.Find("UpdateHorseUiShow/textPower").GetComponent<GUIText>().text = "力量:";
        base.transform.Find("UpdateHorseUiShow/textSpeed").GetComponent<GUIText>().text = "速度:";
        base.transform.Find("UpdateHorseUiShow/equip level up").GetComponent<GUIText>().text = "裝備等級升級";
    }
}
