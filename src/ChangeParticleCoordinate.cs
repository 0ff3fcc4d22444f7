/*
 * Keeps particleRing at the world point under textureRing's screen spot, recomputed in Start and
 * every Update.
 */
using UnityEngine;

public class ChangeParticleCoordinate : MonoBehaviour {
	
	public GameObject oTextureRing;
	public GameObject oParticleRing;
	public GameObject oCameraTutorial;
		
	// Use this for initialization
	void  Start ()
	{
		foreach(Transform child in gameObject.GetComponentInChildren<Transform>()){
			if(child.name.Equals("textureRing")){
				oTextureRing = child.gameObject;
			}else if(child.name.Equals("particleRing")){
				oParticleRing = child.gameObject;
			}
		}
		SetParticleCoordinate();
	}
	
	//前提是oTextureRing　oParticleRing　和摄像机共面而又分离
	void SetParticleCoordinate()
	{
		// textureRing's x and y are read as 0-to-1 screen fractions and scaled to pixels, with its
		// z as depth. oCameraTutorial must be assigned beforehand, since Start does not look it
		// up.
		Vector3 ptPosition = oTextureRing.transform.position;
		ptPosition.x = ptPosition.x * Screen.width;
		ptPosition.y = ptPosition.y * Screen.height;
		oParticleRing.transform.position = oCameraTutorial.camera.ScreenToWorldPoint(ptPosition);
	}
	// Update is called once per frame
	void  Update ()
	{
		SetParticleCoordinate();
	}
}
