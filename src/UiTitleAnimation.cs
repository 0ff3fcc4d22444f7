using UnityEngine;

/// <summary>
/// Plays the title's show animation when the title appears, at the first start and on each return
/// from the stable; the title's input waits until it ends.
/// </summary>
public class UiTitleAnimation : MonoBehaviour
{
	public static bool bPlayShowAnimation = true;
	const float SHOW_TIME = 1.0f;

	void Update()
	{
		if (bPlayShowAnimation)
		{
			bPlayShowAnimation = false;
			animation.Play("TitleShow");
			UIFirstPage.bWaitLoadEnd = true;
			Invoke("EndShowAnimation", SHOW_TIME);
		}
	}

	void EndShowAnimation()
	{
		UIFirstPage.bWaitLoadEnd = false;
	}
}
