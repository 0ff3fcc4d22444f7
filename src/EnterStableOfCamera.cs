using UnityEngine;

/// <summary>
/// The menu camera's view into the stable. It holds the leaves in front of the stable, which the
/// stable hides while it shows a horse and shows again on the way back to the title.
/// </summary>
public class EnterStableOfCamera : MonoBehaviour
{
	public static EnterStableOfCamera instance;
	public GameObject objLeaves;

	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}
}
