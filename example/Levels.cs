// The levels (Menu, Loading, Game) and the prefabs that Unity would load, built in code: no scene files and
// no art (blank placeholder sprites), the object names and tags the scripts look up, and inspector values
// that make a level playable. Objects a player taps or reads have names of their own (see README).
using UnityEngine;

/// <summary>
/// Twelve plane names whose order matters twice. Prefabs makes three sprite prefabs for each name,
/// 36 in all, named like "England Bombs". In Game, index i becomes the tick sprite "&lt;name&gt;
/// Tick" at ticks[i], and the glider shop fields take those ticks by fixed index (0 default through
/// 11 flame), so reordering this array swaps the ticks.
/// </summary>
public static class Levels {
	static readonly string[] Planes = { "Default", "England", "USA", "Australia", "Germany", "France", "Italy", "Canada", "Japan", "Camo", "Heart", "Flame" };

	/// <summary>
	/// Prefabs runs now. The three level builders are only handed over as delegates, so none of
	/// their objects exist until a level is loaded; Program.cs loads Menu right after this call.
	/// </summary>
	public static void Register() {
		Prefabs();
		Engine.RegisterLevel("Menu", Menu);
		// The Loading level is a single object carrying LoadingSceneScript, built by this lambda.
		Engine.RegisterLevel("Loading", () => Make("Loading").AddComponent<LoadingSceneScript>());
		Engine.RegisterLevel("Game", Game);
	}

	/// <summary>
	/// Every scene object is made here. Commands and the scripts find objects by these names and
	/// tags, so renaming one breaks those lookups. With no parent, the object stays at the root of
	/// the level.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, string tag = "Untagged") {
		GameObject go = new GameObject(name);
		go.tag = tag;
		if (parent != null) {
			go.transform.parent = parent.transform;
		}
		return go;
	}

	// A blank sprite with animations named 0, 1, … of the given number of frames, at 30 frames a second.
	static PackedSprite Sprite(GameObject go, int animations, int frames = 1, bool playOnStart = false, bool loop = false) {
		PackedSprite sprite = go.AddComponent<PackedSprite>();
		for (int i = 0; i < animations; i++) {
			sprite.animations.Add(new UVAnimation { name = "" + i, frameCount = frames, loop = loop });
		}
		sprite.playAnimOnStart = playOnStart;
		return sprite;
	}

	/// <summary>
	/// A named object with a single one-frame animation that does not play until a script asks.
	/// </summary>
	static PackedSprite Sprite(string name, GameObject parent = null) {
		return Sprite(Make(name, parent), 1);
	}

	/// <summary>
	/// The label's Text starts empty; the "text OBJECT" command prints it by this object's name.
	/// </summary>
	static SpriteText Label(string name, GameObject parent = null) {
		return Make(name, parent).AddComponent<SpriteText>();
	}

	/// <summary>
	/// Each sound gets its own root object named after it, so scripts can find a sound by that
	/// name.
	/// </summary>
	static AudioSource Sound(string name) {
		return Make(name).AddComponent<AudioSource>();
	}

	// A box collider, in x and y; moving things get a Rigidbody too.
	static GameObject Body(string name, string tag, float width, float height, bool moving) {
		GameObject go = Make(name, null, tag);
		go.AddComponent<Collider>().size = new Vector3(width, height);
		if (moving) {
			go.AddComponent<Rigidbody>();
		}
		return go;
	}

	/// <summary>
	/// Each object is built whole and then handed to Engine.RegisterPrefab. The three building
	/// parts all share the tag "BuildingMiddle", a 46 by 30 box and twenty one-frame animations.
	/// </summary>
	static void Prefabs() {
		foreach (string part in new[] { "BuildingBottom", "BuildingMiddle", "BuildingTop" }) {
			GameObject block = Body(part, "BuildingMiddle", 46, 30, false);
			Sprite(block, 20);
			block.AddComponent<BuildingCollisionScript>();
			Engine.RegisterPrefab(block);
		}
		// The star's one animation has eight frames, loops and plays from Start, so it keeps
		// cycling.
		GameObject star = Body("Star", "Star", 30, 30, false);
		Sprite(star, 1, 8, true, true);
		star.AddComponent<StarCollisionScript>();
		Engine.RegisterPrefab(star);
		// Instructions has eight animations and no collider, so it takes part in no collision.
		GameObject instructions = Make("Instructions");
		Sprite(instructions, 8);
		instructions.AddComponent<InstructionsScript>();
		Engine.RegisterPrefab(instructions);

		// Bomb, Abomb and Buster, like the cluster's bomblets, descend at 240. The missile instead
		// moves at 480 and stays untagged.
		GameObject bomb = Body("Bomb", "Bomb", 8, 8, true);
		bomb.AddComponent<BombCollisionScript>().descentSpeed = 240;
		Engine.RegisterPrefab(bomb);
		GameObject missile = Body("Missile", "Untagged", 16, 6, true);
		missile.AddComponent<MissileScript>().speed = 480;
		Engine.RegisterPrefab(missile);
		GameObject abomb = Body("Abomb", "Abomb", 12, 12, true);
		abomb.AddComponent<AbombScript>().descentSpeed = 240;
		Engine.RegisterPrefab(abomb);
		GameObject buster = Body("Buster", "Buster", 12, 12, true);
		buster.AddComponent<BusterScript>().descentSpeed = 240;
		Engine.RegisterPrefab(buster);
		// Three bomblets side by side, one block apart.
		GameObject cluster = Make("Cluster");
		GameObject[] bomblets = { Body("Cluster Left", "Untagged", 8, 8, true), Body("Cluster Middle", "Untagged", 8, 8, true), Body("Cluster Right", "Untagged", 8, 8, true) };
		for (int i = 0; i < 3; i++) {
			bomblets[i].transform.parent = cluster.transform;
			bomblets[i].transform.position = new Vector3(48 * (i - 1), 0);
		}
		// Each bomblet gets its own script. The Cluster root has neither a collider nor a script.
		bomblets[0].AddComponent<ClusterLeftScript>().descentSpeed = 240;
		bomblets[1].AddComponent<ClusterMiddleScript>().descentSpeed = 240;
		bomblets[2].AddComponent<ClusterRightScript>().descentSpeed = 240;
		Engine.RegisterPrefab(cluster);

		// Both explosions play six frames once from Start, lasting 0.2 s at 30 frames a second.
		foreach (string name in new[] { "Explosion", "Star Explosion" }) {
			GameObject explosion = Make(name);
			Sprite(explosion, 1, 6, true);
			explosion.AddComponent<Explosion>();
			Engine.RegisterPrefab(explosion);
		}
		// Ten frames once, about 0.33 s.
		GameObject abombExplosion = Make("Abomb Explosion");
		Sprite(abombExplosion, 1, 10, true);
		abombExplosion.AddComponent<AbombExplosionScript>();
		Engine.RegisterPrefab(abombExplosion);
		GameObject fullscreen = Make("Abomb Fullscreen Explosion");
		// Sprite returns the PackedSprite, so the fullscreen script's sprite field is the 32-frame
		// animation (about 1.07 s) on the same object.
		fullscreen.AddComponent<AbombFullscreenExplosionScript>().sprite = Sprite(fullscreen, 1, 32, true);
		Engine.RegisterPrefab(fullscreen);
		// DamagedCity is found by its tag; it has one frame and no script.
		GameObject damagedCity = Make("DamagedCity", null, "DamagedCity");
		Sprite(damagedCity, 1);
		Engine.RegisterPrefab(damagedCity);

		// Twelve planes times three states gives 36 prefabs. Each has four looping frames and does
		// not play on start.
		foreach (string plane in Planes) {
			foreach (string state in new[] { " Turning", " Bombs", " NoBombs" }) {
				GameObject sprite = Make(plane + state);
				Sprite(sprite, 1, 4, false, true);
				Engine.RegisterPrefab(sprite);
			}
		}
	}

	/// <summary>
	/// Menu and Game both call this, so each level gets its own Facebook, Twitter and Email
	/// objects.
	/// </summary>
	static void Sharing() {
		Make("Facebook").AddComponent<FacebookObjectScript>();
		Make("Twitter").AddComponent<TwitterObjectScript>();
		Make("Email").AddComponent<EmailScript>();
	}

	/// <summary>
	/// Every object here is named so that a "tap NAME METHOD" command can reach its script.
	/// </summary>
	static void Menu() {
		Make("Flurry").AddComponent<FlurryScript>();
		GameObject sound = Make("Sound");
		// The sound script and its toggle button share one object, the one a tap on "Sound"
		// reaches.
		sound.AddComponent<SoundOnScript>().soundButton = sound.AddComponent<UIStateToggleBtn>();
		Sharing();
		TweetButtonScript tweet = Make("Tweet").AddComponent<TweetButtonScript>();
		tweet.logoutButton = Make("Twitter Logout").AddComponent<UIButton>();
		tweet.loadingPanel = Make("Twitter Loading").AddComponent<UIPanel>();
		Make("MoreGames").AddComponent<MoreGamesScript>();
		// The purchase sound is a separate root object named "purchase".
		Make("Billing").AddComponent<InAppBillingScript>().purchaseSound = Sound("purchase");
		Make("Tapjoy").AddComponent<TapjoyManagerScript>();
		Make("FreeCoins").AddComponent<AddCoinsScript>();
		SpriteText coins = Label("Coins");
		// The update script and the label it writes to sit on the same object.
		coins.gameObject.AddComponent<CurrencySpriteUpdateScript>().currencySprite = coins;
	}

	static void Game() {
		// Nine named sounds plus "bomb blast 1" to "bomb blast 6", each on its own object.
		foreach (string name in new[] { "missile release", "hospital hit", "star explosion", "miss noise", "Abomb explosion", "game over", "bonus", "no bonus", "level complete" }) {
			Sound(name);
		}
		for (int i = 1; i <= 6; i++) {
			Sound("bomb blast " + i);
		}
		// This one AudioSource is kept because the bomb popup and the glider popup both play it.
		AudioSource purchase = Sound("purchase");

		// The panels must be children of Panel Manager, because UIPanelManager.BringIn searches
		// only its own children by name. "Leaderboards Panel" is kept only as a child so that it
		// can be brought in by name.
		GameObject panels = Make("Panel Manager");
		UIPanelManager panelManager = panels.AddComponent<UIPanelManager>();
		UIPanel inGame = Make("In Game Panel", panels).AddComponent<UIPanel>();
		UIPanel nextLevel = Make("Next Level panel", panels).AddComponent<UIPanel>();
		UIPanel gameOver = Make("Game over Panel", panels).AddComponent<UIPanel>();
		Make("Leaderboards Panel", panels).AddComponent<UIPanel>();
		// Nothing is current yet, so Dismiss does nothing and only the In Game Panel is brought
		// in.
		panelManager.BringIn("In Game Panel");
		// The popup manager brings nothing in here; both bistate panels start out.
		GameObject popups = Make("Popups");
		UIPanelManager popupManager = popups.AddComponent<UIPanelManager>();
		UIBistateInteractivePanel bombPanel = Make("Bomb Panel", popups).AddComponent<UIBistateInteractivePanel>();
		UIBistateInteractivePanel gliderPanel = Make("Glider Panel", popups).AddComponent<UIBistateInteractivePanel>();

		// The camera carries the MainCamera tag and later gets the GUI, touch, follow and parallax
		// scripts.
		GameObject camera = Make("Camera", null, "MainCamera");
		camera.transform.position = new Vector3(33.25787f, -53.0918f, -15.896f);
		camera.AddComponent<Camera>();
		// The plane's name and tag are both "Plane Object"; it is a moving 40 by 12 body.
		GameObject plane = Body("Plane Object", "Plane Object", 40, 12, true);
		GameObject sceneObject = Make("SceneObject", null, "SceneObject");
		sceneObject.transform.position = new Vector3(-190, -290, 0);

		// The plane starts before the city is built: GameSceneScript.Start uses its sprites.
		MovementScript movement = plane.AddComponent<MovementScript>();
		movement.planeObject = plane;
		movement.cameraObject = camera;
		movement.moveSpeed = 360;
		movement.descentSpeed = 96;
		movement.descentDistance = 32;
		movement.leftTurningPoint = -300;
		movement.rightTurningPoint = 930;
		GameSceneScript city = sceneObject.AddComponent<GameSceneScript>();
		city.plane = plane;
		city.cam = camera;
		city.minBuildingHeight = 1;
		city.initializedBuildingHeight = 2;
		city.maxBuildingHeight = 3;
		// The blocks are 48 by 32, 2 more each way than the building prefabs' 46 by 30 colliders.
		// The bomblets' 48 spacing matches blockX.
		city.blockX = 48;
		city.blockY = 32;
		city.blockZ = 50;
		city.scaleBy = 1;

		GameObject powerups = Make("Powerups");
		// The four quantity labels stay at the root. SceneManager and TouchControlScript are given
		// the same four SpriteText objects.
		SpriteText abombQuantity = Label("Abomb Quantity"), clusterQuantity = Label("Cluster Quantity");
		SpriteText busterQuantity = Label("Buster Quantity"), missilesQuantity = Label("Missiles Quantity");
		GameObject nextLevelManager = Make("NextLevelManager");
		GameObject bombShop = Make("BombShop");
		GameObject leaderboards = Make("Leaderboards");
		GameObject local = Make("Local Scores", leaderboards);
		GameObject global = Make("Global Scores", leaderboards);
		GameObject openFeint = Make("OpenFeint");

		// The four power-up buttons are children of Powerups, which GUIScript receives as
		// powerupButton. RefreshBombLabels and scrollViewScripts receive objects whose scripts are
		// added further down in this method.
		SceneManager sceneManager = Make("SceneManager").AddComponent<SceneManager>();
		sceneManager.leaderBoards = leaderboards;
		sceneManager.abombBtn = Make("Abomb Button", powerups).AddComponent<UIActionBtn>();
		sceneManager.clusterBtn = Make("Cluster Button", powerups).AddComponent<UIActionBtn>();
		sceneManager.busterBtn = Make("Buster Button", powerups).AddComponent<UIActionBtn>();
		sceneManager.missilesBtn = Make("Missiles Button", powerups).AddComponent<UIActionBtn>();
		sceneManager.nextLevelPanel = nextLevel;
		sceneManager.inGamePanel = inGame;
		sceneManager.gameOverPanel = gameOver;
		sceneManager.panelManager = panelManager;
		sceneManager.nextLevelManager = nextLevelManager;
		sceneManager.RefreshBombLabels = bombShop;
		sceneManager.planeObject = plane;
		sceneManager.abombQuantity = abombQuantity;
		sceneManager.clusterQuantity = clusterQuantity;
		sceneManager.busterQuantity = busterQuantity;
		sceneManager.missileQuantity = missilesQuantity;
		sceneManager.scrollViewScripts = local;

		GUIScript gui = camera.AddComponent<GUIScript>();
		gui.gameOverPanel = gameOver;
		gui.inGamePanel = inGame;
		gui.powerupButton = powerups;
		gui.sceneManager = sceneManager.gameObject;
		gui.sceneObject = sceneObject;
		gui.nextLevelManager = nextLevelManager;
		gui.pointsLabel = Label("Score");
		// Entry i holds "Bomb Icon i+1", so index 0 is "Bomb Icon 1".
		gui.bombSprite = new PackedSprite[10];
		for (int i = 0; i < 10; i++) {
			gui.bombSprite[i] = Sprite("Bomb Icon " + (i + 1));
		}
		TouchControlScript touch = camera.AddComponent<TouchControlScript>();
		touch.abombQuantityLabel = abombQuantity;
		touch.clusterQuantityLabel = clusterQuantity;
		touch.busterQuantityLabel = busterQuantity;
		touch.missilesQuantityLabel = missilesQuantity;
		camera.AddComponent<CameraMovement>().plane = plane;
		ParallaxCamera parallax = camera.AddComponent<ParallaxCamera>();
		// Layers and speeds pair by index: Far moves at 0.05 and Near at 0.1.
		parallax.layers = new[] { Sprite("Background Far"), Sprite("Background Near") };
		parallax.speeds = new[] { 0.05f, 0.1f };

		NextLevelManagerScript results = nextLevelManager.AddComponent<NextLevelManagerScript>();
		results.sceneManager = sceneManager.gameObject;
		results.levelCompleteTitleObject = Make("Level Complete Title");
		results.bonusCompleteTitleObject = Make("Bonus Complete Title");
		// The tens and units sprites each have ten animations, "0" to "9", and sit under the level
		// complete title.
		results.numTens = Sprite(Make("Level Tens", results.levelCompleteTitleObject), 10);
		results.numUnits = Sprite(Make("Level Units", results.levelCompleteTitleObject), 10);
		// Both bonus sprites are children of the bonus title object.
		results.gotBonus = Sprite("Got Bonus", results.bonusCompleteTitleObject);
		results.noBonus = Sprite("No Bonus", results.bonusCompleteTitleObject);
		results.coinsEarned = Label("Level Coins");
		results.bonusScore = Label("Level Bonus Score");
		results.bombingScore = Label("Level Bombing Score");
		results.heightScore = Label("Level Height Bonus");
		results.nomissScore = Label("Level No Miss Bonus");
		results.hospitalPenalty = Label("Level Hospital Penalty");
		results.totalScore = Label("Level Total");
		results.scoreGO = Label("Game Over Score");
		results.coinsEarnedGO = Label("Game Over Coins");
		results.hospitalPenaltyGO = Label("Game Over Hospital Penalty");
		results.totalGO = Label("Game Over Total");
		// The game-over labels are created on the results script and the same four objects are
		// handed here, so both scripts write to them.
		GameOverManagerScript gameOverManager = Make("GameOverManager").AddComponent<GameOverManagerScript>();
		gameOverManager.bombingScore = results.scoreGO;
		gameOverManager.coinsEarned = results.coinsEarnedGO;
		gameOverManager.hospitalPenalty = results.hospitalPenaltyGO;
		gameOverManager.totalScore = results.totalGO;

		// These shop labels are on BombShop, the object SceneManager holds as RefreshBombLabels.
		QuantityLabelsScript shopLabels = bombShop.AddComponent<QuantityLabelsScript>();
		shopLabels.abombQLabel = Label("Shop Abomb");
		shopLabels.clusterQLabel = Label("Shop Cluster");
		shopLabels.busterQLabel = Label("Shop Buster");
		shopLabels.missilesQLabel = Label("Shop Missiles");
		shopLabels.coinsLabel = Label("Shop Coins");
		// The bomb popup is shown through the popup manager, whose child Bomb Panel is its panel.
		PopupManagerScript bombPopup = Make("BombPopup").AddComponent<PopupManagerScript>();
		bombPopup.panelManager = popupManager;
		bombPopup.popupPanel = bombPanel;
		bombPopup.totalCostLabel = Label("Bomb Total Cost");
		bombPopup.productCostLabel = Label("Bomb Cost");
		bombPopup.descriptionLabel = Label("Bomb Description");
		bombPopup.quantityLabel = Label("Bomb Quantity");
		bombPopup.coinsLabel = Label("Bomb Coins");
		bombPopup.productPic = Sprite("Bomb Picture");
		bombPopup.productTitle = Sprite("Bomb Title");
		bombPopup.purchaseSound = purchase;
		bombPopup.bombShop = bombShop;

		// Both objects are made before either script, because each script refers to the other's
		// object.
		GameObject gliderShopObject = Make("GliderShop");
		GameObject gliderPopupObject = Make("GliderPopup");
		// Ticks follow the order of Planes, which the field assignments below rely on.
		PackedSprite[] ticks = new PackedSprite[Planes.Length];
		for (int i = 0; i < Planes.Length; i++) {
			ticks[i] = Sprite(Planes[i] + " Tick");
		}
		GliderShopScript gliderShop = gliderShopObject.AddComponent<GliderShopScript>();
		gliderShop.panelManager = popupManager;
		gliderShop.popUpScript = gliderPopupObject;
		gliderShop.defaultRB = ticks[0];
		gliderShop.ukRB = ticks[1];
		gliderShop.usaRB = ticks[2];
		gliderShop.australiaRB = ticks[3];
		gliderShop.germanRB = ticks[4];
		gliderShop.franceRB = ticks[5];
		gliderShop.italyRB = ticks[6];
		gliderShop.canadaRB = ticks[7];
		gliderShop.japanRB = ticks[8];
		gliderShop.camoRB = ticks[9];
		gliderShop.heartRB = ticks[10];
		gliderShop.flameRB = ticks[11];
		GliderPopupScript gliderPopup = gliderPopupObject.AddComponent<GliderPopupScript>();
		gliderPopup.panelManger = popupManager;
		gliderPopup.gliderShopScript = gliderShopObject;
		gliderPopup.popupPanel = gliderPanel;
		gliderPopup.productCostLabel = Label("Glider Cost");
		gliderPopup.descriptionLabel = Label("Glider Description");
		gliderPopup.coinsLabel = Label("Glider Coins");
		gliderPopup.productPic = Sprite("Glider Picture");
		gliderPopup.productTitle = Sprite("Glider Title");
		gliderPopup.purchaseSound = purchase;

		// This script holds both panel managers and both popups, so it can switch any of them.
		PanelObjectScript panelObject = Make("Panels").AddComponent<PanelObjectScript>();
		panelObject.popupManager = popupManager;
		panelObject.panelMang = panelManager;
		panelObject.gliderPopup = gliderPanel;
		panelObject.bombPopup = bombPanel;
		panelObject.gameOverPanel = gameOver;
		panelObject.nextLevelPanel = nextLevel;
		panelObject.planeObject = plane;
		panelObject.leaderboardManager = leaderboards;
		Make("ClosePopup").AddComponent<ClosePopupScript>().popupPanel = popupManager;
		// Closing a popup in game also needs the game over and next level panels.
		ClosePopupIngameScript closeIngame = Make("ClosePopupIngame").AddComponent<ClosePopupIngameScript>();
		closeIngame.popupPanel = popupManager;
		closeIngame.gameOverPanel = gameOver;
		closeIngame.nextLevelPanel = nextLevel;

		PopulateScrollViewScript localScores = local.AddComponent<PopulateScrollViewScript>();
		SpriteText[] rows = new SpriteText[10];
		// The rows "Local 1" to "Local 10" are children of Local Scores; rows[0] becomes
		// spriteText1.
		for (int i = 0; i < 10; i++) {
			rows[i] = Label("Local " + (i + 1), local);
		}
		localScores.spriteText1 = rows[0];
		localScores.spriteText2 = rows[1];
		localScores.spriteText3 = rows[2];
		localScores.spriteText4 = rows[3];
		localScores.spriteText5 = rows[4];
		localScores.spriteText6 = rows[5];
		localScores.spriteText7 = rows[6];
		localScores.spriteText8 = rows[7];
		localScores.spriteText9 = rows[8];
		localScores.spriteText10 = rows[9];
		UIScrollList globalList = global.AddComponent<UIScrollList>();
		// UIScrollList.GetItem(i) reads the list's i-th child, so item 0 is "Global 1". Each
		// item's GetTextElement("TextThing") finds the label made here, so that name must match.
		for (int i = 1; i <= 10; i++) {
			GameObject item = Make("Global " + i, global);
			item.AddComponent<UIListItemContainer>();
			Label("TextThing", item);
		}
		// Local Scores is both localParent and populateScroll, and it already carries
		// PopulateScrollViewScript.
		LeaderboardManagerScript leaderboardManager = leaderboards.AddComponent<LeaderboardManagerScript>();
		leaderboardManager.localParent = local;
		leaderboardManager.globalParent = global;
		leaderboardManager.openfeintController = openFeint;
		leaderboardManager.populateScroll = local;
		// OpenFeintController fills the global list made above.
		openFeint.AddComponent<OpenFeintController>().scrollList = globalList;

		// The sharing objects are made again, since Game is a level of its own apart from Menu.
		Sharing();
		Make("MainMenu").AddComponent<LoadingScript>();
		Make("BombManager").AddComponent<BombManagerScript>();
		Make("Test").AddComponent<TestScript>();
		Make("DestroyAllBombs").AddComponent<DestroyAllBombs>();
	}
}
