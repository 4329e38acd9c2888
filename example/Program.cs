// In the engine's place: builds the scene as the editor wired it and plays the actions read from input.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	public static void Main(string[] args) {
		// This must be set before LoadLevel, which clears the scene, calls it to rebuild the
		// objects and then sends Awake and Start.
		Host.build = Build;
		Application.LoadLevel(args.Length > 0 ? int.Parse(args[0]) : 0);
		Console.WriteLine(Screen());
		// The loop stops at the end of input or once Quit has set quitting.
		for (string line; !Application.quitting && (line = Console.ReadLine()) != null;) {
			if (line.Trim() != "") {
				Console.WriteLine(Act(line));
			}
		}
	}

	public static void Build(int level) {
		// Objects join the scene in creation order, and Screen prints them in that order, so the
		// tests' expected screens depend on it.
		GameObject host = new GameObject("GameController") { tag = "GameController" };
		GameController game = host.AddComponent<GameController>();
		game.googleAnalytics = host.AddComponent<GoogleAnalyticsV3>();
		game.gamePanel = new GameObject("gamePanel");
		game.gameOverPanel = Hidden("gameOverPanel");
		game.startPanel = Hidden("startPanel");
		game.controlsUI = Hidden("controlsUI");
		game.timerUI = Hidden("timerUI");
		game.panelExit = Hidden("panelExit");
		game.totalCoinsText = new GameObject("coinsUI").AddComponent<Text>();
		// These Text components sit on hidden panels, so their text appears on the screen only
		// once the game activates the panel.
		game.guiText = game.timerUI.AddComponent<Text>();
		game.finalTimeText = game.gameOverPanel.AddComponent<Text>();
		game.level1 = Hidden("level1");
		game.level2 = Hidden("level2");
		game.level3 = Hidden("level3");
		if (level != 0) {
			game.myTimer = 60;
		}
		new GameObject("FinishSound") { tag = "FinishSound" }.AddComponent<AudioSource>();
		new GameObject("finish").AddComponent<MetaScript>();
		GameObject car = new GameObject("car");
		car.AddComponent<CarControl>().maxSpeed = 30;
		car.AddComponent<Collider>();
		new GameObject("boost").AddComponent<SpeedByContact>().currentCar = car.AddComponent<CarMain>();
	}

	static GameObject Hidden(string name) {
		GameObject panel = new GameObject(name);
		panel.SetActive(false);
		return panel;
	}

	// One action, then one frame of 0.1 s.
	public static string Act(string line) {
		string[] words = line.Trim().Split(' ');
		if (words[0] == "wait") {
			// decimal keeps the count exact. With the frame at the end, wait 1 runs 9 + 1 = 10
			// frames, which is one second, and wait 0.5 runs 4 + 1.
			for (int i = 1; i < decimal.Parse(words[1]) * 10; i++) {
				Host.Frame(0.1f);
			}
		} else if (words[0] == "boost" || words[0] == "finish") {
			// The car enters the pickup, if not gone, or the finish line.
			GameObject.Find(words[0])?.SendMessage("OnTriggerEnter", GameObject.Find("car").GetComponent<Collider>());
		} else {
			// Any other word goes by name to the GameController object, with the second word
			// passed as a string that Receive converts to the parameter's type, as in AddCoins 5.
			GameObject.FindWithTag("GameController").SendMessage(words[0], words.Length > 1 ? words[1] : null);
		}
		// The quit button also shows the exit panel.
		if (words[0] == "BtnQuit") {
			GameObject.Find("panelExit").SetActive(true);
		}
		Host.Frame(0.1f);
		return Screen();
	}

	public static string Screen() {
		// Keeps active objects whose components are all Text, which includes objects with none
		// such as gamePanel, and appends each text in brackets, as in coinsUI [Coins: 7].
		return string.Join(" | ", Host.scene.Where(o => o.activeSelf && o.components.All(c => c is Text))
			.Select(o => o.name + string.Concat(o.components.Select(c => " [" + ((Text)c).text + "]"))));
	}
}
