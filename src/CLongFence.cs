/*
 * Obstacle that reports itself as jumpable and sets no distances.
 */
using UnityEngine;

public class CLongFence : CObstacle {

	public CLongFence()
	{
	}	
	
	void Start () {

	}

	public override bool IsJump()
	{
		return true;
	}
}
