/*
 * Switches a video-ad button between its lit and greyed looks depending on Platform.g_bAdIsReady.
 * Init must supply the light object first, which Start does not do, or the refresh does nothing.
 * RefreshBunStatus can be called again whenever ad readiness changes.
 */
using UnityEngine;

public class VideoBtn : MonoBehaviour
{
	private GameObject				objLight;
	
	public void Init( GameObject light )
	{
		objLight					= light;
	}
	
	void Start( )
	{
		RefreshBunStatus( );
	}
	
	public void RefreshBunStatus( )
	{
		if( objLight == null )
		{
			return ;
		}
		// When an ad is ready, the lit texture and the light's animation are shown; otherwise the
		// grey texture is used and the light is hidden.
		if( Platform.g_bAdIsReady )
		{
			this.gameObject.guiTexture.texture	=	DynamicLoadUI.instance.textureLightVideoAdBtn ;
			objLight.active						= 	true;
			objLight.animation.Play("VidelAdBtn");
		}
		else
		{
			this.gameObject.guiTexture.texture	=	DynamicLoadUI.instance.textureBrayVideoAdBtn ;
			objLight.active						=	false;
		}
	}
}
