// Stand-in for the two Unity scene files: scene 0 (start menu and showroom) and scene 2 (the race),
// built in code. Every object is a blank placeholder with no art: only the objects, components and
// field values that the scripts look up and need.
using UnityEngine;

public static class Scenes
{
	public static void Build(int level)
	{
		// A level other than 0 or 2 leaves an empty world, because Engine.LoadLevel has already
		// destroyed every live object before it calls here; Unity instead logs an error for a
		// level missing from the build and keeps the current scene.
		if (level == 0) Menu();
		else if (level == 2) Race();
		else Engine.output("no scene " + level);
	}

	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool active = true, string tag = null)
	{
		var go = new GameObject(name);
		if (parent) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		if (tag != null) go.tag = tag;
		go.active = active;
		return go;
	}

	static GameObject Prefab(string name, string tag = null)
	{
		GameObject go = Make(name, tag: tag);
		Engine.MakePrefab(go);
		return go;
	}

	static GameObject Label(string name, GameObject parent, string text = "")
	{
		GameObject go = Make(name, parent);
		go.AddComponent<GUIText>().text = text;
		go.AddComponent<TextLabel>();
		return go;
	}

	static void Box(GameObject go, float width, float height, float depth, bool trigger, float centerY = 0)
	{
		// This adds the stub's single box Collider, which plays the part of a BoxCollider; in
		// Unity Collider itself is abstract and cannot be added.
		var box = go.AddComponent<Collider>();
		box.size = new Vector3(width, height, depth);
		box.center = new Vector3(0, centerY, 0);
		box.isTrigger = trigger;
	}

	static AudioSource Sound(string name, GameObject parent)
	{
		return Make(name, parent).AddComponent<AudioSource>();
	}

	static GameObject[] Row(string name, int count, GameObject parent, float x = 0)
	{
		var row = new GameObject[count];
		for (int i = 0; i < count; i++) row[i] = Make(name + (i + 1), parent, x);
		return row;
	}

	/// <summary>The top-score labels and the last-score label, on a rank panel.</summary>
	static void TopList(GameObject panel)
	{
		var top = panel.AddComponent<TopUI>();
		top.labels = new[] { Label("top1", panel), Label("top2", panel), Label("top3", panel) };
		top.lastLabel = Label("lastScore", panel);
	}

	static void Menu()
	{
		Make("Debug").AddComponent<GUIText>();
		Make("LockMC").AddComponent<GUITexture>();

		GameObject startObject = Make("StartUI");
		var start = startObject.AddComponent<StartUI>();
		start.buttonBGM = Sound("buttonBGM", startObject);
		start.startBGM = Sound("startBGM", startObject);
		start.selectBGM = Sound("selectBGM", startObject);
		start.defaultRun = Sound("defaultRun", startObject);
		start.speedRun = Sound("speedRun", startObject);
		start.coinBGM = Sound("coinBGM", startObject);
		start.destryBGM = Sound("destryBGM", startObject);
		start.stopBGM = Sound("stopBGM", startObject);
		start.didiBGM = Sound("didiBGM", startObject);
		start.colliderBGM = Sound("colliderBGM", startObject);
		start.sound321BGM = Sound("sound321BGM", startObject);
		start.welcomePanel = Make("welcomePanel");
		start.exitConfirmPanel = Make("exitConfirmPanel", active: false);
		start.rankPanel = Make("rankPanel");
		TopList(start.rankPanel);
		start.RankLeftMove = Make("RankLeftMove", start.rankPanel, -Constant.getRealWidth());
		start.RankRightMove = Make("RankRightMove", start.rankPanel, Constant.getRealWidth());
		start.rankPanel.SetActiveRecursively(false);
		start.anchor1 = Make("anchor1");
		start.anchor2 = Make("anchor2");

		GameObject choose = Make("ChooseMove", start.anchor2);
		GameObject[] moves = Row("ChooseMove", 3, choose, -Constant.getRealWidth());
		start.ChooseMove1 = moves[0];
		start.ChooseMove2 = moves[1];
		start.ChooseMove3 = moves[2];
		var select = Make("SelectCarUI", start.anchor2).AddComponent<SelectCarUI>();
		select.ChooseMove = choose;
		select.ChooseMove1 = moves[0];
		select.ChooseMove2 = moves[1];
		select.ChooseMove3 = moves[2];
		select.ACC_label = Make("ACC_label", start.anchor2);
		select.SPD_label = Make("SPD_label", start.anchor2);
		select.LIFE_label = Make("LIFE_label", start.anchor2);
		select.CTRL_label = Make("CTRL_label", start.anchor2);
		select.CoinNum_label = Label("CoinNum_label", start.anchor2);
		select.Price_label = Label("Price_label", start.anchor2);
		select.Buy_Button = Make("Buy_Button", start.anchor2);
		select.Play_Button = Make("Play_Button", start.anchor2);
		select.Points = Row("Point", 6, start.anchor2);
		select.locks = Row("lock", 6, start.anchor2);
		select.names = new GameObject[0];
		start.anchor2.SetActiveRecursively(false);

		Make("Carshower").AddComponent<Carshower>();
		Row("che", 6, Make("CarShower"));
		Make("ArchorScript").AddComponent<ArchorScript>();
		Make("QuitButton").AddComponent<QuitButton>();
		Make("SoundThread").AddComponent<SoundThread>();
		Make("Scene_1").AddComponent<Scene_1>();
		Make("SelectCarCameraController").AddComponent<SelectCarCameraController>();
	}

	static void Race()
	{
		GameObject player = Make("Player", tag: "Player");
		Box(player, 1.5f, 2, 4, false, 1);
		var playerScript = player.AddComponent<Player>();
		playerScript.audioSource = player.AddComponent<AudioSource>();
		player.AddComponent<Controller>();
		Make("car", player);
		Row("motoModel", 6, Make("Cars", player));
		GameObject flame = Make("AccFrame", player, z: -1);
		flame.AddComponent<Renderer>();
		flame.AddComponent<AccFrame>();
		GameObject tail = Make("TailFlame", player, z: -1);
		tail.AddComponent<Renderer>();
		tail.AddComponent<TailFlame>();

		GameObject camera = Make("MainCamera", y: 3, z: -8, tag: "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<ObjectFllow>().target = player;
		GameObject police = Make("Police", z: -14, tag: "Police");
		Box(police, 1.5f, 2, 3, true, 1);
		police.AddComponent<ObjectFllow>().followSound = police.AddComponent<AudioSource>();
		police.AddComponent<Trigger>();
		police.AddComponent<Move>();
		Make("Sky", y: 20, z: 130, tag: "Sky").AddComponent<ObjectFllow>();
		GameObject rails = Make("RailL");
		rails.AddComponent<ObjectFllow>().target = player;
		foreach (GameObject rail in new[] { Make("RailLeft", rails, -8.5f), Make("RailRight", rails, 8.5f) })
		{
			Box(rail, 1, 4, 60, true, 2);
			rail.AddComponent<RailTrigger>();
		}

		var roads = Make("RoadManager").AddComponent<RoadManager>();
		roads.length = 60;
		roads.roads = Row("Road", 4, null);
		for (int i = 0; i < roads.roads.Length; i++)
		{
			var piece = roads.roads[i].AddComponent<SmoothMove>();
			piece.type = i + 1;
			piece.index = i;
		}

		GameObject hero = Make("HeroAnimation");
		hero.AddComponent<Renderer>();
		hero.AddComponent<HeroAniManager>();
		Make("ShotBoard").AddComponent<Renderer>();
		GameObject weapon = Make("Weapon");
		weapon.AddComponent<Renderer>();
		Box(weapon, 1, 1, 1, false);
		Make("kick").AddComponent<Bullet>();

		// Cars (tag Enemy) crash the player; bikes (tag Moto) are there to be kicked.
		for (int id = 0; id < 6; id++)
		{
			bool isCar = id % 2 == 0;
			GameObject enemy = Make("enemy" + id, z: 150 + id * 30, tag: isCar ? "Enemy" : "Moto");
			Box(enemy, isCar ? 2 : 1, 2, isCar ? 5 : 3, true, 1);
			enemy.AddComponent<EnemyAI>().ID = id;
			enemy.AddComponent<Move>().speed = 60;
			enemy.AddComponent<Trigger>();
			enemy.AddComponent<EnemyInit>().ID = id;
		}

		GameObject sprite = Prefab("coinSprite");
		sprite.AddComponent<GUITexture>();
		sprite.AddComponent<GoldSprite>();
		for (int id = 0; id < 6; id++)
		{
			GameObject coin = Make("coin" + id, y: 0.65f, z: 250 + id * 10, tag: "Coin");
			Box(coin, 1.5f, 1.5f, 3, true);
			var coinTrigger = coin.AddComponent<CoinTrigger>();
			coinTrigger.id = id;
			coinTrigger.coinSprite = sprite.guiTexture;
			coin.AddComponent<Move>();
			coin.AddComponent<PowerupMegnet>();
		}
		Make("CoinInit").AddComponent<CoinInit>();

		var items = Make("ItemManager").AddComponent<ItemManager>();
		items.items = new GameObject[2];
		for (int type = 1; type <= 2; type++)
		{
			GameObject item = Prefab("item" + type, "Item");
			Box(item, 2, 2, 3, true);
			item.AddComponent<PowerupMove>();
			var bonus = item.AddComponent<Trigger>();
			bonus.isBonus = true;
			bonus.BonusType = type;
			items.items[type - 1] = item;
		}

		Make("EnemyManager").AddComponent<EnemyManager>();
		Make("Pause").AddComponent<Pause>();
		foreach (GameObject tree in Row("tree", 4, null)) tree.AddComponent<TreeInit>();
		GameObject icon = Make("PowerupIcon");
		icon.AddComponent<GUITexture>();
		icon.AddComponent<PowerupIcon>();
		GameUI();
	}

	static void GameUI()
	{
		float width = Constant.getRealWidth();
		var ui = Make("MainGameUI").AddComponent<MainGameUI>();
		GameObject main = ui.mainGamePanel = Make("mainGamePanel");
		ui.score_label = Label("score_label", main);
		ui.time_label = Label("time_label", main);
		ui.dis_label = Label("dis_label", main);
		ui.coin_label = Label("coin_label", main);
		ui.speed_label = Label("speed_label", main);
		ui.left_Fill = Make("left_Fill", main);
		ui.left_Fill.AddComponent<FillBar>();
		ui.right_Fill = Make("right_Fill", main);
		ui.right_Fill.AddComponent<FillBar>();
		ui.life_Fill1 = Make("life_Fill1", main);
		ui.life_Fill2 = Make("life_Fill2", main);
		ui.life_Fill3 = Make("life_Fill3", main);
		ui.itemIcon1 = Label("itemIcon1", main);
		ui.itemIcon2 = Label("itemIcon2", main);
		ui.touchTips = Make("touchTips", main);
		ui.ScoreBar = Make("ScoreBar", main);
		ui.hurtScreen = Make("hurtScreen", main);
		main.SetActiveRecursively(false);

		GameObject pause = ui.pausePanel = Make("pausePanel");
		ui.PauseBar = Make("PauseBar", pause, -width);
		ui.PauseMove = Make("PauseMove", pause);
		GameObject[] pauseMoves = Row("PauseMove", 4, ui.PauseMove, -width);
		ui.PauseMove1 = pauseMoves[0];
		ui.PauseMove2 = pauseMoves[1];
		ui.PauseMove3 = pauseMoves[2];
		ui.PauseMove4 = pauseMoves[3];
		pause.SetActiveRecursively(false);

		GameObject rank = ui.rankListPanel = Make("rankListPanel");
		TopList(rank);
		ui.RankLeftMove = Make("RankLeftMove", rank);
		ui.RankLeftMove1 = Make("RankLeftMove1", ui.RankLeftMove, -width);
		ui.RankLeftMove2 = Make("RankLeftMove2", ui.RankLeftMove, -width);
		ui.RankRightMove = Make("RankRightMove", rank);
		ui.RankRightMove1 = Make("RankRightMove1", ui.RankRightMove, width);
		ui.RankRightMove2 = Make("RankRightMove2", ui.RankRightMove, width);
		rank.SetActiveRecursively(false);

		GameObject over = ui.gameOverPanel = Make("gameOverPanel");
		ui.GameOverBar = Make("GameOverBar", over);
		ui.GameOverLeftMove = Make("GameOverLeftMove", over);
		GameObject[] left = Row("GameOverLeftMove", 6, ui.GameOverLeftMove, -width);
		ui.GameOverLeftMove1 = left[0];
		ui.GameOverLeftMove2 = left[1];
		ui.GameOverLeftMove3 = left[2];
		ui.GameOverLeftMove4 = left[3];
		ui.GameOverLeftMove5 = left[4];
		ui.GameOverLeftMove6 = left[5];
		ui.GameOverRightMove = Make("GameOverRightMove", over);
		GameObject[] right = Row("GameOverRightMove", 2, ui.GameOverRightMove, width);
		ui.GameOverRightMove1 = right[0];
		ui.GameOverRightMove2 = right[1];
		over.SetActiveRecursively(false);

		GameObject ready = ui.readyPanel = Make("readyPanel");
		var countdown = ready.AddComponent<ReadyUI>();
		countdown.label1 = Label("label1", ready, "1");
		countdown.label2 = Label("label2", ready, "2");
		countdown.label3 = Label("label3", ready, "3");
		countdown.labelGO = Label("labelGO", ready, "GO");
		ready.SetActiveRecursively(false);

		GameObject tip = ui.addScoreTip = Prefab("addScoreTip");
		tip.AddComponent<GUIText>();
		tip.AddComponent<ScoreTips>();
	}
}
