/*
 * Builds in code the scenes and prefabs the game loads. Register gives Host a builder for each
 * scene index and each Resources path. Start creates the persistent music object, loads scene 1
 * and runs one frame. Each builder creates objects with Obj, sets the script fields the game
 * reads, and calls Fill last. Fill only gives placeholders to fields still null, so anything set
 * by hand before it is kept.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What Unity would load: the three scenes and the Resources prefabs, each script's inspector fields
/// wired as the game needs them, with blank placeholders for art and UI.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Every per-skin array is this long, so skin indices run from 0 to 47.
	/// </summary>
	public const int Skins = 48;

	public static void Register()
	{
		Host.Scene(1, Menu);
		Host.Scene(2, () => Match(false));
		Host.Scene(3, () => Match(true));
		// These names are the Resources paths that PhotonNetwork.Spawn loads, so "PlayerCar" and
		// "Trail" must stay as spelled.
		Host.Prefab("PlayerCar", PlayerCar);
		Host.Prefab("Trail", TrailObject);
		// Unlock1 to Unlock5 share one builder, and each load builds a fresh object. The lambda
		// does not capture i.
		for (int i = 1; i <= 5; i++)
			Host.Prefab("Unlocks/Unlock" + i, () => Fill(Obj("NewUnlock").AddComponent<DestroyNewUnlocks>()).gameObject);
	}

	/// <summary>The game's start: the music object once, then the menu.</summary>
	public static void Start()
	{
		var music = Obj("Music", "Music");
		var source = music.AddComponent<AudioSource>();
		source.clip = new AudioClip { name = "music" };
		music.AddComponent<DontDestroyMusic>().musicSource = source;
		UnityEngine.SceneManagement.SceneManager.LoadScene(1);
		// One frame runs before Start returns, so it runs before Main reads its first command.
		Host.Frame();
	}

	static void Menu()
	{
		var cam = Obj("MainMenuCamera", "MainMenuCamera");
		cam.AddComponent<Camera>();
		cam.AddComponent<DontDestroyCamera>();

		var menu = Obj("Menu");
		var purchaser = menu.AddComponent<Purchaser>();
		var mm = menu.AddComponent<MainMenuScript>();
		mm.purchaser = purchaser;
		mm.PlayerCarGO = Obj("PlayerCar", parent: menu);
		var preview = mm.PlayerCarGO.AddComponent<CustomizeTrail2>();
		preview.thisSprite = Sprites("car");
		preview.thisTexture = new Texture[Skins];
		for (int i = 0; i < Skins; i++)
			preview.thisTexture[i] = new Texture { name = "trail" + i };
		// thisSprite and thisTexture are set before Fill, so only fields that are still null get
		// placeholders.
		Fill(preview);
		mm.characterSelectGear = Obj("characterSelectGear", parent: menu);
		var gear = mm.characterSelectGear.AddComponent<CustomizeCharacter3>();
		gear.thisSprite = Sprites("gear");
		// Here Fill finds spriteRend null and adds a child "spriteRend" with a SpriteRenderer, so
		// ChangeCharacter has a renderer to set.
		Fill(gear);
		mm.highlightControlsGO = Obj("highlightControlsGO", parent: menu);
		Fill(mm.highlightControlsGO.AddComponent<HighlightControls>());
		// Each name is set by reflection to an inactive child. A name that is not a public field
		// of MainMenuScript makes GetField return null and SetValue throw.
		foreach (var name in new[] { "playButtonGO", "CREDITSgameObject", "CHARACTERSELECTgameObject", "StartButton_MM", "A_MM", "X_MM", "LeftBumper_MM", "B_C", "X_CS", "Y_CS", "RightBumper_CS", "LeftBumper_CS", "B_CS" })
			typeof(MainMenuScript).GetField(name).SetValue(mm, Obj(name, parent: menu, active: false));
		Fill(mm);

		Obj("PhotonJoin").AddComponent<PhotonJoin>();
		Obj("CharacterSelect").AddComponent<CharacterSelectScript>();
		Obj("NameEntry").AddComponent<UIController>();
		Fill(Obj("UnlockInfo").AddComponent<UnlockNumber>());
		Fill(Obj("HelpText").AddComponent<RandomizeHelpText>());
		var tagline = Obj("Tagline");
		tagline.AddComponent<Text>().text = "Race people around the world and become the fastest!";
		tagline.AddComponent<UITextTypeWriter>();
		Fill(Obj("Prefix").AddComponent<PrefixText>());
		Fill(Obj("LeaderboardFade").AddComponent<playFadeAnim>());
		Fill(Obj("MainCanvas").AddComponent<MainCanvasScript>());
		Obj("WorldCanvas").AddComponent<TransformFix>();
		Obj("ScoreMainMenu").AddComponent<ScoreMainMenu>();
	}

	/// <summary>Scene 2, the online match; scene 3, the offline one, adds two bots.</summary>
	static void Match(bool offline)
	{
		var manager = Obj("NetworkManager");
		// View id 1 cannot clash with spawned views, whose ids are actor × 1000 + n with actors
		// counting from 1; the first is 1001.
		manager.AddComponent<PhotonView>().viewID = 1;
		manager.AddComponent<NetworkManager>();

		var load = Obj("FasterLoad").AddComponent<FasterLoadScript>();
		load.Spawners = Obj("Spawners", active: false);
		load.Grid01 = Obj("Grid01", active: false);
		var fix = Obj("PlayButtonFix").AddComponent<PlayButtonFix>();
		fix.minimapCam = Obj("MinimapCamera", active: false);
		Fill(fix);
		// Three fuel spots tagged WhiteGrid, at (5,10), (10,10) and (15,10).
		for (int i = 1; i <= 3; i++) {
			var fuel = Obj("Fuel" + i, "WhiteGrid");
			fuel.transform.position = new Vector3(i * 5f, 10f, 0f);
			fuel.AddComponent<SpriteRenderer>();
			fuel.AddComponent<Collider2D>();
			fuel.AddComponent<SpawnObjects>();
		}
		Obj("Deadzone", "Deadzone").AddComponent<Collider2D>();
		var block = Obj("SpawnBlock");
		block.AddComponent<Collider2D>();
		block.AddComponent<SpawnFix>();
		var hint = Obj("SwipeHint");
		var hintScript = hint.AddComponent<DisappearAfter3Seconds>();
		// The hint's swipe field points at the hint object itself.
		hintScript.swipe = hint;
		hintScript.swipeAnim = hint.AddComponent<Animation>();
		Fill(hintScript);
		foreach (var tag in new[] { "ScoreText", "MaxSpeedText" }) {
			// HUD objects are named and tagged alike, so a lookup by either name or tag finds
			// them.
			var hud = Obj(tag, tag);
			hud.AddComponent<Text>();
			hud.AddComponent<Animation>();
		}
		foreach (var tag in new[] { "FirstDisplay", "SecondDisplay", "ThirdDisplay", "FirstScore", "SecondScore", "ThirdScore" })
			Obj(tag, tag).AddComponent<Text>();

		// Only the offline match gets the two bots, each with its own AI type and trail tag.
		if (offline) {
			var bot = Bot("Bot1", "BotTrail");
			var ai = bot.body.gameObject.AddComponent<PlayerAI>();
			ai.myRigidBody = bot.body;
			ai.myTrail = bot.trail;
			ai.customTrail = bot.customTrail;
			ai.bot1Trail = bot.trailObject;
			Fill(ai);
			var wanderer = Bot("Bot9", "BotTrail9");
			var ai9 = wanderer.body.gameObject.AddComponent<PlayerAIWanderer9>();
			ai9.myRigidBody = wanderer.body;
			ai9.myTrail = wanderer.trail;
			ai9.customTrail = wanderer.customTrail;
			ai9.bot9Trail = wanderer.trailObject;
			Fill(ai9);
		}
	}

	/// <summary>
	/// A bot is tagged PlayerControl like the player's car, but its collider stays enabled. Its
	/// separate trail object is renamed, for example "Bot1Trail", and given the trail tag passed
	/// in.
	/// </summary>
	static (Rigidbody2D body, Trail trail, CustomizeTrail customTrail, GameObject trailObject) Bot(string name, string trailTag)
	{
		var bot = Obj(name, "PlayerControl");
		var body = bot.AddComponent<Rigidbody2D>();
		bot.AddComponent<PolygonCollider2D>().SetPath(0, CarShape());
		var trailObject = TrailObject();
		trailObject.name = name + "Trail";
		trailObject.tag = trailTag;
		var emitter = Emitter(bot, body);
		// Trail and CustomizeTrail come from the emitter child, not from the car.
		return (body, emitter.GetComponent<Trail>(), emitter.GetComponent<CustomizeTrail>(), trailObject);
	}

	/// <summary>The child that follows the car and lays its trail.</summary>
	static GameObject Emitter(GameObject car, Rigidbody2D body)
	{
		var emitter = Obj("TrailEmitter", parent: car);
		emitter.AddComponent<Trail>();
		Fill(emitter.AddComponent<CustomizeTrail>());
		// The emitter's TrailTransform follows the car's rigidbody.
		emitter.AddComponent<TrailTransform>().followThis = body;
		return emitter;
	}

	static GameObject PlayerCar()
	{
		var car = Obj("PlayerCar", "PlayerControl");
		car.AddComponent<PhotonView>();
		var body = car.AddComponent<Rigidbody2D>();
		var shape = car.AddComponent<PolygonCollider2D>();
		shape.SetPath(0, CarShape());
		// The car starts with its collider, trail and Player script disabled, and with its camera
		// and canvas inactive.
		shape.enabled = false;
		var skin = car.AddComponent<CustomizeCharacter2>();
		skin.spriteRend = car.AddComponent<SpriteRenderer>();
		skin.thisSprite = Sprites("car");
		var emitter = Emitter(car, body);
		var trail = emitter.GetComponent<Trail>();
		trail.enabled = false;
		var glow = car.AddComponent<CustomizePowerUpColor>();
		glow.thisRenderer = Obj("Glow", parent: car).AddComponent<SpriteRenderer>();
		glow.skinColor = new Color[Skins];
		for (int i = 0; i < Skins; i++)
			glow.skinColor[i] = new Color(i / (Skins - 1f), 1f - i / (Skins - 1f), 0.5f);
		var score = car.AddComponent<PlayerScoreManager>();
		var player = car.AddComponent<Player>();
		player.enabled = false;
		var camera = Obj("Camera", parent: car, active: false);
		var canvas = Obj("Canvas", parent: car, active: false);
		var net = car.AddComponent<NetworkPlayer>();
		net.myCamera = camera;
		net.myCanvas = canvas;
		net.playerController = player;
		net.trailController = trail;
		net.thisRigidBody = body;
		net.playerPolygonCollider2D = shape;
		net.customChar = skin;
		net.customTrail = emitter.GetComponent<CustomizeTrail>();
		net.customPowerUpColor = glow;
		// Whatever this Fill leaves in net.powerUpAnim is what player.powerUpAnim copies below.
		// Moving Fill after that line would copy the unfilled value instead.
		Fill(net);
		player.myRigidBody = body;
		player.myTrail = emitter;
		// The Camera component goes on the camera child, which stays inactive.
		player.cam = camera.AddComponent<Camera>();
		player.CameraGO = camera;
		player.CanvasGO = canvas;
		player.playerScoreMgr = score;
		player.pwrUp = glow;
		player.powerUpAnim = net.powerUpAnim;
		// The buttons are inactive children of the canvas, set by field name as for the menu.
		foreach (var name in new[] { "leftButtonGO", "rightButtonGO", "controllerGO" })
			typeof(Player).GetField(name).SetValue(player, Obj(name, parent: canvas, active: false));
		Fill(player);
		return car;
	}

	static GameObject TrailObject()
	{
		// The Trail prefab has a mesh, renderer and collider but no Trail component.
		var trail = Obj("Trail", "Trail");
		trail.AddComponent<PhotonView>();
		trail.AddComponent<MeshFilter>();
		trail.AddComponent<Renderer>().material = new Material { name = "trail" };
		trail.AddComponent<PolygonCollider2D>();
		return trail;
	}

	/// <summary>
	/// A 1 × 2 rectangle centred on the origin, with corners listed from bottom-left going
	/// counter-clockwise.
	/// </summary>
	static Vector2[] CarShape() => new[] { new Vector2(-0.5f, -1f), new Vector2(0.5f, -1f), new Vector2(0.5f, 1f), new Vector2(-0.5f, 1f) };

	/// <summary>
	/// Names run prefix0 to prefix47, one sprite per skin.
	/// </summary>
	static Sprite[] Sprites(string prefix)
	{
		var sprites = new Sprite[Skins];
		for (int i = 0; i < Skins; i++)
			sprites[i] = new Sprite { name = prefix + i };
		return sprites;
	}

	static GameObject Obj(string name, string tag = "Untagged", GameObject parent = null, bool active = true)
	{
		var go = new GameObject(name) { tag = tag };
		// A null parent leaves the object at the root. Passing false keeps its local values as
		// they are.
		go.transform.SetParent(parent?.transform, false);
		go.SetActive(active);
		return go;
	}

	/// <summary>Gives each public field the inspector left empty a blank placeholder: an object of its own
	/// under the component's, holding the component the field asks for, or a blank asset.</summary>
	static T Fill<T>(T c) where T : Component
	{
		// Only public instance fields are filled, and any field already set is skipped.
		foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
			if (f.GetValue(c) != null)
				continue;
			var t = f.FieldType;
			// Checks run in order. Component types get a child holding that component. Materials
			// also get a texture. Other UnityEngine.Object types use a parameterless constructor.
			// Arrays, such as Sprite[], and value types like Color are left untouched.
			if (t == typeof(GameObject))
				f.SetValue(c, Obj(f.Name, parent: c.gameObject));
			else if (t == typeof(Transform))
				f.SetValue(c, Obj(f.Name, parent: c.gameObject).transform);
			else if (typeof(Component).IsAssignableFrom(t))
				f.SetValue(c, typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(t).Invoke(Obj(f.Name, parent: c.gameObject), null));
			else if (t == typeof(Material))
				f.SetValue(c, new Material { name = f.Name, mainTexture = new Texture { name = f.Name } });
			else if (typeof(UnityEngine.Object).IsAssignableFrom(t))
				f.SetValue(c, Activator.CreateInstance(t));
			// An asset without a name is named after its field.
			if (f.GetValue(c) is UnityEngine.Object o && o.name == null)
				o.name = f.Name;
		}
		return c;
	}
}
