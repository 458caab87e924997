// The host's part, which Unity does for the game: the three scenes (0 splash, 1 main_menu, 2 fase)
// and the prefabs, built in code with blank art. Names follow the scripts: an object a script
// finds by name has that name, a controller's object is named after its class, an object a field
// points to is named after the field, and a localized label after its Draft.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Several builders below reach controller fields by reflection, using a name built from a string.
/// If one of those public fields is renamed, GetField returns null and the scene throws a
/// NullReferenceException when it is built rather than failing to compile.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Passing active false makes the object inactive from the start, which is how the panels below
	/// begin hidden.
	/// </summary>
	static GameObject Obj(string name, Transform parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.SetActive(active);
		return go;
	}

	static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component
	{
		return Obj(name, parent, active).AddComponent<T>();
	}

	static Text Label(string name, Transform parent) { return Add<Text>(name, parent); }

	/// <summary>
	/// Each draft key becomes a child named after the key, holding an empty Text and a GuiLocalize
	/// whose Draft is that key, so several keys give several sibling labels.
	/// </summary>
	static void Localized(Transform parent, params string[] drafts)
	{
		foreach (string draft in drafts)
		{
			GameObject go = Obj(draft, parent);
			go.AddComponent<Text>();
			go.AddComponent<GuiLocalize>().Draft = draft;
		}
	}

	/// <summary>
	/// Each name gives a child whose Image is also the Button's target graphic. Only the last
	/// object is returned, so a one-name call returns that button and a call with no names returns
	/// null.
	/// </summary>
	static GameObject Buttons(Transform parent, params string[] names)
	{
		GameObject last = null;
		foreach (string name in names)
		{
			last = Obj(name, parent);
			last.AddComponent<Button>().targetGraphic = last.AddComponent<Image>();
		}
		return last;
	}

	/// <summary>
	/// The group and the starting isOn are set before the listener is added, so building the toggle
	/// never calls changed for its starting value.
	/// </summary>
	static Toggle Toggle(string name, Transform parent, ToggleGroup group, Action<bool> changed, bool on = false)
	{
		Toggle toggle = Add<Toggle>(name, parent);
		toggle.group = group;
		toggle.isOn = on;
		toggle.onValueChanged.AddListener(changed);
		return toggle;
	}

	static BoxCollider Box(GameObject go, Vector3 center, Vector3 size)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.center = center;
		box.size = size;
		return box;
	}

	/// <summary>
	/// The collider's center is raised by half the height so the box stands on the object's origin:
	/// a wall 3 high spans y 0 to 3 around a center at 1.5. The material is a new one named after
	/// the object.
	/// </summary>
	static GameObject Solid(string name, Transform parent, Vector3 position, Vector3 size)
	{
		GameObject go = Obj(name, parent);
		go.transform.localPosition = position;
		Box(go, new Vector3(0, size.y / 2, 0), size);
		go.AddComponent<MeshRenderer>().sharedMaterial = new Material(name);
		return go;
	}

	/// <summary>Sets each field of the given type to a new child object's component, named after the field.</summary>
	static void Children<T>(Component owner, Transform parent = null) where T : Component
	{
		// Only public fields whose type is exactly T are set, and with no parent given the
		// children go under the owner's own transform. For example, Children<Text>(stats, panel)
		// puts one Text under panel for each public Text field of stats.
		foreach (FieldInfo f in owner.GetType().GetFields())
			if (f.FieldType == typeof(T)) f.SetValue(owner, Add<T>(f.Name, parent ?? owner.transform));
	}

	static ParticleSystem Particles(string name, Transform parent) { return Add<ParticleSystem>(name, parent); }

	// Prefabs

	const float BlockLength = 20.0f;

	/// <summary>
	/// A block is 20 long, with endPoint at its far end on z. groundFromTo holds z pairs, and each
	/// pair becomes a ground box 3.5 wide and 1 thick whose top is at y 0. The pairs 0, 7, 13, 20
	/// give ground from 0 to 7 (center z 3.5) and from 13 to 20 (center 16.5), leaving an open
	/// stretch from 7 to 13.
	/// </summary>
	static GameObject PathBlock(string name, Action<Transform> obstacles, params float[] groundFromTo)
	{
		return Host.Prefab(() => {
			GameObject block = Obj(name);
			Transform endPoint = block.AddComponent<PathBlockController>().endPoint = Obj("endPoint", block.transform).transform;
			endPoint.localPosition = new Vector3(0, 0, BlockLength);
			// With no pairs there is one ground box along the whole block; this default is stored
			// back into the captured array, so later builds read it directly.
			if (groundFromTo.Length == 0) groundFromTo = new[] { 0.0f, BlockLength };
			// Values are read in pairs, so the array needs an even length.
			for (int i = 0; i < groundFromTo.Length; i += 2)
			{
				float length = groundFromTo[i + 1] - groundFromTo[i];
				Box(Obj("ground", block.transform), new Vector3(0, -0.5f, groundFromTo[i] + length / 2), new Vector3(3.5f, 1, length));
			}
			obstacles(block.transform);
			return block;
		});
	}

	/// <summary>
	/// With the collider center reset to zero, the 1-high box placed at y -0.5 spans y -1 to 0,
	/// level with the ground boxes, and fills from..to on z: from 7 to 13 gives a box 6 long
	/// centred at z 10.
	/// </summary>
	static GameObject Hole(Transform block, string name, float from, float to)
	{
		GameObject hole = Solid(name, block, new Vector3(0, -0.5f, (from + to) / 2), new Vector3(3.5f, 1, to - from));
		hole.GetComponent<BoxCollider>().center = Vector3.zero;
		return hole;
	}

	/// <summary>
	/// Five slots sit at z = 2 + i * step and y = 0.5 + height times 0, 0.5, 1, 0.5, 0 for i from 0
	/// to 4. Height 1.5 with step 3 gives z 2, 5, 8, 11, 14 at y 0.5, 1.25, 2, 1.25, 0.5, an arch.
	/// The sky containers' height of -0.5 instead dips the middle slot to y 0.
	/// </summary>
	static GameObject CrystalContainer(string name, float height, float step)
	{
		return Host.Prefab(() => {
			GameObject container = Obj(name);
			container.AddComponent<CrystalsController>();
			for (int i = 0; i < 5; i++)
				Obj("slot", container.transform).transform.localPosition = new Vector3(0, 0.5f + height * (i == 2 ? 1 : i % 2 * 0.5f), 2 + i * step);
			return container;
		});
	}

	/// <summary>
	/// The prefab is the container named name plus "_Container"; the 0.8 cube carrying
	/// SuperPower_Controller is its child, placed 2.8 below it.
	/// </summary>
	static GameObject PowerUp(string name)
	{
		return Host.Prefab(() => {
			GameObject container = Obj(name + "_Container");
			GameObject powerUp = Solid(name, container.transform, new Vector3(0, -2.8f, 0), new Vector3(0.8f, 0.8f, 0.8f));
			powerUp.AddComponent<SuperPower_Controller>();
			return container;
		});
	}

	/// <summary>
	/// Built by Prefabs and read by Fase when it wires the ResourceManager and
	/// GameManagerController.
	/// </summary>
	static GameObject littleCrystal, spaceShipMini, tutorial, startPath, skyPath, crystalContainer, crystalContainerUp;
	static GameObject[] pathBlocks, powerUps;
	/// <summary>
	/// Holds one number per entry of pathBlocks, in the same order (plain, hydrant, brick, ice,
	/// boxe, gap, fan), and both arrays are handed to the ResourceManager together.
	/// </summary>
	static readonly int[] pathBlockFirstLevels = { 1, 1, 1, 1, 2, 2, 3 };

	static void Prefabs()
	{
		littleCrystal = Host.Prefab(() => {
			GameObject crystal = Solid("Little_CRYSTAL", null, Vector3.zero, new Vector3(0.6f, 0.6f, 0.6f));
			// Centres the collider on the crystal instead of raising it as Solid does.
			crystal.GetComponent<BoxCollider>().center = Vector3.zero;
			crystal.AddComponent<Crystal_rotator>();
			return crystal;
		});
		crystalContainer = CrystalContainer("Crystal_Container", 0, 3);
		crystalContainerUp = CrystalContainer("Crystal_Container_UP", 1.5f, 3);
		// The six sky containers are known only by name. Their step of 2 + i % 3 gives 3, 4, 2, 3,
		// 4, 2 for i from 1 to 6.
		for (int i = 1; i <= 6; i++) Host.RegisterPrefab("SKY_Crystal_Container_" + i, CrystalContainer("SKY_Crystal_Container_" + i, -0.5f, 2 + i % 3));
		// Order matters: Fase hands these out by index, from 0 for Mega_CRYSTAL to 4 for
		// Star_Signal.
		powerUps = new[] { PowerUp("Mega_CRYSTAL"), PowerUp("Magnet"), PowerUp("BoostRocket"), PowerUp("GHOSTPower"), PowerUp("Star_Signal") };

		// These two are registered by name only, with no field here holding them.
		Host.RegisterPrefab("Cloud_01", Host.Prefab(() => Add<CloudController>("Cloud_01").gameObject));
		Host.RegisterPrefab("CRYSTAL_DEATH_PARTICLESYSTEM", Host.Prefab(() => Particles("CRYSTAL_DEATH_PARTICLESYSTEM", null).gameObject));

		// The start block has plain full-length ground and is kept apart from pathBlocks.
		startPath = PathBlock("path_start", block => { });
		pathBlocks = new[] {
			PathBlock("path_plain", block => { }),
			PathBlock("path_hydrant", block => Solid("Hydrant", block, new Vector3(0, 0, 10), new Vector3(0.8f, 0.8f, 0.8f))),
			PathBlock("path_brick", block => {
				WallBarrierController wall = Solid("Wall_brick", block, new Vector3(0, 0, 10), new Vector3(3.5f, 3, 0.5f)).AddComponent<WallBarrierController>();
				// The mesh shown at the start is the same Mesh stored as start_mesh, and
				// start_material is the material Solid gave the renderer.
				wall.gameObject.AddComponent<MeshFilter>().mesh = wall.start_mesh = new Mesh("brick");
				wall.cracked_mesh = new Mesh("brick_cracked");
				wall.start_material = wall.GetComponent<Renderer>().sharedMaterial;
				wall.cracked_material = new Material("brick_cracked");
			}),
			PathBlock("path_ice", block => {
				WallICEController wall = Solid("Wall_ICE", block, new Vector3(0, 0, 10), new Vector3(3.5f, 3, 0.5f)).AddComponent<WallICEController>();
				// The smashed ice renderer sits at the wall's origin and starts disabled.
				wall.smashedICE = Add<MeshRenderer>("smashedICE", wall.transform);
				wall.smashedICE.enabled = false;
				wall.smashedICE.transform.localPosition = Vector3.zero;
				wall.crackedICEMaterial = new Material("ice_cracked");
				wall.steam_PArticleSystem = Particles("steam_PArticleSystem", wall.transform);
			}),
			PathBlock("path_boxe", block => Solid("Wall_BOXE", block, new Vector3(0, 0, 10), new Vector3(3.5f, 3, 0.5f))),
			PathBlock("path_gap", block => Hole(block, "LIMBO", 7, 13), 0, 7, 13, BlockLength),
			PathBlock("path_fan", block => Add<RotateFan>("fan", Hole(block, "fan_base", 7, 13).transform).transform.localPosition = new Vector3(0, 0.5f, 0), 0, 7, 13, BlockLength),
		};

		// The sky block has no ground boxes, only an endPoint 20 ahead, as the ground blocks have.
		skyPath = Host.Prefab(() => {
			PathSkyBlockController sky = Add<PathSkyBlockController>("SKY_path");
			sky.endPoint = Obj("endPoint", sky.transform).transform;
			sky.endPoint.localPosition = new Vector3(0, 0, BlockLength);
			return sky.gameObject;
		});

		spaceShipMini = Host.Prefab(() => {
			SpaceShipMiniController ship = Add<SpaceShipMiniController>("SpaceShipMini");
			ship.tag = "Space_Ship_Mini";
			ship.gameObject.AddComponent<MeshRenderer>();
			ship.number = Add<TextMesh>("number", ship.transform);
			ship.text = Add<TextMesh>("text", ship.transform);
			return ship.gameObject;
		});

		tutorial = Host.Prefab(() => {
			GameObject root = new GameObject("TutorialController", typeof(RectTransform));
			TutorialController controller = root.AddComponent<TutorialController>();
			controller.Background = Add<Image>("Background", root.transform);
			// Pages are taken by child index. Child 0 is Background, so page i is child i + 1,
			// which holds only while the page labels come right after Background and before the
			// buttons.
			controller.Pages = new GameObject[11];
			for (int i = 0; i < 11; i++) Label("Page" + (i + 1), root.transform).text = "Tutorial page " + (i + 1) + " of 11";
			for (int i = 0; i < 11; i++) controller.Pages[i] = root.transform.GetChild(i + 1).gameObject;
			controller.escapeButton = Buttons(root.transform, "escapeButton");
			controller.nextButton = Buttons(root.transform, "nextButton");
			controller.playButton = Buttons(root.transform, "playButton");
			return root;
		});
	}

	public static void Register()
	{
		// Prefabs runs first because the scene builders read the static prefab fields; the scenes
		// are then registered in the order of their numbers 0, 1 and 2.
		Prefabs();
		Host.RegisterScene("splash", Splash);
		Host.RegisterScene("main_menu", MainMenu);
		Host.RegisterScene("fase", Fase);
	}

	// Scene 0

	static void Splash()
	{
		SplashScreen_controller splash = Add<SplashScreen_controller>("SplashScreen_controller");
		splash.crazy = Obj("crazy", splash.transform);
		Add<Image>("crazy_logo", splash.crazy.transform);
		// The flag buttons start hidden under an inactive flags object.
		splash.flags = Obj("flags", splash.transform, false);
		Buttons(splash.flags.transform, "english_flag", "portuguese_flag");

		// SOUNDMANAGER gets one child AudioSource for each public AudioSource field, named after
		// that field.
		Children<AudioSource>(Add<SOUNDMANAGER>("SOUNDMANAGER"));
		Add<GraphicsManager>("GRAPHICSMANAGER");
		Add<AdsManager>("adsManager");
		Add<GiftManager>("giftManager");
		Add<LanguageManager>("Language");
		Add<ChallengeController>("CHALLENGEMANAGER");
		Add<GAMECENTERMANAGER>("GAMECENTERMANAGER");
		Add<StoreKitManager>("StoreKitManager").TheStoreKitEventListener = Add<StoreKitEventListener>("StoreKitEventListener");
	}

	// Scene 1

	static void MainMenu()
	{
		GuiMainMenuController menu = Add<GuiMainMenuController>("GUI_MAINMENU_CONTROLLER");
		Transform main = (menu.MainmenuPanel = Obj("MainmenuPanel", menu.transform)).transform;
		menu.PlayerCrystalCount = Label("PlayerCrystalCount", main);
		Localized(main, "mainmenu_button_taptoplay", "mainmenu_button_stats", "mainmenu_button_store", "mainmenu_button_more");
		// The returned last button goes unused here; these buttons are known only by name.
		Buttons(main, "PlayButton", "StatsButton", "StoreButton", "OptionsButton", "MoreButton", "GameCenterButton");
		// Given a single name, Buttons returns that button's object, so each of these fields gets
		// its own button.
		menu.FreeCrystalButton = Buttons(main, "FreeCrystalButton");
		Localized(menu.FreeCrystalButton.transform, "mainmenu_button_freecrystals");
		menu.GiftButton = Buttons(main, "GiftButton");
		Localized(menu.GiftButton.transform, "mainmenu_button_gift");
		menu.TimeToGiftButton = Buttons(main, "TimeToGiftButton");
		menu.TimeToGiftClock = Label("TimeToGiftClock", menu.TimeToGiftButton.transform);
		menu.AdFreeButton = Buttons(main, "AdFreeButton");
		Localized(menu.AdFreeButton.transform, "mainmenu_button_removeads");
		menu.GiftGivenAnimation = Add<Animation>("GiftGivenAnimation", main);
		menu.CrystalAnimation = Add<Animation>("CrystalAnimation", main);
		menu.TipPanel = Obj("TipPanel", menu.transform, false);
		menu.TipText = Label("TipText", menu.TipPanel.transform);
		Localized(menu.TipPanel.transform, "mainmenu_tip_title", "mainmenu_tip_loading");

		GuiMainMenuSTATSController stats = Add<GuiMainMenuSTATSController>("GuiMainMenuSTATSController");
		stats.MenuStatsPanel = Obj("MenuStatsPanel", stats.transform, false);
		// Every public Text field of the stats controller gets a label of the same name inside the
		// stats panel.
		Children<Text>(stats, stats.MenuStatsPanel.transform);
		Localized(stats.MenuStatsPanel.transform, "mainmenu_stats_title", "mainmenu_stats_minititle_bestscore", "mainmenu_stats_score", "mainmenu_stats_distancy", "mainmenu_stats_crystals", "mainmenu_stats_minititle_totalscore", "mainmenu_stats_totalmatches", "mainmenu_stats_totalscore", "mainmenu_stats_totaldistancy", "mainmenu_stats_totalcrystals", "general_button_back");
		Buttons(stats.MenuStatsPanel.transform, "LeaderboardButton", "AchievementsButton", "BackButton");

		GuiMainMenuSTOREController store = Add<GuiMainMenuSTOREController>("GuiMainMenuSTOREController");
		store.StorePanel = Obj("StorePanel", store.transform, false);
		Transform storePanel = store.StorePanel.transform;
		store.PlayerCrystal_Count_Text = Label("PlayerCrystal_Count_Text", storePanel);
		Localized(storePanel, "mainmenu_store_title", "mainmenu_store_morebutton", "mainmenu_store_scoremulti_minititle", "mainmenu_store_scoremulti_text", "general_button_back");
		// For each upgrade, its button field name is mapped, with Magnet as the fall-through case.
		// The text fields follow the pattern of the upgrade plus _Count_Text, _Price_Text or
		// _MAX_Text, for example GHOST_Count_Text.
		foreach (string upgrade in new[] { "ScoreMultiplier", "Magnet", "CrystalMultiplier", "GHOST", "RocketBoost" })
		{
			Type type = typeof(GuiMainMenuSTOREController);
			string button = upgrade == "ScoreMultiplier" ? "ScoreMButton" : upgrade == "CrystalMultiplier" ? "CrystalButton" : upgrade == "GHOST" ? "GhostButton" : upgrade == "RocketBoost" ? "RocketButton" : "MagnetButton";
			type.GetField(button).SetValue(store, Buttons(storePanel, button));
			type.GetField(upgrade + "_Count_Text").SetValue(store, Label(upgrade + "_Count_Text", storePanel));
			type.GetField(upgrade + "_Price_Text").SetValue(store, Label(upgrade + "_Price_Text", storePanel));
			// The MAX label starts inactive, with the fixed text MAX.
			GameObject max = Obj(upgrade + "_MAX_Text", storePanel, false);
			max.AddComponent<Text>().text = "MAX";
			type.GetField(upgrade + "_MAX_Text").SetValue(store, max);
		}
		Buttons(storePanel, "StorePage2Button", "GetMoreCrystalsButton", "BackButton");

		GuiMainMenuSTORE_PAGE02_Controller page2 = Add<GuiMainMenuSTORE_PAGE02_Controller>("GuiMainMenuSTORE_PAGE02_Controller");
		page2.Panel = Obj("Panel", page2.transform, false);
		Children<Text>(page2, page2.Panel.transform);
		Localized(page2.Panel.transform, "mainmenu_store2_consumables_minititle", "general_button_morecrystals", "general_button_back");
		Buttons(page2.Panel.transform, "MagnetButton", "GHOSTButton", "RocketBoostButton", "BackButton");

		GuiMainMenuSTORE_GETMORECRYSTAL_Controller crystals = Add<GuiMainMenuSTORE_GETMORECRYSTAL_Controller>("GUI_GETMORECRYSTALS");
		crystals.Panel = Obj("Panel", crystals.transform, false);
		Children<Text>(crystals, crystals.Panel.transform);
		Localized(crystals.Panel.transform, "mainmenu_getmorecrystals2_title", "mainmenu_getmorecrystals_1099_minititle", "mainmenu_getmorecrystals_999_minititle", "mainmenu_getmorecrystals_499_minititle", "mainmenu_getmorecrystals_099_minititle", "general_button_back");
		Buttons(crystals.Panel.transform, "BUY_1099_Button", "BUY_999_Button", "BUY_499_Button", "BUY_099_Button", "BackButton");

		GuiMainMenuGetMoreCrystalsMiniWindowController notEnough = Add<GuiMainMenuGetMoreCrystalsMiniWindowController>("GuiMainMenuGetMoreCrystalsMiniWindowController");
		notEnough.Panel = Obj("Panel", notEnough.transform, false);
		Localized(notEnough.Panel.transform, "general_button_morecrystals", "general_button_back");
		Buttons(notEnough.Panel.transform, "GetMoreCrystalsButton", "BackButton");

		GuiMainMenuOPTIONS_Controller options = Add<GuiMainMenuOPTIONS_Controller>("GuiMainMenuOPTIONS_Controller");
		options.MenuOptionsPanel = Obj("MenuOptionsPanel", options.transform, false);
		Transform optionsPanel = options.MenuOptionsPanel.transform;
		Localized(optionsPanel, "mainmenu_options_title_options", "mainmenu_options_title_sound", "mainmenu_options_fx", "mainmenu_options_music", "mainmenu_options_title_other", "mainmenu_options_tutorial", "mainmenu_options_high_graphics", "mainmenu_options_title_language", "mainmenu_options_high_english", "mainmenu_options_high_portuguese", "general_button_back");
		// These four toggles start on. Their listeners ignore the new value, so a change in either
		// direction calls the same handler.
		options.SOUND_BUTTON_TOGGLE = Toggle("SOUND_BUTTON_TOGGLE", optionsPanel, null, on => options.BUTTON_sound_enable(), true);
		options.MUSIC_BUTTON_TOGGLE = Toggle("MUSIC_BUTTON_TOGGLE", optionsPanel, null, on => options.BUTTON_music_enable(), true);
		options.TUTORIAL_BUTTON_TOGGLE = Toggle("TUTORIAL_BUTTON_TOGGLE", optionsPanel, null, on => options.BUTTON_tutorial_enable(), true);
		options.GRAPHICS_BUTTON_TOGGLE = Toggle("GRAPHICS_BUTTON_TOGGLE", optionsPanel, null, on => options.BUTTON_highgraphics_enable(), true);
		ToggleGroup languages = Add<ToggleGroup>("LanguageToggleGroup", optionsPanel);
		// The language toggles share one group, with English starting on. The listeners ignore the
		// value, so LanguageChanged runs when a toggle turns off as well as when one turns on.
		options.english_TOGGLE = Toggle("english_TOGGLE", optionsPanel, languages, on => options.LanguageChanged(0), true);
		options.portuguese_TOGGLE = Toggle("portuguese_TOGGLE", optionsPanel, languages, on => options.LanguageChanged(1));
		Buttons(optionsPanel, "BackButton");

		GuiMainMenuFREECRYSTALS_Controller free = Add<GuiMainMenuFREECRYSTALS_Controller>("GuiMainMenuFREECRYSTALS_Controller");
		free.MenuOptionsPanel = Obj("MenuOptionsPanel", free.transform, false);
		free.crystal_amount = Label("crystal_amount", free.MenuOptionsPanel.transform);
		Localized(free.MenuOptionsPanel.transform, "mainmenu_freecrystals_title", "mainmenu_freecrystals_text_part1", "mainmenu_freecrystals_text_part2", "mainmenu_freecrystals_text_part3", "mainmenu_freecrystals_confirm_button", "general_button_back");
		Buttons(free.MenuOptionsPanel.transform, "ConfirmButton", "BackButton");

		GuiMainMenuMORE_Controller more = Add<GuiMainMenuMORE_Controller>("GuiMainMenuMORE_Controller");
		more.MorePanel = Obj("MorePanel", more.transform, false);
		Localized(more.MorePanel.transform, "mainmenu_more_title", "mainmenu_more_blluby_minititle", "mainmenu_more_bllubyarcade_minititle", "mainmenu_more_energized_minititle", "mainmenu_more_crazy_minititle", "general_button_back");
		Buttons(more.MorePanel.transform, "BLLUBYButton", "BLLUBYARCADEButton", "ENERGIZEDDICEButton", "PRIVANIXWWWButton", "PRIVANIXAPPSTOREButton", "BackButton");

		// Cross references are set only once every menu controller exists, and each chained
		// assignment gives several controllers the same object.
		menu.theGuiMainMenuSTATSController = stats;
		menu.theGuiMainMenuSTOREController = store;
		menu.theGuiMainMenuOPTIONS_Controller = options;
		menu.theGuiMainMenuFREECRYSTALS_Controller = free;
		menu.theGuiMainMenuMORE_Controller = more;
		stats.theGuiMainMenuController = store.theGuiMainMenuController = options.theGuiMainMenuController = free.theGuiMainMenuController = more.theGuiMainMenuController = menu;
		// The small not-enough window is shared by the store and its second page, and the crystal
		// shop is shared by the store, page two and that window.
		store.theGuiMainMenuGetMoreCrystalsMiniWindowController = page2.theGuiMainMenuGetMoreCrystalsMiniWindowController = notEnough;
		store.theGuiMainMenuSTORE_GETMORECRYSTAL_Controller = page2.theGuiMainMenuSTORE_GETMORECRYSTAL_Controller = notEnough.theGuiMainMenuSTORE_GETMORECRYSTAL_Controller = crystals;
		store.theGuiMainMenuSTORE_PAGE02_Controller = page2;
		page2.theGuiMainMenuSTOREController = crystals.theGuiMainMenuSTOREController = notEnough.theGuiMainMenuSTOREController = store;
	}

	// Scene 2

	static void Fase()
	{
		// The sphere starts first and the game manager last, so the match's reset comes after both.
		GameObject ballObject = Obj("Ball");
		// The sphere is a child of Ball, while BallController sits on Ball itself.
		MeshSphereController sphere = Add<MeshSphereController>("Sphere", ballObject.transform);
		BallController ball = ballObject.AddComponent<BallController>();
		ball.transform.position = new Vector3(0, 0.3f, 0);
		ball.lateralDeslocationSpeed = 10;
		// With no parent given, the particle children go under the owner's own transform: Ball
		// here, and Sphere below.
		Children<ParticleSystem>(ball);
		sphere.transform.position = new Vector3(0, 0.01f, 0);
		sphere.gameObject.AddComponent<MeshRenderer>();
		Children<ParticleSystem>(sphere);
		// Every public Material field of the sphere gets a new material named after that field.
		foreach (FieldInfo f in typeof(MeshSphereController).GetFields())
			if (f.FieldType == typeof(Material)) f.SetValue(sphere, new Material(f.Name));
		// These six GameObject fields are looked up by name, and each is filled with a child of
		// the sphere of the same name.
		foreach (string name in new[] { "theMagnetParticleEffect", "theGHOST_effects", "theBoostRocket", "ballBigShadow", "ballMiniShadow", "ballFireShadow" })
			typeof(MeshSphereController).GetField(name).SetValue(sphere, Obj(name, sphere.transform));
		sphere.theBoostRocket.AddComponent<MeshRenderer>();
		sphere.theMagnetSHOCKTransform = Obj("theMagnetSHOCKTransform", sphere.transform).transform;
		sphere.theDoubleCrystalParticlesTransform_IPAD = Obj("theDoubleCrystalParticlesTransform_IPAD", sphere.transform).transform;
		sphere.theDoubleCrystalParticlesTransform_LIGHT = Obj("theDoubleCrystalParticlesTransform_LIGHT", sphere.transform).transform;
		sphere.robotRenderer = Add<MeshRenderer>("robot", sphere.transform);
		sphere.robotTransform = sphere.robotRenderer.transform;
		sphere.robotTransform.gameObject.AddComponent<Animation>();
		sphere.robot_gravity = 9.8f;
		sphere.robot_fallingSpeed = 2;
		sphere.maxTemporaryInvulnerableTime = 2;
		// Magnet, ghost and double crystal times all get 5 through one chained assignment.
		sphere.maxMagnettime = sphere.maxGHOSTTime = sphere.maxDoubleCrystalTime = 5;
		sphere.maxBoostRocketTime = 4;
		sphere.boostRocketTransitionSpeed = 4;
		sphere.speedRotation = 10;
		sphere.minJumping_Y_Position = 0.01f;
		sphere.startJumpingSpeed = 7;
		sphere.jumpGravity = 15;
		sphere.maxBubbleFloating_Y_Position = 2;
		sphere.minBubbleFloating_Y_Position = 1.2f;
		sphere.minBubble_Y_Position = 0.01f;
		sphere.bubbleFloatingSpeed = 1;
		sphere.bubbleFallingSpeed = 0.4f;

		MeshSphereTRIGGERController trigger = Add<MeshSphereTRIGGERController>("Trigger", sphere.transform);
		SphereCollider triggerSphere = trigger.gameObject.AddComponent<SphereCollider>();
		triggerSphere.radius = 0.4f;
		triggerSphere.isTrigger = true;
		// The crystal particle systems hang under the ball, not under the trigger whose fields
		// hold them.
		trigger.theCrystalParticles_IPAD = Particles("theCrystalParticles_IPAD", ball.transform);
		trigger.theCrystalParticles_LIGHT = Particles("theCrystalParticles_LIGHT", ball.transform);
		trigger.theMegaCrystalParticles = Particles("theMegaCrystalParticles", ball.transform);

		GameObject camera = Obj("Main Camera");
		camera.transform.position = new Vector3(0, 5.5f, -6);
		camera.transform.rotation = Quaternion.Euler(34, 0, 0);
		camera.AddComponent<Camera>();
		camera.AddComponent<GUILayer>();
		camera.AddComponent<Animation>();
		CameraController cameraController = camera.AddComponent<CameraController>();
		cameraController.theBallTransform = ball.transform;
		cameraController.startShakeAmplitude = 0.3f;
		cameraController.followSpeed = 5;
		cameraController.boostTransitionSpeed = 4;

		GuiController gui = Add<GuiController>("GUI_BALLS");
		ToggleGroup balls = Add<ToggleGroup>("BallToggleGroup", gui.transform);
		// The ball toggles share a group and none starts on. Each listener acts only when its
		// toggle turns on, so a toggle turning off calls nothing.
		gui.IronToggle = Toggle("IronToggle", gui.transform, balls, on => { if (on) gui.ChangeToIron(); });
		gui.FireToggle = Toggle("FireToggle", gui.transform, balls, on => { if (on) gui.ChangeToFire(); });
		gui.BubbleToggle = Toggle("BubbleToggle", gui.transform, balls, on => { if (on) gui.ChangeToBubble(); });
		gui.BasketToggle = Toggle("BasketToggle", gui.transform, balls, on => { if (on) gui.ChangeToBasket(); });
		gui.TenisToggle = Toggle("TenisToggle", gui.transform, balls, on => { if (on) gui.ChangeToTenis(); });
		// Buttons returns the GameObject, so GetComponent fetches its Button for these
		// Button-typed fields.
		gui.POWERUP_GHOST_Button = Buttons(gui.transform, "POWERUP_GHOST_Button").GetComponent<Button>();
		gui.POWERUP_MAGNET_Button = Buttons(gui.transform, "POWERUP_MAGNET_Button").GetComponent<Button>();
		gui.POWERUP_ROCKET_Button = Buttons(gui.transform, "POWERUP_ROCKET_Button").GetComponent<Button>();
		gui.scoreMultiplierText = Label("scoreMultiplierText", gui.transform);
		gui.crystalsMultiplierText = Label("crystalsMultiplierText", gui.transform);
		gui.crystalsMultiplierText.text = "2X";

		GUIBUBBLEEnergyController bubbleBar = Add<GUIBUBBLEEnergyController>("BUBBLE_EnergyBar");
		bubbleBar.bubbleEnergy = bubbleBar.gameObject.AddComponent<Slider>();
		bubbleBar.FillImage = Add<Image>("FillImage", bubbleBar.transform);
		bubbleBar.MyEnteringAnimation = bubbleBar.gameObject.AddComponent<Animation>();

		GUIEnergyController energy = Add<GUIEnergyController>("GUIEnergyController");
		energy.fill = Add<Image>("fill", energy.transform);
		energy.originalColor = new Color(1, 0.8f, 0);
		energy.consumingColor = new Color(0, 0.5f, 1);
		GUICrystalCounterController crystalCounter = Add<GUICrystalCounterController>("GUICrystalCounterController");
		crystalCounter.theText = Label("theText", crystalCounter.transform);
		crystalCounter.MyAnimation = crystalCounter.gameObject.AddComponent<Animation>();
		GUIPointsController points = Add<GUIPointsController>("GUIPointsController");
		points.score = Label("score", points.transform);

		GuiPauseController pause = Add<GuiPauseController>("GuiPauseController");
		pause.Panel = Obj("Panel", pause.transform, false);
		Localized(pause.Panel.transform, "ingame_pause_title", "ingame_pause_resume_button", "ingame_pause_restart_button", "ingame_pause_mainmenu_button");
		Buttons(pause.Panel.transform, "ResumeButton", "RestartButton", "MainMenuButton");
		pause.Counter = Obj("Counter", pause.transform, false);
		pause.CounterLabel = Label("CounterLabel", pause.Counter.transform);
		pause.Hourglass = Obj("Hourglass", pause.transform, false);
		pause.PauseButton = Buttons(pause.transform, "PauseButton");
		pause.maxRegressiveCounter = 3;

		GuiEndGameController end = Add<GuiEndGameController>("GuiEndGameController");
		end.Panel = Obj("Panel", end.transform, false);
		end.scoreText = Label("scoreText", end.Panel.transform);
		end.crystalsText = Label("crystalsText", end.Panel.transform);
		end.distanceText = Label("distanceText", end.Panel.transform);
		Localized(end.Panel.transform, "ingame_endgame_title", "ingame_endgame_score_text", "ingame_endgame_crystals_text", "ingame_endgame_distance_text", "ingame_endgame_playagain_button", "ingame_endgame_mainmenu_button");
		Buttons(end.Panel.transform, "PlayAgainButton", "MainMenuButton");
		end.hourGlass = Obj("hourGlass", end.transform, false);

		DayNightManager dayNight = Add<DayNightManager>("DayNightManager");
		dayNight.skyRenderer = Add<MeshRenderer>("Sky", dayNight.transform);
		dayNight.stages = new[] { new Material("sky_day"), new Material("sky_sunset"), new Material("sky_night"), new Material("sky_dawn") };
		BrancoController branco = Add<BrancoController>("BrancoController");
		branco.whiteImage = Add<Image>("Branco", branco.transform);
		// GuiPivot is a bare RectTransform root with no other component.
		Transform guiPivot = new GameObject("GuiPivot", typeof(RectTransform)).transform;
		ResourceManager resources = Add<ResourceManager>("Resource");
		GameManagerController game = Add<GameManagerController>("GAMEMANAGER");

		resources.theBallController = ball;
		resources.thePathBlockPrefabs = pathBlocks;
		resources.thePathBlockFirstLevels = pathBlockFirstLevels;
		resources.theCrystalPrefabContainer = crystalContainer;
		resources.theCrystalPrefabContainer_UP = crystalContainerUp;
		// The indexes follow the order set in Prefabs.
		resources.theMegaCrystalPrefabContainer_UP = powerUps[0];
		resources.theMagnetPrefabContainer_UP = powerUps[1];
		resources.theBoostRocketPrefabContainer_UP = powerUps[2];
		resources.theGHOSTPrefabContainer_UP = powerUps[3];
		resources.theStarSignalPrefabContainer_UP = powerUps[4];
		resources.sky_path_gameobject = skyPath;
		resources.theTutorialPrefab = tutorial;
		resources.theLittleCrystalPrefab = littleCrystal;

		game.resourceManager = resources;
		game.theBallController = ball;
		game.TheDayNightManager = dayNight;
		game.theGUIEnergyController = energy;
		game.theGUICrystalCounterController = crystalCounter;
		game.theGUIPointsController = points;
		game.theGuiController = gui;
		game.theGuiEndGameController = end;
		game.theMeshSphereController = sphere;
		game.theBrancoController = branco;
		game.MainCamera = camera;
		game.start_path = startPath;
		game.GuiPivot = guiPivot;
		game.theSpaceShipMiniPrefab = spaceShipMini;
		game.GameTimeScale = 1;
		game.MaxBlockPathAtSameTimeInGame = 4;
		game.speed = 20;
		game.metterSize = 0.05f;
		game.scorePerCrystal = 5;
		game.scorePerMegaCrystalCrystal = 100;
		game.maxEnergyBarCount = 100;

		// Shared references are wired last, and each chained assignment gives several controllers
		// the same game manager, sphere, ball, trigger or GUI controller.
		ball.theGameManagerController = trigger.theGameManagerController = cameraController.theGameManagerController = gui.theGameManagerController = pause.theGameManagerController = end.theGameManagerController = game;
		ball.theMeshSphereController = trigger.theMeshSphereController = cameraController.theMeshSphereController = gui.theMeshSphereController = sphere;
		ball.theMeshSphereTRIGGERController = sphere.theMeshSphereTRIGGERController = trigger;
		sphere.theBallController = gui.theBallController = ball;
		sphere.theGuiController = trigger.theGuiController = pause.theGuiController = end.theGuiController = gui;
		sphere.theCameraController = cameraController;
		sphere.theGUIEnergyController = energy;
		gui.theGuiPauseController = pause;
	}
}
