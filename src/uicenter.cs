/*
 * Runs the settings screen. Start captures the sensitivity bar geometry, then creates and wires
 * the buttons under objCurOpUiParnet by child name. It loads the saved control mode, sound, music
 * and sensitivity from CFileData into the visuals. Touch and click handlers change those settings.
 * Cancel saves the sensitivity as a fraction of the bar background width, refreshes dependent
 * screens and hides this screen. The next Update after a cancel reruns InitData.
 */
using UnityEngine;

public class UiCenter : UI_Logic 
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy only if it still refers to this object.
    /// </summary>
    public static UiCenter instance ;
	private CAudio  					m_oAudio ;

    public GUIText      textUserName;
    
	//当前界面对象
    public GameObject                   objCurOpUiParnet;
	
	//纹理资源
	public Texture						textureGravitySelect;
	public Texture						textureGravityNoSelect;
	public Texture						textureManualSelect;
	public Texture						textureManualNoSelect;
	//难度滑动条
	public GameObject					objSensitiveBar;
	public GameObject					objSensitiveBackground;
	/// <summary>
	/// Background width and left edge in screen pixels, read once in Start; the sensitivity math
	/// assumes they stay fixed.
	/// </summary>
	private float 						fBackgroundWidth;
	private float 						fBackgroundLeft;
	/// <summary>
	/// Copy of the bar's pixel inset; only its width is changed, then it is written back to the
	/// texture.
	/// </summary>
	private Rect						rectSensitiveBar;
	//开关对象
	public GameObject					objSoundFlag;
	public GameObject					objMusicFlag;
    public GameObject                   objNotifyFlag;
	//滑动器
	public GameObject					objSensitive;
	/// <summary>
	/// Knob position; only x is changed, as a fraction of Screen.width.
	/// </summary>
	private Vector3 					vtSensitivePos;
	
	//按键
	private ClickButton					clickbtnCancel;
	private ClickButton					clickbtnGravity;
    private ClickButton					clickbtnManual;
    private ClickButton					clickbtnSound;
    private ClickButton					clickbtnMusic;
    private ClickButton					clickbtnSensitive;
    private ClickButton                 clickbtnCredit;
    private ClickButton                 clickbtnNotify;
    private ClickButton                 clickbtnUsername;
	
	//deal data
    private static bool                 bRefresh;
    
	
    #region 物理接口
    void Awake()
    {
        instance = this;
        // Requires DynamicLoadUI.instance to already exist when this Awake runs.
        DynamicLoadUI.instance.ActiveCreditsUI( );
        DynamicLoadUI.instance.InactiveCreditsUI( );
    }
    void OnDestroy() 
    {
        // Casting to object compares references directly, without Unity's overloaded equality.
        if ((object)instance == this) 
		{
            instance = null;
        }
    }
	void Start () 
	{
		m_oAudio = CUIScenceAudio.instance ;
		
		// Geometry is read before InitData, which needs these values to place the bar and knob.
		vtSensitivePos					=  	objSensitive.transform.position;
		rectSensitiveBar                =   objSensitiveBar.guiTexture.pixelInset;
		fBackgroundWidth				= 	objSensitiveBackground.guiTexture.GetScreenRect( ).width ;
		fBackgroundLeft					=	objSensitiveBackground.guiTexture.GetScreenRect( ).x ;
		
		// Init must precede InitData: SetControl reads clickbtnGravity and clickbtnManual, which
		// findTransform creates.
		Init();
		InitData();
		
		textUserName.text = CFileData.strUsername;
		textUserName.text = "a  b  ^  _  [    ]";
        
		OnChinesization();

		Debug.Log ("sasa--UiCenter--Start");
	}
	
	private void SetControl()
	{
		// Exactly one of the two mode buttons shows its selected texture, chosen by
		// CFileData.bGravity.
		if(CFileData.bGravity)
		{
			clickbtnGravity.gameObject.guiTexture.texture	=   textureGravitySelect;
			clickbtnManual.gameObject.guiTexture.texture	=   textureManualNoSelect;
		}
		else
		{
			clickbtnGravity.gameObject.guiTexture.texture	=  	textureGravityNoSelect;
			clickbtnManual.gameObject.guiTexture.texture	=   textureManualSelect;
		}
	}
	
	private void InitData()
	{
		SetControl();
		
		objSoundFlag.active									= CFileData.bSound;
		objMusicFlag.active									= CFileData.bMusic;
        objNotifyFlag.active                                = false;
		
		// sens_width is a fraction of the background. At 0.5 with a 400-pixel background starting
		// at x 200 on a 1000-pixel screen, the bar is 200 wide and the knob x is (200 + 200) /
		// 1000 = 0.4.
		rectSensitiveBar.width   							= CFileData.sens_width * fBackgroundWidth ;
		objSensitiveBar.guiTexture.pixelInset				= rectSensitiveBar;
		
		vtSensitivePos.x 									= ( rectSensitiveBar.width + fBackgroundLeft ) / Screen.width ;
		
		//the sensitivebar is left or right side
		if( fBackgroundWidth - rectSensitiveBar.width < 10 )
		{	
			vtSensitivePos.x 								= vtSensitivePos.x - 0.01f;
		}
		
		objSensitive.transform.position 					= vtSensitivePos;
	}
	
	void Update () 
	{
        // A shown sub-screen blocks both refresh and Escape here; CreditUI clears the flag when it
        // closes.
        if ( bDisplayChildUI )
        {
            return;
        }
        
        if( bRefresh )
		{
			InitData();
			bRefresh			=	false;
		}
		
		if( InputAndroidEscape( ) )
		{
			OnDealCancel();
			return ;
		}
	}
    #endregion
	
	#region ui逻辑重写接口
    public override void findTransform()
	{
		// GetComponentInChildren<Transform> returns the parent's own Transform first, so the loop
		// walks that object's direct children. Names must match exactly; an unmatched name adds no
		// button, and a missing child leaves its field null.
		foreach( Transform trSub in objCurOpUiParnet.GetComponentInChildren< Transform >( ) )
		{
			if("cancel".Equals( trSub.gameObject.name ) )
			{
                ClickButton clickBtn			= trSub.gameObject.AddComponent< ClickButton >( );
				clickBtn.m_iSign 				= UI_Sign.CENTER_UI_CANCEL;
				CommonClickSet( clickBtn );
				
				clickbtnCancel					= clickBtn;
			}
			else if( "sound".Equals(  trSub.gameObject.name  ))
			{
                ClickButton clickBtn			= trSub.gameObject.AddComponent< ClickButton >( );
				clickBtn.m_iSign 				= UI_Sign.CENTER_UI_SOUND;
				CommonClickSet( clickBtn );
				
				clickbtnSound					= clickBtn;
			}
			else if( "music".Equals(  trSub.gameObject.name  ))
			{
                ClickButton clickBtn			= trSub.gameObject.AddComponent< ClickButton >( );
				clickBtn.m_iSign 				= UI_Sign.CENTER_UI_MUSIC;
				CommonClickSet( clickBtn );
				
				clickbtnMusic					= clickBtn;
			}
			else if( "gravity".Equals(  trSub.gameObject.name  ))
			{
                ClickButton clickBtn			= trSub.gameObject.AddComponent< ClickButton >( );
				clickBtn.m_iSign 				= UI_Sign.CENTER_UI_GRAVITY;
				CommonClickSet( clickBtn );
				
				clickbtnGravity					= clickBtn;
			}
			else if( "manual".Equals(  trSub.gameObject.name  ))
			{
                ClickButton clickBtn			= trSub.gameObject.AddComponent< ClickButton >( );
				clickBtn.m_iSign 				= UI_Sign.CENTER_UI_MANUAL;
				CommonClickSet( clickBtn );
				
				clickbtnManual					= clickBtn;
			}
			else if( "sensitive".Equals(  trSub.gameObject.name  ))
			{
                ClickButton clickBtn			= trSub.gameObject.AddComponent< ClickButton >( );
				clickBtn.m_iSign 				= UI_Sign.CENTER_UI_SENSITIVE;
				CommonClickSet( clickBtn );
				
				clickbtnSensitive				= clickBtn;
			}
            else if ("credit".Equals(trSub.gameObject.name))
            {
                ClickButton clickBtn			= trSub.gameObject.AddComponent<ClickButton>();
                clickBtn.m_iSign				= UI_Sign.CENTER_UI_CREDIT;
                CommonClickSet(clickBtn);

                clickbtnCredit					= clickBtn;
            }
            else if ("notify".Equals(trSub.gameObject.name))
            {
                ClickButton clickBtn			= trSub.gameObject.AddComponent<ClickButton>();
                clickBtn.m_iSign				= UI_Sign.CENTER_UI_NOTIFY;
                CommonClickSet(clickBtn);

                clickbtnNotify					= clickBtn;
            }
            else if ("username".Equals(trSub.gameObject.name))
            {
                ClickButton clickBtn			= trSub.gameObject.AddComponent<ClickButton>();
                clickBtn.m_iSign				= UI_Sign.CENTER_UI_USERNAME;
                CommonClickSet(clickBtn);

                clickbtnUsername				= clickBtn;
            }
		}
	}
	
	private void CommonClickSet( ClickButton obj )
	{
		commonClickBtnDelegateSet( obj );
	}
	
 	public override bool commonTouchButton( BaseButton baseObj )
    {
        // Rejecting the press while a sub-screen is shown also blocks the click, since ClickButton
        // needs an accepted touch first.
        if( bDisplayChildUI )
        {
            return false;
        }
        
		switch(baseObj.m_iSign)
		{
            // The mode switches on press, not on release, so the textures update before any click.
            case UI_Sign.CENTER_UI_GRAVITY:
			{
				CFileData.bGravity							= true;
				SetControl();
			}break;
			
            case UI_Sign.CENTER_UI_MANUAL:
			{
				CFileData.bGravity							= false;
				SetControl();
			}break;
			
            // Always rejecting keeps the slider button in WAIT. ClickButton then calls touch again
            // each held frame on desktop and on each move on Android, so the bar follows the
            // pointer.
            case UI_Sign.CENTER_UI_SENSITIVE:
			{
				ChangeSencitive();
				return false;
			}
		}
		return true;
	}
	
	public override void commonDragButton(BaseButton baseObj )
    {
		switch(baseObj.m_iSign)
		{
            case UI_Sign.CENTER_UI_SENSITIVE:
			{
				
			}break;
		}
	}
	
	private void ChangeSencitive( )
	{
		// -1 marks no pointer, for an Android frame with no touches; the early return below leaves
		// the bar unchanged.
		float fPointerX										= -1 ;
		if( Application.platform != RuntimePlatform.Android )
		{
			fPointerX 										= Input.mousePosition.x ;
		}
		else
		{
			if ( Input.touches.Length > 0 )
			{
				fPointerX 									= Input.touches[ 0 ].position.x ;
			}
		}
		
		if( fPointerX < 0 )
		{
			return ;
		}
		
		// Width is not clamped. The pointer range is limited only by the button's hit rect,
		// because ClickButton calls touch only for points inside it. With a pointer at x 500 and a
		// left edge of 200, the width is 300 and the knob x is 0.5 on a 1000-pixel screen.
		rectSensitiveBar.width   							= fPointerX - fBackgroundLeft ;
		objSensitiveBar.guiTexture.pixelInset				= rectSensitiveBar;
		
		vtSensitivePos.x 									= fPointerX / Screen.width ;
		
		//the sensitivebar is left or right side
		if( fBackgroundWidth - rectSensitiveBar.width < 10 )
		{	
			vtSensitivePos.x 								= vtSensitivePos.x - 0.01f;
		}
		
		objSensitive.transform.position 					= vtSensitivePos;
	}
	private void OnDealCancel( )
	{
		OnClickBtnCancel( );
	}
    public override void commonClickButton( BaseButton baseObj )
	{
		// The button sound plays for every click, before the switch, including for ids with empty
		// cases.
		m_oAudio.PlaySound(EuAudioType.enum_type_btn_stone);
		switch(baseObj.m_iSign)
		{
            case UI_Sign.CENTER_UI_CANCEL:
			{
				OnDealCancel();
			}break;
			
            case UI_Sign.CENTER_UI_GRAVITY:
			case UI_Sign.CENTER_UI_MANUAL:
			case UI_Sign.CENTER_UI_SENSITIVE:
            case UI_Sign.CREDIT_UI_CANCEL:
			{
				
			}break;
            case UI_Sign.CENTER_UI_MUSIC:
	        {
                // Music starts or stops at once to match the toggled setting.
                CFileData.bMusic = !CFileData.bMusic;
                objMusicFlag.active = CFileData.bMusic;

                if (CFileData.bMusic)
                {
                    m_oAudio.PlaySound(EuAudioType.enum_type_background_ui);
                }
                else
                {
                    m_oAudio.StopSound(EuAudioType.enum_type_background_ui);
                }

            } break;

            case UI_Sign.CENTER_UI_SOUND:
	        {
                CFileData.bSound = !CFileData.bSound;
                objSoundFlag.active = CFileData.bSound;
	        } break;

            case UI_Sign.CENTER_UI_CREDIT:
            {
                // Setting this first blocks this screen's input until CreditUI closes and clears
                // it.
                bDisplayChildUI = true;
                DynamicLoadUI.instance.ActiveCreditsUI();
                break;
            }

            case UI_Sign.CENTER_UI_NOTIFY:
            {
                CFileData.bNotify = !CFileData.bNotify;
                objNotifyFlag.active = false;
                break;
            }
            case UI_Sign.CENTER_UI_USERNAME:
            {
                // The generated name is read back from CFileData for display.
                CFileData.RandomUserName();
                textUserName.text = CFileData.strUsername;
                break;
            }
		}
	}
	
    //deal logic event of click low level cancel
	private void OnClickBtnCancel( )
	{
		// Saves the inverse of the InitData mapping: a 300-pixel bar on a 400-pixel background is
		// stored as 0.75.
		CFileData.SaveGameSet(rectSensitiveBar.width/fBackgroundWidth);

        // The close-notification event is sent only while notifications are off and
        // bFlurryCloseNotify is set; SetFlurryCloseNofity is then called.
        if (!CFileData.bNotify && CFileData.bFlurryCloseNotify)
        {
            Platform.flurryEvent_CloseNotification();
            CFileData.SetFlurryCloseNofity();
        }

        UIFirstPage.instance.SetNotification();
		
		// Makes the next Update reload the visuals from the saved settings.
		bRefresh											= true;

        UIFirstPage.instance.bDisplayChildUI = false;
		// Signals the gameplay screen to reload its control mode.
		UiPlayerGaming.bRefreshControl						= true;
		
		DynamicLoadUI.instance.InactiveCenterUI( );
	}
	
	public override void commonLeaveButton(BaseButton baseObj )
    {
		switch(baseObj.m_iSign)
		{
            case UI_Sign.CENTER_UI_CANCEL:
				
			break;
		}
	}

    private void OnChinesization()
    {
        // Hides these controls by path; each path must exist or Find returns null and the call
        // throws.
        transform.Find("centerOp/credit").gameObject.SetActive(false);
        transform.Find("centerOp/username").gameObject.SetActive(false);
        transform.Find("centerDisplay/username_remark").gameObject.SetActive(false);
        transform.Find("centerDisplay/textUserName").gameObject.SetActive(false);
        transform.Find("centerDisplay/GameCenter_remark").gameObject.SetActive(false);
        transform.Find("centerOp/notify").gameObject.SetActive(false);
        transform.Find("centerDisplay/notifyFlag").gameObject.SetActive(false);
        transform.Find("centerDisplay/nofity_remark").gameObject.SetActive(false);

        // Only this element is optional: it is checked for null and hidden by zero scale instead
        // of deactivation.
        if (transform.Find("centerDisplay/editUserName") != null)
        {
            transform.Find("centerDisplay/editUserName").transform.localScale = Vector3.zero;
            Debug.Log("sasa--name不为空editUserName");
        }

        transform.Find("centerDisplay/control mode_remark").GetComponent<GUIText>().text = "^   _";
        transform.Find("centerDisplay/music_remark").GetComponent<GUIText>().text = "[  z";
        transform.Find("centerDisplay/sensitive_remark").GetComponent<GUIText>().text = "a  b  d  :";
        transform.Find("centerDisplay/sound_remark").GetComponent<GUIText>().text = "[  ]";
    }
	#endregion
}
