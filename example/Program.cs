// The start. It plays the Unity player's part: engine scenes are not written, so it builds in code
// what the menu scene and the race scene hold, then reads commands from standard input, one a line,
// and runs frames between them:
//   tap NAME      press and release over the active button of that object name (or a path's end)
//   tapat X Y     press and release at pixel X, Y (0, 0 is the bottom left of the 800 x 480 screen)
//   key escape    press and release the back key
//   drag X1 Y1 X2 Y2  press at X1, Y1, move to X2, Y2 over a few frames and release there
//   wait SECONDS  run frames for that long
//   show          print the screen: the active objects with their texts, buttons and textures
// It ends at the end of input or when the game quits. Debug.Log goes to standard error.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>After each input the game runs this long, so that a screen shift has ended.</summary>
	const float SETTLE_TIME = 1.2f;
	static bool s_bQuit;

	static void Main()
	{
		Start();
		string line;
		while (!s_bQuit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#")) continue;
			Console.WriteLine("> " + line.Trim());
			Run(words);
		}
		Console.WriteLine(s_bQuit ? "the game quit" : "end of input");
	}

	/// <summary>Builds the menu scene and runs until the title's show animation lets input through.</summary>
	public static void Start()
	{
		s_bQuit = false;
		Application.quitting -= OnQuit;
		Application.quitting += OnQuit;
		PlayerLoop.sceneBuilder = BuildScene;
		BuildMenuScene();
		RunFor(1.2f);
	}

	static void OnQuit()
	{
		s_bQuit = true;
	}

	static void Run(string[] words)
	{
		switch (words[0])
		{
			case "tap":
				if (!Tap(string.Join(" ", words.Skip(1))))
				{
					Console.WriteLine("no active button " + string.Join(" ", words.Skip(1)));
				}
				break;
			case "tapat":
				Press(Number(words[1]), Number(words[2]));
				break;
			case "key":
				Escape();
				break;
			case "drag":
				Drag(Number(words[1]), Number(words[2]), Number(words[3]), Number(words[4]));
				break;
			case "wait":
				RunFor(Number(words[1]));
				break;
			case "show":
				Show();
				break;
			default:
				Console.WriteLine("commands: tap NAME, tapat X Y, key escape, drag X1 Y1 X2 Y2, wait SECONDS, show");
				break;
		}
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	/// <summary>Presses and releases over the named button; false when no such button is active.</summary>
	public static bool Tap(string name)
	{
		Transform button = FindButton(name);
		if (button == null) return false;
		Rect rect = button.GetComponent<BaseButton>().rect;
		Press(rect.x + rect.width / 2, rect.y + rect.height / 2);
		return true;
	}

	public static void Escape()
	{
		Input.SetKey(KeyCode.Escape, true);
		RunFor(0);
		Input.SetKey(KeyCode.Escape, false);
		RunFor(SETTLE_TIME);
	}

	public static void Press(float x, float y)
	{
		Input.SetPointer(x, y, true);
		RunFor(0);
		Input.SetPointer(x, y, false);
		RunFor(SETTLE_TIME);
	}

	/// <summary>Presses at the first point, moves to the second over a few frames and releases there.</summary>
	static void Drag(float x1, float y1, float x2, float y2)
	{
		const int STEPS = 10;
		for (int i = 0; i <= STEPS; i++)
		{
			Input.SetPointer(x1 + (x2 - x1) * i / STEPS, y1 + (y2 - y1) * i / STEPS, true);
			RunFor(0);
		}
		Input.SetPointer(x2, y2, false);
		RunFor(SETTLE_TIME);
	}

	/// <summary>Runs one frame, and more until that many seconds have passed.</summary>
	public static void RunFor(float seconds)
	{
		float end = Time.time + seconds;
		do
		{
			PlayerLoop.RunFrame();
		}
		while (Time.time < end - 0.001f && !s_bQuit);
	}

	/// <summary>The last active, enabled button whose name, or path's end, matches: later objects lie on top.</summary>
	static Transform FindButton(string name)
	{
		return UnityEngine.Object.FindObjectsOfType<Transform>().LastOrDefault(t =>
		{
			BaseButton btn = t.GetComponent<BaseButton>();
			return btn != null && btn.enabled && (Path(t) == name || Path(t).EndsWith("/" + name));
		});
	}

	static string Path(Transform t)
	{
		return t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
	}

	static void Show()
	{
		Console.WriteLine("-- screen at " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " s, coins " + CFileData.coinCount);
		foreach (Transform root in UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null))
		{
			foreach (string line in ShowTree(root, 0)) Console.WriteLine(line);
		}
	}

	/// <summary>The objects that draw something, with the parents that lead to them.</summary>
	static List<string> ShowTree(Transform t, int depth)
	{
		List<string> lines = new List<string>();
		if (!t.gameObject.activeInHierarchy) return lines;
		for (int i = 0; i < t.childCount; i++) lines.AddRange(ShowTree(t.GetChild(i), depth + 1));
		string line = Describe(t);
		if (line.Length > 0 || lines.Count > 0) lines.Insert(0, new string(' ', depth * 2) + t.name + line);
		return lines;
	}

	static string Describe(Transform t)
	{
		string line = string.Empty;
		GUIText text = t.GetComponent<GUIText>();
		if (text != null && text.enabled) line += "  \"" + text.text.Replace("\n", "\\n") + "\"";
		BaseButton btn = t.GetComponent<BaseButton>();
		if (btn != null && btn.enabled) line += "  [button at " + (int)(btn.rect.x + btn.rect.width / 2) + "," + (int)(btn.rect.y + btn.rect.height / 2) + "]";
		GUITexture tex = t.GetComponent<GUITexture>();
		if (tex != null && tex.enabled) line += "  <" + (tex.texture == null ? "image" : tex.texture.name) + ">";
		return line;
	}

	public static void BuildScene(string name)
	{
		if (name == "ShiftScence") BuildRaceScene();
		else Console.WriteLine("no scene " + name);
	}

	/// <summary>
	/// The menu scene: a main camera looking at the title, the object that loads the data and the
	/// screens and plays the menu's sounds, the stable with its six doors and black overlay, and the
	/// horses in their stalls; then the title screen.
	/// </summary>
	static void BuildMenuScene()
	{
		GameObject objCamera = new GameObject("Main Camera");
		objCamera.tag = "MainCamera";
		Camera cam = objCamera.AddComponent<Camera>();
		cam.fieldOfView = 35;
		cam.near = 3;
		objCamera.transform.position = new Vector3(0, 3, -20);
		objCamera.transform.eulerAngles = new Vector3(5, 0, 0);
		GameObject objLeaves = new GameObject("Leaves");
		objCamera.AddComponent<EnterStableOfCamera>().objLeaves = objLeaves;

		GameObject objUI = new GameObject("UI");
		objUI.AddComponent<InitGameData>();
		objUI.AddComponent<DynamicLoadUI>();
		objUI.AddComponent<CUIScenceAudio>();

		GameObject objStable = new GameObject("Stable");
		Transform[] arrDoor = new Transform[6];
		float[] arrStallZ = { 5.8f, 1.1f, -3.6f, -8.3f, -7.6f, -2.9f };
		for (int i = 0; i < 6; i++)
		{
			GameObject objStall = new GameObject("stall" + i);
			objStall.transform.parent = objStable.transform;
			objStall.transform.position = new Vector3(i < 4 ? -8f : 8f, 0, arrStallZ[i]);
			arrDoor[i] = new GameObject("door" + i).transform;
			arrDoor[i].parent = objStall.transform;
			arrDoor[i].localPosition = new Vector3(i < 4 ? 2.105f : -2.105f, 0, 0.743f);
		}
		GameObject objBlack = new GameObject("BlackOverlay");
		objBlack.transform.parent = objStable.transform;
		objBlack.transform.position = new Vector3(0, 0, 5);
		GUITexture black = objBlack.AddComponent<GUITexture>();
		black.texture = Resources.Load("Texture/BlackBackground") as Texture;
		black.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		black.color = new Color(0, 0, 0, 0.5f);
		objBlack.SetActive(false);
		Stable stable = objStable.AddComponent<Stable>();
		stable.transBarDoor = arrDoor;
		stable.transBlackUI = objBlack.transform;
		objStable.AddComponent<CloneHorseInStable>();

		DynamicLoadUI.instance.ActiveTitleUI();
	}

	/// <summary>
	/// The race scene, asked for as "ShiftScence" (it stands in for the transition scene): the race
	/// camera, the race UI with its sounds, and the race with the player's and the AI horses.
	/// </summary>
	static void BuildRaceScene()
	{
		GameObject objCamera = new GameObject("Main Camera");
		objCamera.tag = "MainCamera";
		objCamera.AddComponent<Camera>();
		GameObject objUI = new GameObject("GamingUI");
		objUI.AddComponent<GamingScenceUIMgr>();
		objUI.AddComponent<CGameScenceAudio>();
		new GameObject("GameLogic").AddComponent<GameLogic>();
		objCamera.AddComponent<CTPCamera>();
		Console.WriteLine("race scene: " + LevelInformation.arrLevel[ChooseLevel.m_iLevelNum].strLevelName);
	}
}
