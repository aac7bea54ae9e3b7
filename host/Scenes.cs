// Stand-in for the Unity editor's scene and prefab files: builds each scene and prefab in code, with
// the game's scripts where their code works and their public fields set as the scene file would set
// them, and reads the level data a level editor would have saved.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Pairs each legend code with its whole word list from levels.txt, in file order; Date and
	/// Code read it, and LevelContainer clears it before each read so codes from an earlier read do
	/// not linger.
	/// </summary>
	static readonly List<KeyValuePair<string, string[]>> legend = new List<KeyValuePair<string, string[]>>();
	/// <summary>
	/// Built once in Register and shared by the scene builders, which take components from these
	/// objects.
	/// </summary>
	static GameObject levelContainer, levelUI, productUI, hudText;
	static Texture2D flameTexture, riseTexture;

	// Registers every scene and prefab, with fresh level data.
	public static void Register()
	{
		// Building the level container also refills legend from levels.txt; this one container is
		// the "BobbleLevelContainer" resource and the one handed to SelectLevelUI and GameManger.
		levelContainer = Player.Asset(LevelContainer);
		Player.AddResource("BobbleLevelContainer", levelContainer);
		hudText = Player.Asset(() => { GameObject go = new GameObject("HUDText"); go.AddComponent<HUDText>(); return go; });
		levelUI = Player.Asset(LevelTemplate);
		productUI = Player.Asset(() => Fill(new GameObject("ProductUI").AddComponent<ProductUI>()).gameObject);
		flameTexture = new Texture2D(64, 64) { name = "flame" };
		riseTexture = new Texture2D(64, 64) { name = "rise" };
		Player.AddResource("Item", Player.Asset(ItemPrefab));
		// Each particle is registered as Particle/NAME and only GoldTailing also gets a
		// MoveToTarget; the foreach variable is fresh on each pass, so each builder keeps its own
		// name.
		foreach (string particle in new[] { "BombProps", "CrownBomb", "FlameTailing", "AirBubbleBomb", "BubbleBomb", "GoldTailing" })
		{
			Player.AddResource("Particle/" + particle, Player.Asset(() =>
			{
				GameObject go = new GameObject(particle);
				go.AddComponent<ParticleSystem>();
				if (particle == "GoldTailing") go.AddComponent<MoveToTarget>();
				return go;
			}));
		}
		Player.AddScene("Init", () => { Obj<InitGame>("InitGame", null); Obj<UmengManager>("UmengManager", null); });
		Player.AddScene("StartLoading", () => Obj<StartLoadingScene>("StartLoadingScene", null));
		Player.AddScene("Start", StartScene);
		Player.AddScene("Level", LevelScene);
		Player.AddScene("Store", StoreScene);
		Player.AddScene("Game", GameScene);
		Player.AddScene("Test", () => { Fill(Obj<TestScript>("TestScript", null)); Obj<Example>("Example", null); });
	}

	static T Obj<T>(string name, Transform parent) where T : Component
	{
		GameObject go = new GameObject(name);
		Place(go, parent);
		return go.AddComponent<T>();
	}

	// As a scene file holds it: at the parent's origin, scale one.
	static void Place(GameObject go, Transform parent)
	{
		// With no parent the object stays a root object with its default transform.
		if (parent == null) return;
		go.transform.parent = parent;
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;
	}

	static T Add<T>(Component c) where T : Component
	{
		return c.gameObject.AddComponent<T>();
	}

	// Fills the script's unset public fields of UI types with child objects named after them.
	static T Fill<T>(T script) where T : Component
	{
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			Type type = f.FieldType;
			// Fields already set are kept, so callers assign fields that need special objects
			// before Fill and let it make the rest.
			if ((f.GetValue(script) as UnityEngine.Object) != null) continue;
			// Any UIWidget subclass and the three named NGUI types count as UI; GameObject and
			// Transform fields get a bare child, and fields of any other type are left alone.
			bool ui = typeof(UIWidget).IsAssignableFrom(type) || type == typeof(UIPanel) || type == typeof(UISlider) || type == typeof(UIEventListener);
			if (!ui && type != typeof(GameObject) && type != typeof(Transform)) continue;
			GameObject child = new GameObject(f.Name);
			Place(child, script.transform);
			if (type == typeof(GameObject)) f.SetValue(script, child);
			else if (type == typeof(Transform)) f.SetValue(script, child.transform);
			else
			{
				f.SetValue(script, child.AddComponent(type));
				// A listener child also gets a BoxCollider, as a clickable NGUI object has.
				if (type == typeof(UIEventListener)) child.AddComponent<BoxCollider>();
			}
		}
		return script;
	}

	static UISprite[] Sprites(Transform parent, string name, int count)
	{
		UISprite[] sprites = new UISprite[count];
		// Names run from name0 to name(count-1), all under parent.
		for (int i = 0; i < count; i++) sprites[i] = Obj<UISprite>(name + i, parent);
		return sprites;
	}

	static void Under(GameObject parent, params Component[] children)
	{
		// Unlike Place, only the parent changes; local position and scale are not reset.
		foreach (Component c in children) c.transform.parent = parent.transform;
	}

	static void Clips(Component c, params string[] names)
	{
		Animation anim = c.gameObject.AddComponent<Animation>();
		// Each name gets an empty clip 0.3 seconds long.
		foreach (string name in names) anim.AddClip(new AnimationClip { length = 0.3f }, name);
	}

	// The NGUI root: 640 local units are one world unit.
	static Transform UIRoot(bool camera)
	{
		// An orthographic size of 1 makes the view two world units high, which at 640 local units
		// per world unit is 1280 UI units.
		if (camera)
		{
			GameObject cam = new GameObject("Camera") { tag = "MainCamera" };
			cam.AddComponent<Camera>().orthographicSize = 1;
		}
		GameObject root = new GameObject("UI Root");
		root.transform.localScale = Vector3.one / 640;
		return root.transform;
	}

	static void LoadingAndTips(Transform root)
	{
		Fill(Obj<LoadingUI>("LoadingUI", root));
		// TipsUI is filled first, since tipsLabe comes from Fill and is then handed to the
		// background's uiLabel.
		TipsUI tips = Fill(Obj<TipsUI>("TipsUI", root));
		UI_SpriteHeight height = Obj<UI_SpriteHeight>("tipsBackground", tips.transform);
		Add<UISprite>(height).spriteName = "TipsBackground";
		height.uiLabel = tips.tipsLabe;
		height.autoX = true;
		height.sizeX = 40;
		height.minX = 200;
	}

	static UIEventListener ToggleButton(Transform parent, string name)
	{
		UIEventListener button = Obj<UIEventListener>(name, parent);
		button.gameObject.AddComponent<BoxCollider>();
		// The button carries its own BoxCollider and a UIButton whose tweenTarget is an icon child
		// named NAME plus Icon.
		button.gameObject.AddComponent<UIButton>().tweenTarget = Obj<UISprite>(name + "Icon", button.transform).gameObject;
		return button;
	}

	static void StartScene()
	{
		Transform root = UIRoot(true);
		StartUI start = Obj<StartUI>("StartUI", root);
		// The two toggle buttons are set before Fill, which would otherwise give those fields
		// plain listener children.
		start.musicButton = ToggleButton(start.transform, "musicButton");
		start.soundButton = ToggleButton(start.transform, "soundButton");
		Fill(start);
		// The button labels exist only after Fill, so their language components are added after
		// it.
		Add<UILabelLanguages>(start.startButtonLabel).languagesText = Languages.startGame;
		Add<UILabelLanguages>(start.unlimiteGameButtonLabe).languagesText = Languages.unlimiteGame;
		Fill(Obj<LoadingUI>("LoadingUI", root));
	}

	static GameObject LevelTemplate()
	{
		LevelUI level = new GameObject("LevelUI").AddComponent<LevelUI>();
		level.gameObject.AddComponent<BoxCollider>();
		// The LevelUI object is its own join button, collider included; setting the field first
		// keeps Fill from adding a separate child.
		level.joinLevelButton = level.gameObject.AddComponent<UIEventListener>();
		Fill(level);
		// Stars are made after Fill creates dateUI; the score labels move under dateUI so they
		// share its active state in Show.
		level.stars = Sprites(level.dateUI.transform, "star", 3);
		Under(level.dateUI, level.lastScoreLabel, level.highestScoreLabel);
		return level.gameObject;
	}

	static void LevelScene()
	{
		Transform root = UIRoot(true);
		SelectLevelUI select = Obj<SelectLevelUI>("SelectLevelUI", root);
		select.levelContainer = levelContainer.GetComponent<BobbleLevelContainer>();
		select.levelUI = levelUI.GetComponent<LevelUI>();
		Fill(select);
		// Fill made levelUISView a bare GameObject; the grid on it lays three per line.
		select.levelUISView.AddComponent<UIGrid>().maxPerLine = 3;
		UIViewport viewport = Obj<UIViewport>("ViewportCamera", root);
		viewport.gameObject.AddComponent<Camera>();
		Fill(viewport);
		// The corners sit 300 units left and right and 400 up and down of the root, a 600 by 800
		// area.
		viewport.topLeft.localPosition = new Vector3(-300, 400, 0);
		viewport.bottomRight.localPosition = new Vector3(300, -400, 0);
		LoadingAndTips(root);
	}

	static void StoreScene()
	{
		Transform root = UIRoot(true);
		StoreUI store = Obj<StoreUI>("StoreUI", root);
		store.bobbleStore = Obj<BobbleStore>("BobbleStore", store.transform);
		// Two products, flame and rise, each priced 6 and giving 3.
		store.bobbleStore.Add(new BobbleProduct { productType = ProductType.flame, productTexture = flameTexture, productPrice = 6, getNumber = 3 });
		store.bobbleStore.Add(new BobbleProduct { productType = ProductType.rise, productTexture = riseTexture, productPrice = 6, getNumber = 3 });
		store.productUI = productUI.GetComponent<ProductUI>();
		Fill(store);
		store.storeUISView.AddComponent<UIGrid>();
		LoadingAndTips(root);
	}

	static void GameScene()
	{
		GameObject cam = new GameObject("Camera") { tag = "MainCamera" };
		cam.AddComponent<Camera>();
		cam.AddComponent<ItemCamera>();
		// Only the camera above is made for this scene, with ItemCamera; UIRoot is told to add
		// none.
		Transform root = UIRoot(false);
		GameManger manger = Obj<GameManger>("GameManger", root);
		manger.levelContainer = levelContainer.GetComponent<BobbleLevelContainer>();
		manger.hudText = hudText.GetComponent<HUDText>();
		Fill(manger);
		Transform panel = Obj<ItemPanelRoot>("ItemPanelRoot", root).transform;
		panel.gameObject.AddComponent<UIPanel>();
		Transform scene = Obj<UIToSceneScript>("Scene", panel).transform;
		// ItemRoot, under Scene under ItemPanelRoot, carries BubbleMove, which moves its local y
		// to bring the grid down.
		Transform items = Obj<ItemRoot>("ItemRoot", scene).transform;
		items.gameObject.AddComponent<BubbleMove>();
		// ItemRoot sits 313.5 units left, so the TopWall's x of 313.5 under it lands at 0 in
		// Scene, midway between the side walls at -394.5 and 394.5.
		items.localPosition = new Vector3(-313.5f, 0, 0);
		// The top wall is just above row 0 and comes down with the grid; the side walls stand at the
		// grid's edges; the bottom wall lies below the screen.
		Wall("TopWall", items, new Vector3(313.5f, 81, 0), new Vector2(1000, 100));
		Wall("LeftWall", scene, new Vector3(-394.5f, 0, 0), new Vector2(100, 3000));
		Wall("RightWall", scene, new Vector3(394.5f, 0, 0), new Vector2(100, 3000));
		Wall("BottomWall", scene, new Vector3(0, -840, 0), new Vector2(3000, 100));
		// The shooter sits 520 units below the Scene origin.
		Obj<BubbleFire>("BubbleFire", scene).transform.localPosition = new Vector3(0, -520, 0);
		Obj<HUDRoot>("HUDRoot", root);
		// Resources.Load("Item") gets the prefab added in Register, and its Item component goes to
		// the level loader.
		Obj<BobbleReaTimeLevelLoading>("BobbleReaTimeLevelLoading", root).item = ((GameObject)Resources.Load("Item", typeof(GameObject))).GetComponent<Item>();

		GameUI ui = Obj<GameUI>("GameUI", root);
		// GameUI's panel is on its own object and set before Fill.
		ui.gameUIPanel = Add<UIPanel>(ui);
		Fill(ui);
		// Clips are added after Fill, which creates flameItemTexture and nextItemTexture.
		Clips(ui.flameItemTexture, "Flame_MoveToCurItem", "Flame_Scale");
		Clips(ui.nextItemTexture, "NextItemTexture_MoveToCurItem", "NextItemTexture_Scale");
		Add<UILabelLanguages>(Obj<UILabel>("scoreName", ui.transform)).languagesText = Languages.Score;
		Obj<UIMatchAD>("bottomBar", ui.transform);

		GameOverUI over = Obj<GameOverUI>("GameOverUI", root);
		Clips(over, "GameOverUI_Show");
		Fill(over);
		over.stars = Sprites(over.levelStarUI.transform, "star", 3);
		foreach (UISprite star in over.stars)
		{
			// Each star gets a disabled TweenScale and starts inactive.
			Add<TweenScale>(star).enabled = false;
			star.gameObject.SetActive(false);
		}
		over.starBackgrounds = new GameObject[3];
		// Three backgrounds, as many as stars, under the same levelStarUI.
		for (int i = 0; i < 3; i++) over.starBackgrounds[i] = Obj<UISprite>("starBackground" + i, over.levelStarUI.transform).gameObject;
		// Labels made by Fill move under their groups so they share each group's active state.
		Under(over.gameOverDateUI, over.scoreLabel, over.scoreLabelName, over.bestScoreLabel, over.bestScoreLabelName);
		Under(over.newRecordUI, over.newRecordLabel);
		LoadingAndTips(root);
	}

	static void Wall(string tag, Transform parent, Vector3 pos, Vector2 size)
	{
		BoxCollider2D wall = Obj<BoxCollider2D>(tag, parent);
		// The tag equals the name; size and position are in the parent's local units.
		wall.tag = tag;
		wall.size = size;
		wall.transform.localPosition = pos;
	}

	static GameObject ItemPrefab()
	{
		GameObject go = new GameObject("Item") { tag = "Item" };
		UITexture texture = go.AddComponent<UITexture>();
		// The 62-unit texture and a collider of radius 31 have the same width.
		texture.width = texture.height = 62;
		go.AddComponent<CircleCollider2D>().radius = 31;
		Item item = go.AddComponent<Item>();
		item.listPos = new ItemListPosition(0, 0);
		item.airAnimation = new AnimationClip { name = "AirBubble" };
		item.acceleratedDeclineAnimation = new AnimationClip { name = "AcceleratedDecline" };
		go.AddComponent<RigidbodyWakeUp>().type = RigidbodyWakeUp.Type.gameOver;
		return go;
	}

	// The level container: BobbleTextureContainer holds a blank placeholder for each texture, named
	// after its field; the levels come from levels.txt.
	static GameObject LevelContainer()
	{
		GameObject go = new GameObject("BobbleLevelContainer");
		BobbleLevelContainer container = go.AddComponent<BobbleLevelContainer>();
		container.textureContainer = go.AddComponent<BobbleTextureContainer>();
		// DeclaredOnly limits this to fields BobbleTextureContainer declares; each gets a blank 64
		// by 64 texture named after the field, so ItemDate.itemTexture finds one for every
		// textureName that matches a field.
		foreach (FieldInfo f in typeof(BobbleTextureContainer).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
			f.SetValue(container.textureContainer, new Texture2D(64, 64) { name = f.Name });
		legend.Clear();
		BobbleLevelDate level = null;
		bool inLegend = false;
		// Lines between legend and end are "CODE words" entries; "level TYPE GOLD [open]" starts a
		// level; any other line is a row of one-character codes and must come after a level line.
		foreach (string raw in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "levels.txt")))
		{
			string line = raw.Trim();
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// Blank and # lines are skipped; words is computed before this test but not used for
			// them.
			if (line.Length == 0 || line.StartsWith("#")) continue;
			if (line == "legend") inLegend = true;
			else if (line == "end") inLegend = false;
			else if (inLegend) legend.Add(new KeyValuePair<string, string[]>(words[0], words));
			else if (words[0] == "level")
			{
				level = new BobbleLevelDate();
				// Keys are numbered from 1 in file order: the first level is Level1, the third
				// Level3.
				level.levelKey = "Level" + (container.levelDates.Count + 1);
				level.levelType = (LevelType)Enum.Parse(typeof(LevelType), words[1]);
				level.needGoldNO = int.Parse(words[2]);
				// Only an explicit fourth word open opens the level; this is the value LoadDate
				// keeps when nothing is saved.
				level.isPass = words.Length > 3 && words[3] == "open";
				container.levelDates.Add(level);
			}
			else
			{
				// Each character is matched to the first legend entry with that code, so codes are
				// one character and rows hold no spaces. UpdateLevel runs after every row; the row
				// count is cells divided by GameSetting.bubbleHorQuantity in whole numbers, so 25
				// cells at 10 columns give 2.
				foreach (char c in line) level.itemDates.Add(Date(legend.Find(kv => kv.Key == c.ToString()).Value));
				level.UpdateLevel();
			}
		}
		return go;
	}

	static ItemDate Date(string[] words)
	{
		ItemDate date = new ItemDate();
		// words[0] is the code and words[1] is empty or an ItemType name; an empty cell keeps
		// default fields with isNull set.
		if (words[1] == "empty")
		{
			date.isNull = true;
			return date;
		}
		date.itemType = (ItemType)Enum.Parse(typeof(ItemType), words[1]);
		switch (date.itemType)
		{
			case ItemType.bubble:
				// A bubble needs a type and a colour, and a fifth word gives the second colour.
				date.bubbleType = (BubbleType)Enum.Parse(typeof(BubbleType), words[2]);
				date.bubbleColor = (BubbleColor)Enum.Parse(typeof(BubbleColor), words[3]);
				if (words.Length > 4) date.bubbleColor02 = (BubbleColor)Enum.Parse(typeof(BubbleColor), words[4]);
				break;
			case ItemType.treasure: date.treasureType = (TreasureType)Enum.Parse(typeof(TreasureType), words[2]); break;
			case ItemType.obstacle: date.obstacleType = (ObstacleType)Enum.Parse(typeof(ObstacleType), words[2]); break;
			case ItemType.props: date.propsType = (PropsType)Enum.Parse(typeof(PropsType), words[2]); break;
		}
		return date;
	}

	// The legend's code for an item, "?" where the legend has none.
	public static string Code(ItemDate d)
	{
		// A null item prints ".", like an empty board cell.
		if (d == null) return ".";
		foreach (KeyValuePair<string, string[]> kv in legend)
		{
			// Each entry is parsed again on every call; empty entries and other item types are
			// passed over, and the first match wins.
			ItemDate l = Date(kv.Value);
			if (l.isNull || l.itemType != d.itemType) continue;
			// Bubbles compare type and textureName, which holds the colours sorted for two-colour
			// bubbles, so either colour order matches; other items compare only their subtype.
			bool same = d.itemType == ItemType.bubble ? l.bubbleType == d.bubbleType && l.textureName == d.textureName
				: d.itemType == ItemType.treasure ? l.treasureType == d.treasureType
				: d.itemType == ItemType.obstacle ? l.obstacleType == d.obstacleType : l.propsType == d.propsType;
			if (same) return kv.Key;
		}
		return "?";
	}
}
