// The game's one scene, built in code where Unity would load it from the editor: every object,
// component and field that src/ reads, in the start state the code implies. Art is blank: sprites
// and materials carry names only.
using System.Collections.Generic;
using UnityEngine;

public static class Scene
{
	static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		var g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	static T With<T>(string name, Transform parent, bool active = true) where T : Component, new()
	{
		GameObject g = Make(name, parent);
		g.SetActive(active);
		return g.AddComponent<T>();
	}

	static UILabel Label(string name, Transform parent, string text, bool active = true)
	{
		UILabel label = With<UILabel>(name, parent, active);
		label.text = text;
		return label;
	}

	static void Box(GameObject g, float x = 1, float y = 1, float z = 1)
	{
		g.AddComponent<BoxCollider>().size = new Vector3(x, y, z);
	}

	/// <summary>Sets each public field of the target that the values name.</summary>
	static void Wire(object target, Dictionary<string, object> values)
	{
		foreach (var field in target.GetType().GetFields())
			if (values.TryGetValue(field.Name, out object value)) field.SetValue(target, value);
	}

	public static void Build()
	{
		GameObject managers = Make("Managers");
		Controls controls = managers.AddComponent<Controls>();
		touchControl touch = managers.AddComponent<touchControl>();
		MenuInGameControl menu = managers.AddComponent<MenuInGameControl>();
		points points = managers.AddComponent<points>();
		pausedeathscreen overlay = managers.AddComponent<pausedeathscreen>();
		managers.AddComponent<AchievementsManager>();
		managers.AddComponent<musiccontrol>();
		handleQuitButton quit = managers.AddComponent<handleQuitButton>();
		howtoMenu howto = managers.AddComponent<howtoMenu>();
		loadingBars bars = managers.AddComponent<loadingBars>();
		changefontoneolderdevices fonts = managers.AddComponent<changefontoneolderdevices>();
		movestufftopositioningui hints = managers.AddComponent<movestufftopositioningui>();
		managers.AddComponent<GarbageCollectorManager>();

		// The player: its y scale is the bar's height, z -1 while jumping.
		GameObject player = Make("Player");
		player.transform.localScale = new Vector3(1, -1, 1);
		Box(player);
		player.collider.enabled = false;
		GameObject rolle = Make("rolle", player.transform);
		rolle.AddComponent<Renderer>();
		player.AddComponent<BlockTouch>().rolle = rolle;
		GameObject trail = Make("trail", player.transform);
		trail.AddComponent<TrailRenderer>();

		GameObject container = Make("MainCamContainer", null, -7.5f, 0, -8.7f);
		container.AddComponent<cameraFollow>().player = player.transform;
		container.AddComponent<camTransition>();
		GameObject cam = Make("Main Camera", container.transform);
		cam.AddComponent<Camera>();
		cam.AddComponent<wireframe>();

		// The menu and the steering area ride in front of the camera.
		GameObject anchor = Make("menuanchor", cam.transform, 5, 0, 5.2f);
		GameObject menuitems = Make("menuitems", anchor.transform, -0.2f, 0, -3.5f);
		string[] names = { "play", "Gamecenter", "achievements", "about" };
		string[] texts = { "Play", "Leaderboard", "Achievements", "About" };
		var items = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			items[i] = Make(names[i], menuitems.transform, 0, 1.5f - i, 0);
			items[i].layer = 9;
			Box(items[i], 3, 0.8f);
			Label(names[i] + "_label", menuitems.transform, texts[i]).gameObject.AddComponent<labelsfollowmenu>().menuToFollow = items[i].transform;
		}
		GameObject scroll = Make("scroll", cam.transform, -4.2f, 0, 2);
		scroll.layer = 8;
		Box(scroll, 8, 10);
		scroll.AddComponent<Renderer>().material = new Material("scrollbutton");
		GameObject jump = Make("jump", cam.transform, 4.2f, 0, 2);
		jump.AddComponent<Renderer>().material = new Material("jumpbutton");
		GameObject cylinder = Make("cylinder", null, 0, 0, 10);
		GameObject runner = Make("menurunner", null, 0, -3, 5);
		runner.AddComponent<menurun>().player = runner;

		// The track: five backgrounds 12 apart, 22 level blocks (1-3 easy) and the speed-up.
		MoveBackground track = Make("Track").AddComponent<MoveBackground>();
		track.player = player.transform;
		float[] heights = { 0, 1.5f, -2, 3, -1, 2.5f, -3.5f, 0.5f };
		for (int n = 1; n <= 22; n++)
		{
			if (n <= 5) typeof(MoveBackground).GetField("background" + n).SetValue(track, Make("background" + n, null, 12 * (n - 1)).transform);
			GameObject block = Engine.Prefab(Make("levelblock" + n));
			if (n > 3) Box(Make("Cube", block.transform, 6, heights[(n - 4) % heights.Length]));
			GameObject coin = Make("coin", block.transform, 2, n % 2 == 0 ? 1.5f : 0);
			Box(coin, 0.5f, 0.5f, 0.5f);
			coin.AddComponent<coinrotate>();
			GameObject marker = Label("marker", block.transform, "").gameObject;
			marker.transform.localPosition = new Vector3(0, -4.5f, 0);
			marker.AddComponent<showPointsOnLabel>();
			typeof(MoveBackground).GetField("levelblock" + n).SetValue(track, block);
		}
		track.speedup = Engine.Prefab(Make("SpeedUp"));
		Box(track.speedup);
		track.speedup.AddComponent<destroySpeedUp>();

		// The NGUI panel.
		GameObject panel = Make("Panel");
		UILabel score = Label("score", panel.transform, "");
		UIImageButton pause = With<UIImageButton>("pause", panel.transform);
		pause.gameObject.AddComponent<pausebutton>();
		UIImageButton continueButton = With<UIImageButton>("continue", panel.transform, false);
		continueButton.gameObject.AddComponent<continueplayagainbutton>();
		UIImageButton menuButton = With<UIImageButton>("menubutton", panel.transform, false);
		menuButton.gameObject.AddComponent<backtomenubutton>();
		overlay.background = With<UISprite>("overlay", panel.transform, false);
		overlay.continuebutton = continueButton;
		overlay.menu = menuButton;
		overlay.pause = pause;
		overlay.continueplayagain = Label("continue_label", continueButton.transform, "");
		overlay.menubutton = Label("menubutton_label", menuButton.transform, "menu");
		overlay.score = Label("points", panel.transform, "", false);
		overlay.score.gameObject.AddComponent<loc_points>();
		overlay.parsecs = Label("parsecs", panel.transform, "", false);
		overlay.parsecs.gameObject.AddComponent<loc_parsecs>();
		quit.buttonquit = With<UIImageButton>("quit", panel.transform).gameObject;
		quit.buttonquit.AddComponent<quitbutton>();

		UILabel aboutText = Label("about_text", panel.transform, "Steer and jump past the blocks, collect coins and speed-ups.", false);
		UILabel aboutHowto = Label("about_howto", panel.transform, "How to play", false);
		aboutHowto.gameObject.AddComponent<aboutShowHowto>();
		GameObject aboutBackground = With<UISprite>("about_bg", panel.transform, false).gameObject;
		GameObject aboutBack = With<UIImageButton>("about_back", panel.transform, false).gameObject;
		aboutBack.AddComponent<aboutbuttonbg>();
		UILabel backLabel = Label("about_back_label", aboutBack.transform, "back");

		GameObject close = With<UIImageButton>("highscore_close", panel.transform, false).gameObject;
		GameObject external = With<UIImageButton>("highscore_external", panel.transform, false).gameObject;
		external.AddComponent<highscoreExternal>();
		UIPanel scrollpanel = With<UIPanel>("scrollpanel", panel.transform);
		scrollpanel.clipRange = new Vector4(0f, 97.6f, 799.12f, 343.2f);
		var shared = new Dictionary<string, object>
		{
			["label1"] = aboutText.gameObject, ["label2"] = aboutHowto.gameObject, ["background"] = aboutBackground, ["backbutton"] = aboutBack,
			["menu_play"] = items[0], ["menu_gamecenter"] = items[1], ["menu_achievements"] = items[2], ["menu_about"] = items[3],
			["highscore_bg"] = With<UISprite>("highscore_bg", panel.transform, false).gameObject,
			["highscore_label"] = Label("highscore_label", panel.transform, "1.\n2.\n3.\n4.\n5.\n6.\n7.\n8.\n9.\n10.", false).gameObject,
			["highscore_uberschrift"] = Label("highscore_heading", panel.transform, "", false).gameObject,
			["highscore_leftbutton"] = close, ["highscore_rightbutton"] = external, ["scrollpanel"] = scrollpanel.gameObject,
		};
		for (int i = 1; i <= 10; i++)
		{
			shared["highscore" + i] = Label("highscore" + i, scrollpanel.transform, "", false).gameObject;
			shared["points_highscore" + i] = Label("points_highscore" + i, scrollpanel.transform, "", false).gameObject;
		}
		Wire(touch, shared);
		Wire(close.AddComponent<closeHighscore>(), shared);
		Wire(aboutBack.GetComponent<aboutbuttonbg>(), shared);
		Wire(aboutHowto.GetComponent<aboutShowHowto>(), shared);

		bars.upper = With<UISprite>("upper", panel.transform);
		bars.lower = With<UISprite>("lower", panel.transform);
		bars.loading = Label("loading", panel.transform, "loading", false);
		bars.panel = panel;
		With<UIImageButton>("jumpbutton", panel.transform).gameObject.AddComponent<jumpbutton>();
		UIScrollBar scrollBar = With<UIScrollBar>("scrollbar", panel.transform);
		Make("thumb", scrollBar.transform).AddComponent<scrollbar>().player = player;
		UILabel scrollHint = Label("scrollhint", panel.transform, "drag here to steer");
		UILabel jumpHint = Label("jumphint", panel.transform, "tap here to jump");
		GUIText startText = With<GUIText>("starttext", panel.transform);
		startText.text = "tap to start";

		UISprite howtoSprite = With<UISprite>("howtoStandalone", null);
		Engine.Prefab(howtoSprite.gameObject).AddComponent<howtoButton>();
		howto.grafikStandalone = howtoSprite;
		howto.pause = pause;

		GameObject expander = Make("expander", null, 0, -20, 0);
		expander.AddComponent<ExpanderInput>().cube = expander.transform;

		controls.player = player;
		controls.rolle = rolle;
		controls.text = startText;
		controls.up = new Material("playerUp");
		controls.down = rolle.renderer.material = new Material("playerDown");
		controls.scrollguibutton = scroll;
		controls.jumpguibutton = jump;
		controls.scrollUI = hints.scrolllabel = scrollHint;
		controls.jumpUI = hints.jumplabel = jumpHint;
		controls.scrollbar = scrollBar;
		touch.menu_panel = anchor;
		touch.menu_label1 = aboutText.gameObject;
		touch.menu_label2 = aboutHowto.gameObject;
		touch.menu_button = aboutBack;
		touch.menu_bg = aboutBackground;
		touch.player = player;
		touch.trailrenderer = trail;
		menu.scrollControl = scroll;
		menu.jumpControl = jump;
		menu.player = rolle;
		menu.pause = pause.gameObject;
		menu.score = score.gameObject;
		menu.cylinder = cylinder;
		menu.menuitems = menuitems;
		points.scorelabel = score;
		fonts.smallfont = new UIFont("smallfont", 16);
		fonts.continueLabel = overlay.continueplayagain;
		fonts.menuLabel = overlay.menubutton;
		fonts.scoreLabel = score;
		fonts.aboutlabel = aboutText;
		fonts.backLabel = backLabel;
	}
}
