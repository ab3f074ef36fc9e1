// Stand-in for the game's two Unity scene files: "Loading" and "Main" are built here in code from the
// real classes, with their fields set and their buttons wired as the scene files would; the sprites are
// blank placeholders, there is no art. Also the host's commands: click, key, wait and show.
using System;
using System.Collections.Generic;
using System.Globalization;
using Prime31;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
	public static Text loadingText;

	/// <summary>
	/// Registers the two scenes and lists the store's products, as the store's console would.
	/// </summary>
	public static void Register()
	{
		GoogleIAB.storeProducts["gems_small"] = "$0.99";
		GoogleIAB.storeProducts["skin_pack"] = "$1.99";
		GoogleIAB.storeProducts["halloween_pack"] = "$2.99";
		GoogleIAB.storeProducts["gold_pack"] = "$0.99";
		Host.RegisterScene("Loading", BuildLoading);
		Host.RegisterScene("Main", () => new MainScene().Build());
	}

	/// <summary>
	/// Loads "Loading", prints each loading step, then runs the Main scene for a second and shows it.
	/// </summary>
	public static void Start()
	{
		Host.LoadScene("Loading");
		string shown = null;

		for (int frame = 0; Host.ActiveScene == "Loading" && frame < 200 && !Host.QuitRequested; frame++)
		{
			if (loadingText.text != shown)
			{
				shown = loadingText.text;
				Host.Log("Loading " + shown);
			}
			Host.Step(Host.FrameTime);
		}

		if (loadingText.text != shown)
		{
			Host.Log("Loading " + loadingText.text);
		}

		Host.Run(1f);
		Show();
	}

	public static void Command(string line)
	{
		string[] parts = line.Trim().Split(new[] { ' ' }, 2);
		string argument = parts.Length > 1 ? parts[1].Trim() : "";

		switch (parts[0])
		{
			case "click":
				if (!Host.Click(argument))
				{
					Host.Log("No active object named " + argument);
				}
				Host.Step(Host.FrameTime);
				break;
			case "key":
				Host.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), argument));
				Host.Step(Host.FrameTime);
				break;
			case "wait":
				Host.Run(float.Parse(argument, CultureInfo.InvariantCulture));
				break;
			case "show":
				Show();
				break;
			case "":
			case "#":
				break;
			default:
				Host.Log("Commands: click NAME, key Escape, wait S, show");
				break;
		}
	}

	/// <summary>
	/// The active screen's name, then every active Text as "name: text".
	/// </summary>
	public static void Show()
	{
		UIManager uiManager = UnityEngine.Object.FindObjectOfType<UIManager>();
		Host.Log("[" + (uiManager != null && uiManager.activeUI != null ? uiManager.activeUI.name : Host.ActiveScene) + "]");

		foreach (GameObject go in Host.AllObjects())
		{
			Text text = go.GetComponent<Text>();

			if (text != null && go.activeInHierarchy)
			{
				Host.Log(go.name + ": " + text.text);
			}
		}
	}

	static void BuildLoading()
	{
		GameObject screen = new GameObject("LoadingScreen");
		Animator blackScreen = new GameObject("BlackScreen").AddComponent<Animator>();
		blackScreen.transform.SetParent(screen.transform);
		ProgressBar progressBar = new GameObject("ProgressBar").AddComponent<ProgressBar>();
		progressBar.transform.SetParent(screen.transform);
		progressBar.fill = new GameObject("Fill").transform;
		progressBar.fill.SetParent(progressBar.transform);
		loadingText = new GameObject("Progress").AddComponent<Text>();
		loadingText.transform.SetParent(screen.transform);

		LoadingScript loadingScript = screen.AddComponent<LoadingScript>();
		loadingScript.blackScreen = blackScreen;
		loadingScript.progressBar = progressBar;
		loadingScript.progressText = loadingText;
	}
}
