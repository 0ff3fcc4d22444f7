/*
 * Drives a BaseButton from raw input each frame. It uses mouse button 0 off Android and touches on
 * Android. Press, hold, release and leaving the rect become calls to the touch, click and leave
 * callbacks. The pressed inset is shown while the touch callback accepts.
 */
using UnityEngine;

public class ClickButton :  BaseButton
{
	private void Start()
    {
        // Both states start at ENUM_WAIT; handling below changes only m_euNewOpState.
        m_euOldOpState = EuOpertaeState.ENUM_WAIT;
        m_euNewOpState = EuOpertaeState.ENUM_WAIT;
    }
	
	private void Update()
    {
		
		// While this global lock is set, no input reaches any ClickButton.
		if( ShiftUiWithBackground.g_bLockUI)
		{
			return ;
		}
        if (Application.platform != RuntimePlatform.Android)
        {
            NoAndroidInput();
        }
        else
        {
            AndroidInput();
        }
	}

	#region 点击处理接口
    private void NoAndroidInput()
    {
        if (IsInArea(Input.mousePosition))
        {
            // touch() runs only when the mouse test before it is true, because && short-circuits.
            // While the button is held it runs every frame, re-invoking the touch callback each
            // time.
            if (Input.GetMouseButtonDown(0) && touch( ))
            {
                if (m_euNewOpState == EuOpertaeState.ENUM_WAIT)
                {
                    m_euNewOpState = EuOpertaeState.ENUM_TOUCH;
                }
            }
            else if (Input.GetMouseButtonUp(0) && touch( ))
            {
                if (m_euNewOpState == EuOpertaeState.ENUM_TOUCH || m_euNewOpState == EuOpertaeState.ENUM_MOVE)
                {
                    m_euNewOpState = EuOpertaeState.ENUM_CLICK;
                    click();
                }
            }
            else if (Input.GetMouseButton(0) && touch( ))
            {
                if (m_euNewOpState == EuOpertaeState.ENUM_WAIT)
                {
                    m_euNewOpState = EuOpertaeState.ENUM_MOVE;
                }
            }
        }
        else
        {
            // Pointer outside the rect while pressed cancels the press without a click.
            if (m_euNewOpState == EuOpertaeState.ENUM_TOUCH || m_euNewOpState == EuOpertaeState.ENUM_MOVE)
            {
                leave();
            }

        }
    }
	
    private void AndroidInput()
    {
        // No touches at all cancels any press in progress.
        if (Input.touchCount <= 0)
        {
            if (m_euNewOpState == EuOpertaeState.ENUM_TOUCH || m_euNewOpState == EuOpertaeState.ENUM_MOVE)
            {
                leave();
            }
            return;
        }
		
        bool haveAreaFlag = false;

        // Every touch inside the rect is processed. The state checks let only the first qualifying
        // touch move the state out of WAIT.
        for (int index = 0; index < Input.touches.Length; index++)
        {
            Touch touchObj = Input.touches[index];
            if (IsInArea(touchObj.position))
            {
                haveAreaFlag = true;

                if (touchObj.phase == TouchPhase.Began)
                {
                    if (m_euNewOpState == EuOpertaeState.ENUM_WAIT)
                    {
                        if(touch( ))
						{
	                        m_euNewOpState = EuOpertaeState.ENUM_TOUCH;
						}
                    }
                }
                else if (touchObj.phase == TouchPhase.Moved)
                {
                    if (m_euNewOpState == EuOpertaeState.ENUM_WAIT)
                    {
                        if( touch( ) )
						{
	                        m_euNewOpState = EuOpertaeState.ENUM_MOVE;
						}
                    }
                }
                else if (touchObj.phase == TouchPhase.Stationary)
                {
                    // A finger held still on a pressed button keeps re-asserting the pressed
                    // inset; the result is not used.
                    if (m_euNewOpState == EuOpertaeState.ENUM_TOUCH || m_euNewOpState == EuOpertaeState.ENUM_MOVE)
                    {
                        touch();
                    }
                }
                else if (touchObj.phase == TouchPhase.Ended || touchObj.phase == TouchPhase.Canceled)
                {
                    if (m_euNewOpState == EuOpertaeState.ENUM_TOUCH || m_euNewOpState == EuOpertaeState.ENUM_MOVE)
                    {
                        m_euNewOpState = EuOpertaeState.ENUM_CLICK;
                        click();
                    }
                }
            }
        }

        // None of the touches is inside the rect, so a held press ends as a leave.
        if (!haveAreaFlag)
        {
            if (m_euNewOpState == EuOpertaeState.ENUM_TOUCH || m_euNewOpState == EuOpertaeState.ENUM_MOVE)
            {
                leave();
            }
        }
    }
	
    /// <summary>
    /// Shows the pressed inset first and reverts it if the callback rejects. A rejected press
    /// therefore leaves the inset back at rectPixelinsetUp.
    /// </summary>
    private bool touch()
    {
        this.guiTexture.pixelInset					= rectPixelinsetDown;
        if ( touchDelegate( this ) )
        {
			return true;
        }
		this.guiTexture.pixelInset					= rectPixelinsetUp;
		 return false;
    }
	
    /// <summary>
    /// After the click callback, leave() restores the inset, fires the leave callback and returns
    /// the state to WAIT, ready for the next press.
    /// </summary>
    private void click()
    {
		clickDelegate( this );
		leave();
    }
	
    private void leave()
    {
        this.guiTexture.pixelInset					= rectPixelinsetUp;
        leaveDelegate(this);
        reset();
    }
	
    private void reset()
    {
        m_euNewOpState	                            = EuOpertaeState.ENUM_WAIT;
    }
	#endregion
}
