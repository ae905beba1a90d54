// The host: does the engine's part. It builds the game's levels, plays as Android (or the platform named as
// its argument), turns typed lines into touches and presses, and prints the screen after each line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

static class Program
{
	static GameObject ball, hoop;

	static void Main(string[] args)
	{
		Application.platform = args.Length > 0 ? Enum.Parse<RuntimePlatform>(args[0]) : RuntimePlatform.Android;
		Engine.levels["Instructions"] = BuildInstructions;
		Engine.levels["MainMenu"] = BuildMainMenu;
		Engine.levels["MainGame"] = BuildMainGame;
		Engine.Load("Instructions");
		Engine.Frame();
		Print();
		for (string line; (line = Console.ReadLine()) != null; )
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try
			{
				Do(words);
			}
			catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
			{
				Console.WriteLine("usage: touch | swipe DX DY [DT] | press NAME | hit TAG | hoop | wait SECONDS");
			}
			Print();
		}
	}

	static void Do(string[] words)
	{
		switch (words.FirstOrDefault())
		{
			case "touch":
				Touch(TouchPhase.Began, Vector2.zero, Engine.step);
				break;
			case "swipe":
				Touch(TouchPhase.Moved, new Vector2(Number(words[1]), Number(words[2])), words.Length > 3 ? Number(words[3]) : Engine.step);
				break;
			case "press":
				VCButtonBase.pressed = words[1];
				Engine.Frame();
				VCButtonBase.pressed = null;
				break;
			case "hit":
				ball?.SendMessage("OnCollisionEnter", new Collision { collider = new Collider { tag = words[1] } });
				break;
			case "hoop":
				hoop?.SendMessage("OnTriggerExit", ball.GetComponent<Collider>());
				break;
			case "wait":
				for (float end = Time.time + Number(words[1]); Time.time < end; )
					Engine.Frame();
				break;
			default:
				Console.WriteLine("unknown command: " + string.Join(' ', words));
				break;
		}
	}

	static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

	static void Touch(TouchPhase phase, Vector2 delta, float seconds)
	{
		Input.touches = new[] { new Touch { phase = phase, deltaPosition = delta, deltaTime = seconds } };
		Engine.Frame();
		Input.touches = new Touch[0];
	}

	static void Print()
	{
		Console.WriteLine("== " + Engine.level + " | shown: " + string.Join(", ", Object.FindObjectsOfType<Transform>().Select(t => t.gameObject.name)));
		foreach (var label in Object.FindObjectsOfType<UILabel>())
			Console.WriteLine("   " + label.gameObject.name + ": " + label.text.Replace('\n', ' '));
		if (Engine.level == "MainGame")
			Console.WriteLine("   ball at " + ball.transform.position + ", camera looks along " + Camera.main.transform.forward);
	}

	static GameObject Make(string name, bool shown = true)
	{
		var gameObject = new GameObject(name);
		gameObject.SetActive(shown);
		return gameObject;
	}

	static void Buttons(GameObject panel, params string[] names)
	{
		foreach (string name in names)
			panel.AddComponent<VCButtonBase>().vcName = name;
	}

	static UILabel Label(GameObject gameObject, string text = "")
	{
		var label = gameObject.AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	static void BuildInstructions()
	{
		Make("AdController").AddComponent<AdController>();
		Make("Instructions").AddComponent<InstructionsController>();
	}

	static void BuildMainMenu()
	{
		Make("AdController").AddComponent<AdController>();
		var menu = Make("MainMenu");
		var difficulty = Make("Difficulty", false);
		var options = Make("Options", false);
		var mainMenu = menu.AddComponent<MainMenuController>();
		mainMenu.difficultymenu = difficulty;
		mainMenu.optionsmenu = options;
		mainMenu.scoresLabel = Label(menu);
		Buttons(menu, "PlayButton", "OptionsButton", "FBButton");
		difficulty.AddComponent<DifficultyController>().mainmenu = menu;
		Buttons(difficulty, "EasyButton", "MediumButton", "HardButton", "DifficultyBack");
		var optionsController = options.AddComponent<OptionsController>();
		optionsController.mainmenu = menu;
		optionsController.soundLabel = Label(options);
		optionsController.scoresLabel = Label(options);
		Buttons(options, "SoundButton", "ResetButton", "OptionsBack");
		var facebook = Make("FacebookController").AddComponent<FacebookController>();
		facebook.mainmenu = menu;
		facebook.pleasewait = Make("PleaseWait", false);
	}

	static void BuildMainGame()
	{
		Make("AdController").AddComponent<AdController>();
		ball = Make("Ball");
		ball.transform.position = new Vector3(-3.8f, 1.662f, 0);
		var ballScript = ball.AddComponent<BallScript>();
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<Collider>();
		ball.AddComponent<AudioSource>().clip = new AudioClip { name = "bounce" };
		ballScript.message1 = Make("SwipeFaster", false);
		ballScript.message1.AddComponent<Deactivate>();
		hoop = Make("Hoop");
		var scoreKeeper = hoop.AddComponent<ScoreKeeper>();
		scoreKeeper.label = Label(hoop, "SCORE: 0");
		scoreKeeper.ThrowLabel = Label(hoop, "THROWS: 0");
		scoreKeeper.win = new AudioClip { name = "win" };
		scoreKeeper.applause = new AudioClip { name = "applause" };
		hoop.AddComponent<AudioSource>();
		scoreKeeper.fbMessage = Make("SharePrompt", false);
		Buttons(scoreKeeper.fbMessage, "FBShare", "FBClose");
		Buttons(Make("ExitButton"), "ExitButton");
		var share = Make("GameFBController").AddComponent<GameFBController>();
		share.message1 = scoreKeeper.fbMessage;
		share.pleasewait = Make("PleaseWait", false);
		var camera = Make("Camera");
		camera.transform.position = new Vector3(0, 2, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<LookAt>().obj = ball;
	}
}
