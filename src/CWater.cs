/*
 * Obstacle that only sets the shared jump distances in Start and keeps the base non-jumpable
 * answers.
 */
using UnityEngine;

public class CWater : CObstacle {
	public CWater()
	{
	}	
	
	void Start () {

		m_fInnerJumpDis = 1.5f;
		m_fDis = Quar.GetDisToCenter(transform.position.x, transform.position.z);
		m_fBeginJumpDis = 7f;
	}
}
