/*
 * Holds the shared state for a GUITexture button: its screen hit rectangle, its press state and
 * sign, and the four callbacks a screen assigns. ResetRect and UpdateRectData read the texture's
 * screen rect and pixel inset. They also build a pressed inset scaled by fDownScale. IsInArea
 * tests pointer positions against that rect.
 */
using UnityEngine;

public class BaseButton : MonoBehaviour 
{
	public enum EuOpertaeState
	{
		ENUM_WAIT = 0,
		ENUM_TOUCH ,
		ENUM_MOVE,
		ENUM_CLICK,
		ENUM_DRAG,
	}
	
	/// <summary>
	/// Press state that subclasses advance; ClickButton reads and writes only m_euNewOpState in its
	/// input handling.
	/// </summary>
	public       EuOpertaeState 					m_euOldOpState;	
	public       EuOpertaeState						m_euNewOpState;
	/// <summary>
	/// Identifier that screen handlers switch on, set from the UI_Sign constants after the
	/// component is added.
	/// </summary>
	public       int								m_iSign;
	
	/// <summary>
	/// Hit area in the same pixel space as Input.mousePosition and Touch.position, since IsInArea
	/// compares those values against it directly.
	/// </summary>
	public 		 Rect								rect;
	
	public delegate bool TouchButton( BaseButton obj );
	public delegate void LeaveButton( BaseButton obj );
	public delegate void DragButton( BaseButton obj );
	public delegate void ClickButton( BaseButton obj );
	
	public TouchButton								touchDelegate;
	public LeaveButton								leaveDelegate;
	public DragButton								dragDelegate;
	public ClickButton								clickDelegate;
	
	/// <summary>
	/// Inset shown while pressed, derived from rectPixelinsetUp; rectPixelinsetUp is the inset
	/// restored on release.
	/// </summary>
	public Rect										rectPixelinsetDown;
	public Rect										rectPixelinsetUp;
	
	/// <summary>
	/// Each inset field is multiplied by this. An inset of (-50, -25, 100, 50) becomes (-45, -22.5,
	/// 90, 45), so the pressed image is smaller.
	/// </summary>
	private float 									fDownScale = 0.9f;
	
	#region 接口
	private void Awake( )
	{
		ResetRect( );
	}
	
    public void ResetRect()
    {
        // Runs from Awake, so the hit rect reflects the layout at creation; call UpdateRectData
        // after the texture moves or resizes.
        rect = this.guiTexture.GetScreenRect();
        rectPixelinsetUp = this.guiTexture.pixelInset;
		rectPixelinsetDown.x							= rectPixelinsetUp.x * fDownScale;
		rectPixelinsetDown.y							= rectPixelinsetUp.y * fDownScale;
		rectPixelinsetDown.width						= rectPixelinsetUp.width * fDownScale;
		rectPixelinsetDown.height						= rectPixelinsetUp.height * fDownScale;
    }
	
	//调节距离
	public void ExtraRect(float l_width, float r_width, float t_height, float d_height)
	{
		// Margins are fractions of the screen. 0.05 on an 800-pixel-wide screen widens that side
		// by 40 pixels.
		l_width											*= Screen.width;
		r_width											*= Screen.width;
		t_height										*= Screen.height;
		d_height										*= Screen.height;
		
		rect.xMin										-= l_width;
		rect.xMax										+= r_width;
		// y grows upward in this space, so the bottom margin lowers yMin and the top margin raises
		// yMax.
		rect.yMin										-= d_height;
		rect.yMax										+= t_height;
	}
	
	//更新当前数据
	public void UpdateRectData( )
	{
		// Repeats the ResetRect computation so callers can resync after layout changes; any
		// earlier ExtraRect margins are discarded.
		rect 								= this.guiTexture.GetScreenRect();
        rectPixelinsetUp 					= this.guiTexture.pixelInset;
		rectPixelinsetDown.x				= rectPixelinsetUp.x * fDownScale;
		rectPixelinsetDown.y				= rectPixelinsetUp.y * fDownScale;
		rectPixelinsetDown.width			= rectPixelinsetUp.width * fDownScale;
		rectPixelinsetDown.height			= rectPixelinsetUp.height * fDownScale;
	}
	
	public bool IsInArea( Vector2 vtPoint )
    {
        // Strict comparisons, so a point exactly on an edge counts as outside.
        return ( vtPoint.x > rect.xMin && vtPoint.x < rect.xMax && vtPoint.y > rect.yMin && vtPoint.y < rect.yMax );
    }
	#endregion
}
