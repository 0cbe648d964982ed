// The game scene as the engine's scene file would hold it (the part of it this project has: PlayerUI, the prompt and
// guide triggers, the new-hand offer), built in code. Items that enter the triggers pass the player 3 s later.
using System;
using System.Collections.Generic;
using Norneria;
using PathologicalGames;
using UnityEngine;

public static class GameScene
{
	/// <summary>
	/// Set by Build to the scene root; Hit parents each new item under it.
	/// </summary>
	static Transform road;
	/// <summary>
	/// Each pending item with the Host.Time at which the tick handler destroys it. Hit adds Time +
	/// 3, so an item made at 10 s goes on the first tick at or after 13 s.
	/// </summary>
	static List<KeyValuePair<GameObject, float>> items = new List<KeyValuePair<GameObject, float>>();

	static GameScene()
	{
		// Registered once, on the class's first use. FindAll returns a new list, so removing from
		// items inside the loop does not disturb the enumeration.
		Host.Tick += () =>
		{
			foreach (KeyValuePair<GameObject, float> item in items.FindAll(item => Host.Time >= item.Value))
			{
				items.Remove(item);
				UnityEngine.Object.Destroy(item.Key);
			}
		};
	}

	public static void Build(string mission)
	{
		GameObject root = new GameObject("GameScene");
		// Components added while the root is inactive do not run Awake until the root is activated
		// at the end of Build, after every field below has been wired.
		root.SetActive(false);
		Transform r = root.transform;
		road = r;
		// Drops entries left from an earlier build, so the tick handler stops tracking them.
		items.Clear();

		// ArrowEffect returns danger arrows to the pool registered here as ItemPool. Each arrow
		// prefab carries an ArrowEffect, so copies made from it follow their target.
		SpawnPool pool = new SpawnPool();
		foreach (string arrow in new[] { "TargetArrow", "DangerArrow" })
		{
			GameObject prefab = Host.NewPrefab(arrow);
			prefab.AddComponent<ArrowEffect>();
			pool.prefabs[arrow] = prefab.transform;
		}
		PoolManager.Pools["ItemPool"] = pool;

		GameData data = Add<GameData>("GameData", r);
		// Parsed ignoring case. A name that is not a CheckType makes Enum.Parse throw, and null
		// keeps the field's default.
		if (mission != null)
			data.curMissionType = (MissionCheckManager.CheckType)Enum.Parse(typeof(MissionCheckManager.CheckType), mission, true);
		data.isStartRun = true;
		Add<PlayerController>("Player", r);
		Add<GameBackClickManage>("GameBackClickManage", r);
		Add<MissionPromptCheckManager>("MissionPromptCheckManager", r);
		Add<MissionPromptCheck>("MissionPromptCheck", r);
		Add<NewPlayerGuideCheck>("NewPlayerGuideCheck", r);
		NewPlayerGuide guide = Add<NewPlayerGuide>("NewPlayerGuide", r);
		// One hidden text per GuideType name: it is named after that name plus Hint and shows the
		// name itself.
		foreach (string hint in Enum.GetNames(typeof(GuideType)))
			Text(hint + "Hint", guide.transform, hint).gameObject.SetActive(false);
		ShowMission showMission = Add<ShowMission>("ShowMission", r);
		showMission.missionText = Text("MissionText", showMission.transform, "");

		PlayerUI ui = Add<PlayerUI>("PlayerUI", r);
		// Each Item is a button that sends the given method name to PlayerUI on click, with
		// UIItemData and a TextMesh for its number on the same object.
		ui.MagnetItemData = Item("MagnetBt", ui.transform, ui, "UseMagnetOnClick");
		ui.ShieldItemData = Item("ShieldBt", ui.transform, ui, "UseShieldOnClick");
		ui.MustKillItemData = Item("MustKillBt", ui.transform, ui, "UseMustKillOnClick");
		ui.MultipleCoinItemData = Item("MultipleCoinBt", ui.transform, ui, "UseMultipleCoinOnClick");
		ui.AircraftItemData = Item("AircraftBt", ui.transform, ui, "UseAircraftOnClick");
		Button("PauseBt", ui.transform, ui, "PauseOnClick");
		Button("LongZuBaoZangBt", ui.transform, ui, "LongZuBaoZangOnClick");
		ui.ProtectShieldParticle = Add<ParticleSystem>("ProtectShield", ui.transform);
		ui.SpeicalEventSkillPanel = Node("SpecialEventSkillPanel", ui.transform);
		// The special-panel buttons call the same handlers as the magnet and must-kill buttons
		// above.
		ui.SpecialEventSkillMagnetItemData = Item("SpecialMagnetBt", ui.SpeicalEventSkillPanel.transform, ui, "UseMagnetOnClick");
		ui.SpecialEventSkillMustKillItemData = Item("SpecialMustKillBt", ui.SpeicalEventSkillPanel.transform, ui, "UseMustKillOnClick");
		ui.SpeicalEventSkillParticle = Add<ParticleSystem>("SpecialEventSkillParticle", ui.transform);

		// Kept so they can be hidden only after the root is active.
		GameObject[] boxes = { Add<PauseBox>("PauseBox", r).gameObject, Add<GamePayBox>("GamePayBox", r).gameObject, Add<ProtectShieldBox>("ProtectShieldBox", r).gameObject };
		GameNewHandBox newHand = Add<GameNewHandBox>("GameNewHandBox", r);
		newHand.body = Node("Body", newHand.transform);
		Text("Offer", newHand.body.transform, "388");
		Button("NewHandBuyBt", newHand.body.transform, newHand, "BuyGameNewHand");
		Button("NewHandCloseBt", newHand.body.transform, newHand, "CloseBtOnClick");

		GameSceneStart start = Add<GameSceneStart>("GameSceneStart", r);
		start.playerUI = ui;
		start.gameNewHandBox = newHand;

		// Activating first lets every component wake, including those on the boxes and panels.
		// Hiding them afterwards makes them start hidden with their Awake already run.
		root.SetActive(true);
		foreach (GameObject box in boxes) box.SetActive(false);
		newHand.body.SetActive(false);
		ui.SpeicalEventSkillPanel.SetActive(false);
		ui.SpeicalEventSkillParticle.gameObject.SetActive(false);
	}

	/// <summary>An item of that type at lane x enters the triggers ahead of the player.</summary>
	public static void Hit(string type, float x)
	{
		// The type string names both the object and, parsed ignoring case, its ItemType; an
		// unknown name throws.
		GameObject item = Node(type, road);
		item.tag = "Item";
		item.transform.localPosition = new Vector3(x, 0, 0);
		item.AddComponent<ItemBase>().itemType = (ItemType)Enum.Parse(typeof(ItemType), type, true);
		Collider collider = item.AddComponent<BoxCollider>();
		// Due for destruction 3 s of Host.Time later.
		items.Add(new KeyValuePair<GameObject, float>(item, Host.Time + 3));
		// GameObject.Find sees only active objects, so both checkers must be in an active scene.
		// The trigger is delivered as a message, not through physics.
		GameObject.Find("MissionPromptCheck").SendMessage("OnTriggerEnter", collider);
		GameObject.Find("NewPlayerGuideCheck").SendMessage("OnTriggerEnter", collider);
	}

	static GameObject Node(string name, Transform parent)
	{
		GameObject node = new GameObject(name);
		node.transform.parent = parent;
		return node;
	}

	static T Add<T>(string name, Transform parent) where T : Component
	{
		return Node(name, parent).AddComponent<T>();
	}

	static TextMesh Text(string name, Transform parent, string text)
	{
		TextMesh mesh = Add<TextMesh>(name, parent);
		mesh.text = text;
		return mesh;
	}

	static tk2dUIItem Button(string name, Transform parent, Component target, string method)
	{
		tk2dUIItem button = Add<tk2dUIItem>(name, parent);
		button.sendMessageTarget = target.gameObject;
		button.SendMessageOnClickMethodName = method;
		return button;
	}

	/// <summary>
	/// Returns the UIItemData; the clickable tk2dUIItem sits on the same object.
	/// </summary>
	static UIItemData Item(string name, Transform parent, Component target, string method)
	{
		UIItemData item = Button(name, parent, target, method).gameObject.AddComponent<UIItemData>();
		item.numberText = item.gameObject.AddComponent<TextMesh>();
		return item;
	}
}
