// The start: does Unity's part for the arcade round. It builds the scene, runs the frames and turns
// typed lines into the player's mouse and the physics' events.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	/// <summary>
	/// Seconds of game time per Time.Step; wait turns seconds into frames with it, so wait 0.2 runs
	/// 10 frames.
	/// </summary>
	public const float frame = 0.02f;
	public static shootBallArcade[] balls;
	public static shootBallArcade last; // the last shot ball
	public static GameObject basket;

	static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

	// Builds the arcade scene, wired as a Unity scene would wire it
	public static void Build() {
		// Emptying GameObject.all matters when Build runs again, as the tests do, because
		// Time.Step walks that list and would otherwise keep updating the earlier scene's objects.
		GameObject.all.Clear();
		last = null;
		Screen.height = 1000;
		var cam = Add<Camera>("Camera");
		cam.transform.position = new Vector3(0, 2, -8);
		var shootPos = new GameObject("ShootPos");
		shootPos.transform.position = new Vector3(0, 1, -5);
		shootPos.transform.localEulerAngles = new Vector3(-30, 0, 0);
		var canvas = Add<Canvas>("Canvas");
		var down = Add<Image>("MouseDown");
		var up = Add<Image>("MouseUp");
		var bottom = new GameObject("Bottom");
		balls = new shootBallArcade[3];
		for (int i = 0; i < 3; i++) {
			var g = new GameObject("Ball" + (i + 1)) { tag = "Basketball" };
			g.transform.position = i == 0 ? shootPos.transform.position : new Vector3(i, 0.5f, -6);
			g.AddComponent<Collider>();
			g.AddComponent<Rigidbody>();
			g.AddComponent<AudioSource>();
			var b = balls[i] = g.AddComponent<shootBallArcade>();
			b.cam = cam; b.canvas = canvas; b.mousePosDown = down; b.mousePosUp = up;
			b.originalShootPos = shootPos; b.bottom = bottom; b.hit = new AudioClip { name = "hit" };
			// Only Ball1 starts with activeBall 1 and at the shooting point; returnTheBallArcade
			// later passes that flag to the next ball in array order, Ball3 wrapping to Ball1.
			b.activeBall = i == 0 ? 1 : 0;
		}
		// The one array is shared by the return handler, the score and the timer, so all three see
		// the same balls in the same order.
		var ballObjects = balls.Select(b => b.gameObject).ToArray();
		bottom.AddComponent<returnTheBallArcade>().balls = ballObjects;
		basket = new GameObject("Basket");
		basket.AddComponent<Collider>();
		basket.AddComponent<AudioSource>();
		var score = basket.AddComponent<inTheBasketArcade>();
		score.basketball = ballObjects; score.check = new AudioClip { name = "check" };
		score.highScoreText = Add<Text>("HighScore"); score.currentScore = Add<Text>("Score");
		var timer = new GameObject("Timer").AddComponent<TimerScript>();
		timer.timerText = Add<Text>("Clock"); timer.balls = ballObjects; timer.minutes = 1;
		timer.tickTock = Add<AudioSource>("TickTock"); timer.tickTock.clip = new AudioClip { name = "tickTock" };
		timer.menuButton = new GameObject("MenuButton");
		timer.pauseCanvas = new GameObject("PauseCanvas") { activeSelf = false };
		timer.resumeButton = new GameObject("ResumeButton");
	}

	public static void Main() {
		Build();
		// One frame runs before any input so that every behaviour's Start has run first.
		Time.Step(frame);
		string line;
		while ((line = Console.ReadLine()) != null) Run(line);
	}

	// One typed line: down X Y, up X Y, wait S, in, bounce X Y Z or newstart
	public static void Run(string line) {
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		var n = words.Skip(1).Select(w => float.TryParse(w, out var f) ? f : float.NaN).ToArray();
		// The command key is the first word plus the count of numbers, e.g. down 500 700 gives
		// down2; any later word that is not a number empties the key, so wait x is skipped.
		string command = n.Any(float.IsNaN) ? "" : words.FirstOrDefault() + n.Length;
		if (command == "down2" || command == "up2") {
			Input.mousePosition = new Vector3(n[0], n[1], 0);
			Input.down = command == "down2";
			// The button flags last one frame only, because Time.Step clears them after it.
			Input.up = !Input.down;
			Time.Step(frame);
			// After the frame, the ball with activeBall 1 and canShootBall false becomes last; if
			// none matches, the earlier last is kept for in and bounce.
			last = balls.FirstOrDefault(b => b.activeBall == 1 && !b.canShootBall) ?? last;
		}
		else if (command == "wait1") for (int i = 0; i < Math.Round(n[0] / frame); i++) Time.Step(frame);
		else if (command == "newstart0") foreach (var b in balls) b.newStartPos();
		else if (command == "in0" && last != null) basket.SendMessage("OnTriggerEnter", last.GetComponent<Collider>());
		else if (command == "bounce3" && last != null) {
			// The ball is moved first so that the collision message runs with it at the given
			// point.
			last.transform.position = new Vector3(n[0], n[1], n[2]);
			last.gameObject.SendMessage("OnCollisionEnter", new Collision());
		}
		else Console.WriteLine("skipped: " + line);
	}
}
