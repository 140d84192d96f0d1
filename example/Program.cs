// The start: it plays the engine host's part for the game's scripts. It builds the scene named on
// the command line (MainMenu when none is named) as the scene files would hold it, runs the frames,
// and reads the player's input as typed commands, one a line, until the input ends (see the README).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// The order here is the scene index: Application.loadedLevel is a name's position in this
	/// array, and LoadLevel(int) looks the name up by it.
	/// </summary>
	public static string[] Scenes = { "MainMenu", "Loading", "IntroScene", "Level1", "UnderWaterScene", "LevelFail" };
	/// <summary>
	/// The clip names that State checks on an Animation. A name the Animation lacks reads as not
	/// playing, because IsPlaying first compares it with the current clip.
	/// </summary>
	static string[] clips = { "Slow Swim", "Quick Swim", "Jump", "deathcrok" };

	public static void Main(string[] args)
	{
		// Setup has to run before the first load, because Host.Flush calls Host.build to build the
		// requested scene.
		Setup();
		// The first scene goes through the same command path as typed input, so it also prints its
		// "loaded" line.
		Run("load " + (args.Length > 0 ? args[0] : "MainMenu"));
		string line;
		// ReadLine returns null when input ends, and that ends the program.
		while ((line = Console.ReadLine()) != null)
			Run(line);
	}

	public static void Setup()
	{
		Host.scenes = Scenes;
		Host.build = Build;
	}

	/// <summary>
	/// Carries out one command and prints what it did.
	/// </summary>
	public static void Run(string line)
	{
		// RemoveEmptyEntries drops the empty words that repeated spaces would make, so a blank
		// line yields no words and is skipped.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return;
		// Any exception here, such as a missing word, a bad number or an unknown scene, prints as
		// one error line and the loop goes on. Exceptions inside scripts during frames are printed
		// by Host.Send and never reach this catch.
		try { Console.WriteLine(Do(w)); }
		catch (Exception e) { Console.WriteLine("error: " + e.Message); }
		// Flushing after every command means a Destroy or LoadLevel requested by a call or a
		// contact takes effect before the next command, just as it would at the end of a frame.
		Host.Flush();
	}

	static string Do(string[] w)
	{
		switch (w[0])
		{
			case "load":
				// LoadLevel only records the name. The Flush below performs the load now, so
				// loadedLevelName already reads the new scene.
				Application.LoadLevel(w[1]);
				Host.Flush();
				return "loaded " + Application.loadedLevelName;
			case "wait":
				// Time advances in fixed 1/60 s frames, with the seconds rounded to a whole frame
				// count: "wait 0.5" runs 30 frames and "wait 0.01" runs 1. Game time grows by 1/60
				// × timeScale per frame, so it stands still while timeScale is 0.
				for (int i = 0; i < Math.Round(Number(w[1]) * 60f); i++)
					Host.Frame(1f / 60f);
				return "waited " + w[1] + " s; game time " + Time.time.ToString("0.##", CultureInfo.InvariantCulture);
			case "key":
			case "release":
				// A key stays held until "release". Pressing a key already held does not mark it
				// down again. GetKeyDown becomes visible at the next frame, because no frame runs
				// here.
				Host.Key(Enum.Parse<KeyCode>(w[1]), w[0] == "key");
				return (w[0] == "key" ? "holding " : "released ") + w[1];
			case "axis":
				// The value stays until it is set again. GetAxis adds the arrow keys to it and
				// clamps the sum to -1..1.
				CrossPlatformInput.SetAxis(w[1], Number(w[2]));
				return "axis " + w[1] + " at " + w[2];
			case "click":
			case "touch":
				// The position becomes Input.mousePosition for a click, or a Began touch. The one
				// frame run below lets Update see it, and the end of that frame clears it, so a
				// click lasts exactly one frame.
				Vector2 at = new Vector2(Number(w[1]), Number(w[2]));
				if (w[0] == "click")
					Host.Click(at);
				else
					Host.Touch(at);
				Host.Frame(1f / 60f);
				return w[0] + " at " + at;
			case "call":
				return Call(Find(w[1]), w[2], w.Skip(3).ToArray());
			case "enter":
			case "stay":
			case "exit":
				// "enter" becomes "Enter", and so on, which selects OnTriggerEnter or
				// OnCollisionEnter inside Host.Contact. No frame runs afterwards.
				Host.Contact(Find(w[1]), Find(w[2]), char.ToUpper(w[0][0]) + w[0].Substring(1));
				return w[0] + " " + w[1] + " " + w[2];
			case "screen":
				return ScreenText();
			case "show":
				return Show(Find(w[1]));
			case "prefs":
				return File.Exists(PlayerPrefs.path) ? File.ReadAllText(PlayerPrefs.path).TrimEnd() : "no saved prefs";
		}
		// An unknown word is reported as text, not as an error.
		return "unknown command: " + w[0];
	}

	/// <summary>
	/// Invariant culture makes "0.5" parse the same on any machine. Text that is not a number
	/// throws, and Run prints the error.
	/// </summary>
	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	static GameObject Find(string name)
	{
		// Objects includes inactive objects, unlike GameObject.Find. When several objects share a
		// name, the one created earliest wins.
		return Host.Objects.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("no object named " + name);
	}

	/// <summary>
	/// A button, or another script, calling a public method of the object's scripts; the arguments
	/// are numbers, words or the names of objects.
	/// </summary>
	static string Call(GameObject target, string method, string[] args)
	{
		// The first public method, inherited ones included, with this name and argument count is
		// invoked, searching the components in the order they were added.
		foreach (Component c in target.GetComponents<Component>())
			foreach (MethodInfo m in c.GetType().GetMethods().Where(m => m.Name == method && m.GetParameters().Length == args.Length))
			{
				ParameterInfo[] ps = m.GetParameters();
				// A GameObject parameter takes the object of that name; a component parameter
				// takes that type's component on the named object, which may be null. Anything
				// else is converted, so "3" becomes an int and "true" a bool. A failed conversion
				// throws out to Run's error line.
				object[] values = args.Select((a, i) => ps[i].ParameterType == typeof(GameObject) ? Find(a)
					: typeof(Component).IsAssignableFrom(ps[i].ParameterType) ? Find(a).GetComponent(ps[i].ParameterType)
					: Convert.ChangeType(a, ps[i].ParameterType, CultureInfo.InvariantCulture)).ToArray();
				object result;
				// Invoke wraps exceptions thrown inside the method, so only those show here as
				// "exception in".
				try { result = m.Invoke(c, values); }
				catch (TargetInvocationException e) { return "exception in " + method + ": " + e.InnerException.Message; }
				// A void method also returns null, so it gets no "returned" part.
				return "called " + target.name + " " + method + (result == null ? "" : ", returned " + result);
			}
		return "no public method " + method + " with " + args.Length + " arguments on " + target.name;
	}

	static string ScreenText()
	{
		List<string> lines = new List<string> { "scene " + Application.loadedLevelName + ", timeScale " + Time.timeScale };
		// Only enabled GUI pieces on active objects are listed, in creation order: what the player
		// would see.
		foreach (GameObject o in Host.Objects.Where(o => o.activeInHierarchy))
			foreach (Behaviour b in o.GetComponents<Behaviour>().Where(b => b.enabled && (b is GUITexture || b is GUIText || b is Text)))
				lines.Add("  " + State(b));
		return string.Join("\n", lines);
	}

	static string Show(GameObject o)
	{
		string s = o.name + (o.activeInHierarchy ? " active" : " inactive") + ", tag " + o.tag + ", position " + o.transform.position
			+ ", rotation " + o.transform.eulerAngles + ", scale " + o.transform.localScale;
		// Transform is skipped because its values are already in the first line.
		foreach (Component c in o.GetComponents<Component>().Where(c => !(c is Transform)))
			s += "\n  " + State(c);
		return s;
	}

	static string State(Component c)
	{
		string s = c.GetType().Name + " " + c.name + (c is Behaviour b && !b.enabled ? " (off)" : "");
		// The first matching type wins, so SkinnedMeshRenderer reports as a Renderer, and
		// BoxCollider and CharacterController report as a Collider.
		if (c is GUITexture t)
			return s + ": picture at " + t.GetScreenRect() + ", alpha " + t.color.a + (t.texture ? ", " + t.texture.name : "");
		if (c is GUIText g)
			return s + ": \"" + g.text + "\" at " + g.transform.position + ", size " + g.fontSize + ", alpha " + g.color.a;
		if (c is Text u)
			return s + ": \"" + u.text + "\"";
		if (c is Renderer r)
			return s + (r.enabled ? ": shown" : ": hidden") + (r.material.mainTexture ? ", texture " + r.material.mainTexture.name : "");
		if (c is AudioSource a)
			return s + (a.isPlaying ? ": playing" : ": silent");
		if (c is Animation n)
			return s + ": playing " + string.Join(", ", clips.Where(n.IsPlaying).DefaultIfEmpty("nothing"));
		if (c is Rigidbody body)
			return s + ": velocity " + body.velocity;
		if (c is Collider k)
			return s + (k.isTrigger ? ": trigger" : "");
		return s;
	}

	static void Build(string scene)
	{
		// Host.Flush calls this with loading set, so the components added here wake only after the
		// build. That is why fields assigned after AddComponent, such as _levelTime, are already
		// in place when Awake reads them. LevelFail builds an empty scene.
		if (scene == "MainMenu")
			MainMenu();
		else if (scene == "Loading")
			Loading();
		else if (scene == "IntroScene" || scene == "Level1")
			Land();
		else if (scene == "UnderWaterScene")
			UnderWater();
		else if (scene != "LevelFail")
			throw new ArgumentException("no scene named " + scene);
	}

	static void MainMenu()
	{
		MenuManager menu = Make("MenuManager").AddComponent<MenuManager>();
		menu._bubblePanel = Make("_bubblePanel");
		menu._bubblePanel.AddComponent<Renderer>();
		menu._skarkPlayer = new GameObject[5];
		menu._sharkTeeth = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			menu._skarkPlayer[i] = Make("Shark" + (i + 1), -63.02177f);
			menu._skarkPlayer[i].AddComponent<Renderer>();
			// Each Teeth object is a child of its shark. Because Make sets the parent before the
			// position, Teeth1 ends up at local (0, 0, 0).
			menu._sharkTeeth[i] = Make("Teeth" + (i + 1), -63.02177f, 0f, "Untagged", menu._skarkPlayer[i]);
		}
		// Both fields refer to the same array.
		menu._sharkVisible = menu._skarkPlayer;
		menu._menuTitle = Picture("_menuTitle", 0.2f, 0.8f, 600, 150);
		menu.InAppTexts = new[] { Make("Price1", 0.3f, 0.5f).AddComponent<GUIText>(), Make("Price2", 0.6f, 0.5f).AddComponent<GUIText>() };
		Picture("Btn_BuyAll", 0.8f, 0.1f, 128, 64).gameObject.AddComponent<HideWhenUnlocked>();
		menu.mscript_checkSharks = Picture("Btn_BuyShark", 0.8f, 0.2f, 128, 64).gameObject.AddComponent<HideWhenUnlocked>();
		// Fill runs after the assignments above, so it only creates objects for fields still null.
		// Hiding the two panels before the first frame means their components are not woken until
		// they are shown.
		Fill(menu);
		menu.mg_showRateMe.SetActive(false);
		menu.mg_showSharkBuy.SetActive(false);
		Make("FirstTimeGo").AddComponent<FirstTimeGo>().Loading = Picture("Loading", 0f, 0f, 1280, 800).gameObject;
		Animated("Splash", 0.5f, 0.5f, 512, 256, false);
		Make("MyAdsManager").AddComponent<MyAdsManager>();
	}

	static void Loading()
	{
		Make("LoadingScript").AddComponent<LoadingScript>()._loadingScreen = Picture("LoadingScreen", 0f, 0f, 1024, 640);
		Animated("Spinner", 0.5f, 0.2f, 64, 64, true);
	}

	static void Land()
	{
		GameObject player = Make("Player", 0f, 0f, "Player");
		player.AddComponent<CharacterController>();
		// Rigidbody's Awake records y = 0 as the floor, so gravity never takes the player below
		// it.
		player.AddComponent<Rigidbody>().mass = 10f;
		Animation animation = player.AddComponent<Animation>();
		animation.AddClip("Slow Swim", 1f, true);
		animation.AddClip("Quick Swim", 0.6f, true);
		// Jump and deathcrok do not loop, so IsPlaying turns false once their length has elapsed.
		animation.AddClip("Jump", 1.2f, false);
		animation.AddClip("deathcrok", 2f, false);
		Controller controller = player.AddComponent<Controller>();
		Make("Armature", 0f, 0f, "Untagged", player);
		controller._levelFail = Picture("LevelFailPage", 0.3f, 0.3f, 512, 320).gameObject;
		controller._levelFail.SetActive(false);
		Make("water_plane_top", 0f, 1f);
		Make("ScorePop", 0.5f, 0.4f).AddComponent<GUIText>();
		Make("TaskText").AddComponent<GUIText>();
		Picture("TaskPatch", 0.2f, 0.45f, 700, 95);
		Picture("HealthBarFill", 0.02f, 0.6f, 46, 212);
		Picture("HealthBarFrame", 0.02f, 0.6f, 46, 212);
		Picture("HealthCroc", 0.02f, 0.9f, 113, 38);
		Picture("CounterIcon", 0.4f, 0.92f, 48, 48);
		Picture("TimerIcon", 0.6f, 0.92f, 48, 48);
		Picture("ScoreIcon", 0.8f, 0.92f, 48, 48);
		GameObject help = Make("HelpObjects");
		Picture("HelpPop", 0.2f, 0.2f, 800, 480, help);
		Picture("HelpOk", 0.45f, 0.25f, 128, 64, help);
		Picture("AttackButn", 0.85f, 0.1f, 122, 122);
		Sound("SwimShark");
		Make("MainCamera", 0f, 5f, "MainCamera").AddComponent<Camera>();
		Make("BloodParticle").AddComponent<ParticleSystem>();
		Make("2ndCamBlood").AddComponent<ParticleSystem>();
		// Both people exist and are active when GameManager wakes after the build, so TargetRef
		// counts 2.
		Body("Man", "EnemyMale", true).AddComponent<Enemy>();
		Body("Woman", "EnemyFeMale", true).AddComponent<Enemy>();
		Body("Water", "Water", false);
		Body("Ground", "Ground", false);
		Floating(Body("Box", "Objects", false));
		Floating(Body("Ball", "Ball", false));
		Body("Bullet", "Bullet", false);
		GameObject complete = Picture("LevelCompletePage", 0.3f, 0.3f, 512, 320).gameObject;
		complete.SetActive(false);
		Make("GameManager").AddComponent<GameManager>()._levelComplete = complete;
		// The 60 s replaces the 120 s default before Awake copies it into guiTime.
		Make("TimeManager").AddComponent<TimeManager>()._levelTime = 60f;
		PopUps();
	}

	static void UnderWater()
	{
		GameManagerUW manager = Make("GameManagerUW").AddComponent<GameManagerUW>();
		manager._healthBar = Picture("HungerBar", 0.05f, 0.5f, 30, 200);
		manager._joystick = Picture("Joystick", 0.05f, 0.05f, 200, 200);
		manager._sharkTextures = Enumerable.Range(1, 5).Select(i => new Texture(512, 512) { name = "skin " + i }).ToArray();
		manager._sharkPlayer = Make("Shark", 0f, 0f, "Player");
		// Floating sets a drag of 2, which this overrides to 1.
		Floating(manager._sharkPlayer).drag = 1f;
		manager._sharkBody = Make("SharkBody", 0f, 0f, "Untagged", manager._sharkPlayer);
		manager._sharkBody.AddComponent<SkinnedMeshRenderer>().material.mainTexture = new Texture(512, 512) { name = "own skin" };
		GameObject sensor = Make("GroundSensor", 0f, -1f, "Untagged", manager._sharkPlayer);
		sensor.AddComponent<BoxCollider>().isTrigger = true;
		// The sensor is a trigger one unit below the shark. Its GroundDetection gets the
		// SharkController that is added to the shark here.
		sensor.AddComponent<GroundDetection>()._sharkScript = manager._sharkPlayer.AddComponent<SharkController>();
		Body("Ground", "Ground", false);
		manager._winMusic = Sound("WinMusic");
		manager._eatingSound = Sound("Eating");
		manager._BombSound = Sound("UnderWaterMine");
		for (int i = 1; i <= 3; i++)
			Make("Fish" + i, 3f * i).AddComponent<SkinnedMeshRenderer>();
		Fill(manager);
		manager._starvedPage.SetActive(false);
		Sound("ButtonClick").gameObject.AddComponent<ButtonsSound>();
		Make("MainCamera", 0f, 0f, "MainCamera").AddComponent<Camera>();
		PopUps();
	}

	/// <summary>
	/// The popups and the ad service, which the levels share.
	/// </summary>
	static void PopUps()
	{
		PopUpScript popUp = Make("PopUp").AddComponent<PopUpScript>();
		popUp._lifePopUp = Picture("ExtraLifePopUp", 0.3f, 0.3f, 512, 320).gameObject;
		popUp._timePopUp = Picture("RevivePopUp", 0.3f, 0.3f, 512, 320).gameObject;
		popUp._lifePopUp.SetActive(false);
		popUp._timePopUp.SetActive(false);
		// A load removes every root object, so each scene needs its own MyAdsManager, and its
		// Awake resets the static myScript.
		Make("MyAdsManager").AddComponent<MyAdsManager>();
	}

	static GameObject Make(string name, float x = 0f, float y = 0f, string tag = "Untagged", GameObject parent = null)
	{
		// The parent is set before the position, so the position is in world space; Transform
		// converts it into local space.
		GameObject o = new GameObject(name) { tag = tag };
		if (parent != null)
			o.transform.parent = parent.transform;
		o.transform.position = new Vector3(x, y, 0f);
		return o;
	}

	/// <summary>
	/// A GUITexture with a blank placeholder picture of the given size, its inset as large.
	/// </summary>
	static GUITexture Picture(string name, float x, float y, int width, int height, GameObject parent = null)
	{
		// x and y are fractions of the screen. GetScreenRect scales them by 1280×800, so (0.2,
		// 0.8) lands at pixel (256, 640).
		GUITexture picture = Make(name, x, y, "Untagged", parent).AddComponent<GUITexture>();
		picture.texture = new Texture(width, height);
		picture.pixelInset = new Rect(0f, 0f, width, height);
		return picture;
	}

	static void Animated(string name, float x, float y, int width, int height, bool loop)
	{
		GuiTextureAnimation animation = Picture(name, x, y, width, height).gameObject.AddComponent<GuiTextureAnimation>();
		animation._target = animation.gameObject;
		// The four frames are named "<name> frame 1" to "<name> frame 4", each the picture's size.
		animation._loading = Enumerable.Range(1, 4).Select(i => new Texture(width, height) { name = name + " frame " + i }).ToArray();
		animation.loopAnim = loop;
	}

	static AudioSource Sound(string tag)
	{
		// The object's tag matches its name, so scripts can find the sound by tag.
		AudioSource sound = Make(tag, 0f, 0f, tag).AddComponent<AudioSource>();
		// A clip's length defaults to 1 s, so isPlaying stays true for one second of real time
		// after Play.
		sound.clip = new AudioClip { name = tag };
		return sound;
	}

	static GameObject Body(string name, string tag, bool trigger)
	{
		GameObject o = Make(name, 0f, 0f, tag);
		// The trigger flag decides whether Host.Contact sends OnTrigger… or OnCollision… messages.
		o.AddComponent<BoxCollider>().isTrigger = trigger;
		return o;
	}

	static Rigidbody Floating(GameObject o)
	{
		Rigidbody body = o.AddComponent<Rigidbody>();
		// Without gravity the floor clamp never applies. A drag of 2 keeps 1 − 2/60 of the
		// velocity each frame at 1/60 s.
		body.useGravity = false;
		body.drag = 2f;
		return body;
	}

	/// <summary>
	/// Fills each unset public field of a script, as the inspector would, with an object named
	/// after the field.
	/// </summary>
	static void Fill(MonoBehaviour script)
	{
		// Only null instance fields are filled, each with an object named after the field at (0.5,
		// 0.5). GUITexture is tested before the general component case so that it gets a blank
		// picture. Fields of other types stay null.
		foreach (FieldInfo f in script.GetType().GetFields().Where(f => !f.IsStatic && f.GetValue(script) == null))
		{
			if (f.FieldType == typeof(GUITexture))
				f.SetValue(script, Picture(f.Name, 0.5f, 0.5f, 128, 128));
			else if (f.FieldType == typeof(GameObject))
				f.SetValue(script, Make(f.Name, 0.5f, 0.5f));
			else if (typeof(Component).IsAssignableFrom(f.FieldType))
				f.SetValue(script, Make(f.Name, 0.5f, 0.5f).AddComponent(f.FieldType));
		}
	}
}
