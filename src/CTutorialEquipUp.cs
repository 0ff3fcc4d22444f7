using UnityEngine;

//this class is use to show the equip upgrade method
public class  CTutorialEquipUp : MonoBehaviour
{
	public GameObject oParticle;
	public GameObject oTutorialCamera;
	
	private void  Start ()
	{
	}
	
	/// <summary>
	/// This uses the same conversion as the tutorial ring. texturePos is in viewport units, is
	/// scaled by the screen size, is projected through oTutorialCamera, and lands at world z 3.
	/// </summary>
	public void  SetParticlePos (Vector3 texturePos)
	{
		Vector3 ptPosition = texturePos;
		
		ptPosition.x = ptPosition.x * Screen.width;
		ptPosition.y = ptPosition.y * Screen.height;
		
		Vector3 vtPos = oTutorialCamera.camera.ScreenToWorldPoint(ptPosition);
		vtPos.z = 3;
		oParticle.transform.position = vtPos;
	}
}
