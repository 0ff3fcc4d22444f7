/*
 * Base for screen controllers. A subclass locates its buttons in findTransform, reached through
 * Init. It then wires each button's callbacks to its overrides with commonClickBtnDelegateSet, and
 * ClickButton calls those overrides as input arrives.
 */
using UnityEngine;

public abstract class UI_Logic : MonoBehaviour 
{
    #region 公有成员
	/// <summary>
	/// Set while a sub-screen is shown over this one; subclasses use it to ignore input.
	/// </summary>
	public		bool								bDisplayChildUI;
	#endregion
	
    #region 接口函数
    public void Init()
    {
		findTransform();
    }
	public abstract void findTransform( );
	/// <summary>
	/// Returning false keeps the button from entering its pressed state.
	/// </summary>
	public abstract bool commonTouchButton( BaseButton  baseObj );
	public virtual void commonDragButton(BaseButton baseObj )
    {
    }
    public abstract void commonLeaveButton(BaseButton baseObj );

	public abstract  void commonClickButton( BaseButton baseObj );

    /// <summary>
    /// Wires all four callbacks; ClickButton invokes touch, click and leave without null checks, so
    /// it must run before the button receives input.
    /// </summary>
    public void commonClickBtnDelegateSet( BaseButton baseObj )
    {
        baseObj.clickDelegate							= commonClickButton ;
        baseObj.touchDelegate							= commonTouchButton ;
        baseObj.dragDelegate							= commonDragButton ;
        baseObj.leaveDelegate							= commonLeaveButton ;
    }
	
	//android key back invoke
	public bool InputAndroidEscape( )
	{
		if( Application.platform == RuntimePlatform.Android )
        {
            if ( Input.GetKeyUp(KeyCode.Escape))
            {
               return true;
            }
        }
        else
        {
            if ( Input.GetKeyUp(KeyCode.Escape))
            {
               return true;
            }
        }
		
		return false;
	}

	#endregion
}
