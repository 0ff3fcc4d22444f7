/*
 * Checks that one press and release over a button reaches a screen's touch, click and leave
 * handlers in that order, through a screen subclass that records each call.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ButtonTests
{
	/// <summary>A screen that records which of its handlers a button reached.</summary>
	class RecordingScreen : UI_Logic
	{
		public readonly List<string> calls = new List<string>();
		public override void findTransform() { }
		public override bool commonTouchButton(BaseButton baseObj) { calls.Add("touch"); return true; }
		public override void commonClickButton(BaseButton baseObj) { calls.Add("click"); }
		public override void commonLeaveButton(BaseButton baseObj) { calls.Add("leave"); }
	}

	[Fact]
	public void PressAndReleaseOverAButtonReachTouchClickAndLeaveInOrder()
	{
		World.Empty();
		GameObject obj = new GameObject("button");
		obj.transform.position = new Vector3(0.5f, 0.5f, 0);
		// On the 800 by 480 screen, position (0.5, 0.5) is pixel (400, 240), so this inset covers
		// 350 to 450 across and 220 to 260 up. The press below falls inside it.
		obj.AddComponent<GUITexture>().pixelInset = new Rect(-50, -20, 100, 40);
		RecordingScreen screen = obj.AddComponent<RecordingScreen>();
		ClickButton button = obj.AddComponent<ClickButton>();
		screen.commonClickBtnDelegateSet(button);

		Program.Press(400, 240);

		// The release asks the screen again before it clicks.
		Assert.Equal(new[] { "touch", "touch", "click", "leave" }, screen.calls);
		World.NoErrors();
	}
}
