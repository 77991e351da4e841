using System.Reflection;
using UnityEngine;

/// <summary>
/// The host's part of the scenes: their objects, with what each scene sets. Art and sound are
/// blank placeholders: named clips and empty effect objects.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The order is the build index: LoadLevel(0) opens MainMenuScene, and the switcher's previous
	/// and next scenes are positions in this list.
	/// </summary>
	public static readonly string[] names = { "MainMenuScene", "MissionsScene", "GamePlayScene1", "GamePlayScene2", "GamePlayScene3" };

	/// <summary>The props and people placed in the goat's way, in rows ahead of it.</summary>
	public static string[] props = { "Barrel1", "Crate", "Heart", "Horse", "woman", "Man", "Car", "Tree", "Box2", "Chair" };

	public static void Build(string scene)
	{
		if (scene == "MainMenuScene") {
			Controller controller = new GameObject("Controller").AddComponent<Controller>();
			controller.iosProAppleId = "000000000";
			controller.androidProPackageName = "com.example.goat.pro";
			controller.unlimitedTimeProductId = "unlimited_time";
			controller.unlimitedDynamiteProductId = "unlimited_dynamite";
			new GameObject("AlertView").AddComponent<KTAlertView>();
			// Made before Buttons, so Buttons finds this object and adds its TapHandler to the
			// same one.
			new GameObject("RiderToggle").AddComponent<UIToggle>();
			Buttons("Map1Button", "Map2Button", "Map3Button", "Map4Button", "GameCenterButton", "AchievementsButton",
				"RestoreButton", "DynamiteUnlimited", "TimeUnlimited", "RiderToggle", "MoreGamesButton");
		} else if (scene == "MissionsScene") {
			new GameObject("AlertView").AddComponent<KTAlertView>();
			Buttons("DeerButton", "SheepButton", "HorseButton", "BearButton", "PeopleButton", "FullButton", "Deer5Button", "People20Button", "BackButton");
		} else {
			// Every other scene is a gameplay scene. Its position in names feeds the switcher.
			GamePlay(System.Array.IndexOf(names, scene));
		}
	}

	/// <summary>
	/// Reuses an object that already has the name, and makes one otherwise.
	/// </summary>
	static void Buttons(params string[] buttons)
	{
		foreach (string button in buttons) {
			GameObject go = GameObject.Find(button);
			(go ? go : new GameObject(button)).AddComponent<TapHandler>();
		}
	}

	/// <summary>
	/// The box sits on the pivot, because its center is raised by half its height. Terrain at y -2
	/// with height 2 spans -2 to 0, so the ground's top is at 0.
	/// </summary>
	static GameObject Solid(string name, Vector3 position, Vector3 size, string tag = "Untagged")
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.position = position;
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.center = new Vector3(0f, size.y / 2f, 0f);
		return go;
	}

	static Rigidbody Body(GameObject go, bool isTrigger)
	{
		go.collider.isTrigger = isTrigger;
		Rigidbody body = go.AddComponent<Rigidbody>();
		// Gravity starts off, so the body stays where it was placed until its script turns gravity
		// on.
		body.useGravity = false;
		return body;
	}

	static Animation Clips(GameObject go, params string[] clips)
	{
		Animation animation = go.AddComponent<Animation>();
		foreach (string clip in clips) {
			// Each clip lasts one second.
			animation.clips.Add(new AnimationClip(clip, 1f));
		}
		return animation;
	}

	static UILabel Label(string name)
	{
		return new GameObject(name).AddComponent<UILabel>();
	}

	static void GamePlay(int index)
	{
		// Every clip field gets a placeholder named after it; every list gets two.
		SoundManager sound = new GameObject("SoundManager").AddComponent<SoundManager>();
		// Fields other than AudioSource and AudioClip must be AudioClip arrays, or SetValue
		// throws.
		foreach (FieldInfo field in typeof(SoundManager).GetFields()) {
			if (field.FieldType == typeof(AudioSource)) {
				field.SetValue(sound, sound.gameObject.AddComponent<AudioSource>());
			} else if (field.FieldType == typeof(AudioClip)) {
				field.SetValue(sound, new AudioClip(field.Name));
			} else {
				field.SetValue(sound, new AudioClip[] { new AudioClip(field.Name + "1"), new AudioClip(field.Name + "2") });
			}
		}

		GameController game = new GameObject("GameController").AddComponent<GameController>();
		game.scoreLabel = Label("ScoreLabel");
		game.timeLabel = Label("TimeLabel");
		game.messageLabel = Label("MessageLabel");
		game.resultLabel = Label("ResultLabel");
		game.loadingLabel = Label("LoadingLabel");
		// Hidden at start, because a restart reloads only while this label is not shown.
		game.loadingLabel.gameObject.SetActive(false);
		game.leaderboardId = "goat_score";

		Solid("Terrain", new Vector3(0f, -2f, 0f), new Vector3(1000f, 2f, 1000f), "TerrainTag").layer = 8;

		// The goat faces +z at the origin; its clips are in the order that AnimationIndexes needs.
		GameObject goat = new GameObject("Goat");
		goat.tag = "Player";
		// A pivot at 0.1 with the capsule bottom 0.1 below it (1.1 - 2.4 / 2) puts the capsule's
		// bottom on the terrain top at 0.
		goat.transform.position = new Vector3(0f, 0.1f, 0f);
		// The capsule reaches 0.1 below the pivot, so the ground ray (from 1 above the pivot, half the
		// capsule's height long) meets the ground the goat stands on.
		CapsuleCollider capsule = goat.AddComponent<CapsuleCollider>();
		capsule.center = new Vector3(0f, 1.1f, 0f);
		capsule.height = 2.4f;
		goat.AddComponent<Rigidbody>().mass = 40f;
		GoatController goatController = goat.AddComponent<GoatController>();
		goatController.model = new GameObject("GoatModel");
		Clips(goatController.model, "fall", "idle", "run", "jump", "death", "explode", "turnLeft", "turnRight", "walk", "angry", "attack");
		goatController.coinLabel = Label("CoinLabel");
		// All effects start inactive, and a hit shows one for a while.
		goatController.cityEffects = new GameObject[8];
		for (int i = 0; i < 8; i++) {
			goatController.cityEffects[i] = new GameObject("Effect" + i);
			goatController.cityEffects[i].SetActive(false);
		}
		goatController.bloodEffects = new GameObject[] { new GameObject("Blood") };
		goatController.bloodEffects[0].SetActive(false);

		for (int i = 0; i < props.Length; i++) {
			// Ten props to a row, four apart, starting at z 8. Each further row sits 5 further
			// along -x, so prop 12 stands at (-5, 0, 16).
			GameObject prop = Solid(props[i], new Vector3(-5f * (i / 10), 0f, 8f + 4f * (i % 10)), new Vector3(1f, 2f, 1f));
			// Names containing "man" or "Man", such as woman and Man, are people. Everything else
			// is an object.
			if (props[i].Contains("man") || props[i].Contains("Man")) {
				prop.AddComponent<HumanScript>();
			} else {
				prop.AddComponent<ObjectScript>();
			}
		}

		// Trains run along x behind the goat: a mid-stop parks them, the end marker drops them.
		GameObject train = Solid("Train", new Vector3(-120f, 0f, -20f), new Vector3(10f, 3f, 3f), "Train");
		Body(train, false);
		// The train waits three seconds before it leaves.
		train.AddComponent<VehicleScript>().startTime = 3;
		train.AddComponent<AudioSource>().clip = new AudioClip("trainClip");
		game.trainGroup = Host.Prefab(train);
		// The scene's copy keeps the plain name Train so it can be found by that name.
		Object.Instantiate(train).name = "Train";
		Solid("TrainMidStop", new Vector3(-80f, 0f, -20f), new Vector3(1f, 3f, 3f), "TrainMidStopTag").AddComponent<TrainEndScript>().checkTag = "Train";
		Solid("TrainEnd", new Vector3(40f, 0f, -20f), new Vector3(1f, 3f, 3f), "TrainEndTag").AddComponent<TrainEndScript>().checkTag = "Train";

		GameObject truck = Solid("Truck", new Vector3(-100f, 0.5f, 100f), new Vector3(3f, 2f, 2f));
		Body(truck, true);
		hoMove path = truck.AddComponent<hoMove>();
		path.speed = 20f;
		path.waypoints = new Vector3[] { new Vector3(-40f, 0.5f, 100f), new Vector3(34f, 0.5f, 100f) };
		// The end trigger stands on the truck's last waypoint, at x 34.
		Solid("TruckEnd", new Vector3(34f, 0f, 100f), new Vector3(1f, 3f, 3f)).collider.isTrigger = true;
		GameObject.Find("TruckEnd").AddComponent<VehicleEndScript>();

		// The spider walks towards +z, to the right of the goat.
		GameObject spider = Solid("Spider", new Vector3(10f, 0f, -30f), new Vector3(1f, 1.5f, 1f));
		spider.transform.eulerAngles = new Vector3(0f, 90f, 0f);
		spider.AddComponent<SpiderScript>();
		Clips(spider, "walk", "attack").Play("walk");

		// The pallet's top lies at 0, level with the ground.
		GameObject pallet = Solid("Pallet", new Vector3(-20f, -0.2f, 0f), new Vector3(4f, 0.2f, 4f), "PalletTag");
		pallet.layer = 13;
		pallet.AddComponent<PalletScript>();

		Buttons("HomeButton", "RestartButton");
		SceneDisplayAndSwitcher switcher = new GameObject("SceneSwitcher").AddComponent<SceneDisplayAndSwitcher>();
		switcher.SceneDisplayName = names[index];
		// GamePlayScene1 (index 2) gets previous 1, MissionsScene. GamePlayScene3 (index 4) wraps
		// its next to 0, MainMenuScene.
		switcher.PreviousScene = index - 1;
		switcher.NextScene = (index + 1) % names.Length;
	}
}
