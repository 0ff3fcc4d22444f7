/*
 * Shows the reward confirmation after a video ad. Awake wires one OK button. When that button is
 * clicked, it plays a coin sound and passes 100 to CFileData.SetCoinCount. It then refreshes the
 * coin display of the screen recorded in DynamicLoadUI.euBelowVideoAdUI and hides itself a tenth
 * of a second later.
 */
using UnityEngine;

public class VideoRewardUI : UI_Logic
{
	/*******按键***********/
	private ClickButton					clickbtnOK;
	
	#region 物理接口
	void Awake( )
	{
		Init();
	}
	
	#endregion
	
	#region ui逻辑重写
	public override void findTransform( )
	{
		// Assumes a child named "OK" exists; FindChild returns null otherwise and this line
		// throws.
		clickbtnOK						= transform.FindChild( "OK" ).gameObject.AddComponent<ClickButton>()  ;
		clickbtnOK.m_iSign				= UI_Sign.VIDEO_AD_UI_OK ;
		commonClickBtnDelegateSet( clickbtnOK );
	}
 	
	public override bool commonTouchButton( BaseButton baseObj )
    {
        // Always accepts the press, so the button always shows its pressed inset.
        return true;
	}
	
    public override void commonClickButton( BaseButton baseObj )
	{
		
		switch(baseObj.m_iSign)
		{	
			case UI_Sign.VIDEO_AD_UI_OK:
			{
				CUIScenceAudio.instance.PlaySound(EuAudioType.enum_type_gain_coin);
				
				CFileData.SetCoinCount( 100 );
				// Delayed by name through Invoke, so the refresh below runs in this frame before
				// the screen is deactivated.
				Invoke( "DisableGameobject", 0.1f );
				
				// Only these four screens have their coin display refreshed; any other value
				// refreshes nothing.
				switch( DynamicLoadUI.euBelowVideoAdUI )
				{
					case EuEnableUI.enum_ui_level: 
					{
                        ChooseLevel.Instance.RefreshCoinCount();
					}break;
					
					case EuEnableUI.enum_ui_shop_tool:
					{
						ShopWithToolUI.instance.RefreshCoinCount( );
					}break;
					
					case EuEnableUI.enum_ui_shop_dollar:
					{
						ShopWithDollarUi.instance.RefreshCoinCount( );
					}break;
					
					case EuEnableUI.enum_ui_update_horse:
					{
						UpdateHorse.instance.RefreshCoinCount( );
					}break;
				}
			}break;
			
		}
	}

	private void DisableGameobject( )
	{
		DynamicLoadUI.instance.InactiveVideoRewardUI( );
	}
	
	public override void commonLeaveButton(BaseButton baseObj )
    {
		switch(baseObj.m_iSign)
		{
            case UI_Sign.VIDEO_AD_UI_OK:
			
			break;

		}
	}
	#endregion
}
