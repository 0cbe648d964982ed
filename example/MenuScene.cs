// The menu scene as the engine's scene file would hold it, built in code: every screen, its wired fields and buttons.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class MenuScene
{
	/// <summary>
	/// Parent of every screen made by Screen. Build sets it to the new scene root before the first
	/// Screen call.
	/// </summary>
	static Transform root;

	/// <summary>
	/// Positions are local to the parent. When active is false, the object is deactivated right
	/// after creation, so a component added next does not wake until the object is shown.
	/// </summary>
	static GameObject Node(string name, Transform parent, bool active = true, float x = 0, float y = 0)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, 0);
		if (!active) g.SetActive(false);
		return g;
	}

	/// <summary>
	/// Takes x and y before active, unlike Node, so callers that hide a component must pass all
	/// three.
	/// </summary>
	static T Add<T>(string name, Transform parent, float x = 0, float y = 0, bool active = true) where T : Component
	{
		return Node(name, parent, active, x, y).AddComponent<T>();
	}

	static EasyFontTextMesh Text(string name, Transform parent, string text = "", float x = 0, float y = 0)
	{
		EasyFontTextMesh t = Add<EasyFontTextMesh>(name, parent, x, y);
		t.text = text;
		return t;
	}

	/// <summary>
	/// Without a parent, the button goes under the target itself. A click sends the method name to
	/// the target's object, and the transform is returned for button lists and for parenting
	/// labels.
	/// </summary>
	static Transform Button(string name, Component target, string method, float x, float y, Transform parent = null)
	{
		tk2dUIItem b = Add<tk2dUIItem>(name, parent ?? target.transform, x, y);
		b.sendMessageTarget = target.gameObject;
		b.SendMessageOnClickMethodName = method;
		return b.transform;
	}

	/// <summary>
	/// Keeps the given order. Later code reads buttons by index, so reordering a list moves the
	/// labels hung on those buttons.
	/// </summary>
	static List<Transform> L(params Transform[] buttons) { return new List<Transform>(buttons); }

	/// <summary>
	/// Named after the box type and created inactive unless active is true.
	/// </summary>
	static T Screen<T>(UIBoxType type, bool active = false) where T : UIBoxBase
	{
		T s = Add<T>(type.ToString(), root, 0, 0, active);
		s.boxType = type;
		return s;
	}

	/// <summary>
	/// Adds a close button that calls Back, its name built by removing Box: SettingBox gives
	/// SettingCloseBt.
	/// </summary>
	static UIBoxBase Plain(UIBoxType type)
	{
		UIBoxBase s = Screen<UIBoxBase>(type);
		Button(type.ToString().Replace("Box", "") + "CloseBt", s, "Back", 250, 200);
		return s;
	}

	/// <summary>
	/// Skips a name already registered under UIScene/, so a second build keeps the first prefab and
	/// fill runs once per name.
	/// </summary>
	static void Prefab(string name, Action<GameObject> fill)
	{
		if (Host.Prefabs.ContainsKey("UIScene/" + name)) return;
		GameObject g = Host.NewPrefab(name);
		fill(g);
		Host.Prefabs["UIScene/" + name] = g;
	}

	public static void Build()
	{
		// prefabs
		Prefab("LoadingPage", g => g.AddComponent<LoadingPage>());
		Prefab("AchievementItem", g =>
		{
			AchievementItem a = g.AddComponent<AchievementItem>();
			a.descText = Text("Desc", g.transform, "", -150);
			a.numText = Text("Num", g.transform, "", 50);
			// The get button sits in GetPart at x 150 and is also the collider object.
			// AchievementItem.Init enables that collider only for a claimable challenge, and the
			// click command skips the button while it is disabled.
			a.getBtn = Button("GetBt", a, "GetBtn", 10, 5, Node("GetPart", g.transform, true, 150).transform);
			a.colliderObj = a.getBtn.gameObject;
			a.colliderObj.AddComponent<BoxCollider>();
		});
		Prefab("SkillItem", g =>
		{
			SkillItem s = g.AddComponent<SkillItem>();
			s.levelText = Text("Level", g.transform, "", -60);
			// No parent is given, so the upgrade button sits directly under the item.
			Button("UpgradeBt", s, "UpgradeBtBtOnClick", 120, 0);
		});

		GameObject scene = new GameObject("MenuScene");
		// Kept inactive until every reference below is wired, so Awake on the active objects runs
		// only then.
		scene.SetActive(false);
		root = scene.transform;

		// scene objects
		UIController ui = Add<UIController>("UIController", root);
		// Both share the UIController's object.
		ui.gameObject.AddComponent<EventLayerController>();
		ui.gameObject.AddComponent<DialogCameraLayerControl>();
		Add<PublicSceneObject>("PublicSceneObject", root);
		Add<AndroidProxy>("AndroidProxy", root);
		BlackBGControl black = Add<BlackBGControl>("BlackBG", root);
		// The dimming sprite starts hidden; BlackBGControl activates it when it fades in.
		black.bg = Add<tk2dSprite>("BG", black.transform, 0, 0, false).gameObject;
		ui.playerCamera = Add<Camera>("PlayerCamera", root);
		ui.UICamera = Add<Camera>("UICamera", root);
		ui.dialogCamera = Add<Camera>("DialogCamera", root);
		ui.UIBG = Add<BackgroundEffect>("UIBG", root);
		// Hidden at y 400 and wired both as a local and to ui.moneyBox; its back button calls
		// BackBtOnClick on it.
		MoneyBox money = ui.moneyBox = Add<MoneyBox>("MoneyBox", root, 0, 400, false);
		money.coinText = Text("Coins", money.transform, "", -200);
		money.jewelText = Text("Jewels", money.transform, "", 0);
		Button("MoneyBackBt", money, "BackBtOnClick", -400, 0);

		// main and mode screens
		MainInterfaceControl main = Screen<MainInterfaceControl>(UIBoxType.MainInterface, true);
		main.buttons = L(Button("StartBt", main, "StartBtOnClick", 0, 100), Button("XunBaoBt", main, "XunBaoBtOnClick", 0, 0),
			Button("GiftCodeBt", main, "KeyConversionBtOnClick", 0, -100));
		ui.MainInterfaceScr = main;

		ModelBox model = Screen<ModelBox>(UIBoxType.ModelBox);
		model.buttons = L(Button("AchievementBt", model, "AchievementBtOnClick", -300, 0), Button("SkillBt", model, "SkillBtOnClick", -100, 0),
			Button("VipBt", model, "VipBtOnClick", 100, 0), Button("DuplicateBt", model, "DuplicateBtOnClick", 300, 0), Button("ModelBackBt", model, "Back", -400, 300));
		// Labels hang on buttons by index: [0] is AchievementBt and [2] is VipBt.
		model.achieveCountText = Text("AchieveCount", model.buttons[0], "", 40, 40);
		model.vipMark = Node("VipMark", model.buttons[2], true, 40, 40);
		ModelInfo info = model.modelInfo = Add<ModelInfo>("ModelInfo", model.transform, 0, 200);
		// Both labels start hidden.
		info.timeSalerLabel = Add<TextMesh>("SaleTime", info.transform, -150, 0, false);
		info.tryRoleLabel = Add<TextMesh>("TrialTime", info.transform, 150, 0, false);
		ui.ModelBoxScr = model;

		DuplicateBoxManage dup = Screen<DuplicateBoxManage>(UIBoxType.DuplicateBox);
		dup.buttons = L(Button("TryRoleBt", dup, "TryRoleBtOnClick", -300, 100), Button("VipGiftBt", dup, "VipGiftBtOnClick", -100, 100),
			Button("StrengthBt", dup, "StrengthBtOnClick", 100, 100), Button("ShopBt", dup, "ShopBtOnClick", 300, 100),
			Button("DoubleCoinBt", dup, "DoubleCoinBtOnClick", 0, -100), Button("DuplicateBackBt", dup, "Back", -400, 300));
		// Indexes into the list above: [1] is VipGiftBt and [4] is DoubleCoinBt, the objects
		// DuplicateBoxManage shows or hides.
		dup.vipGiftObj = dup.buttons[1].gameObject;
		dup.DoubleCoinObj = dup.buttons[4].gameObject;
		// The row that DoubleCoinBtOnClick passes to ShopItemShowBox.Init.
		dup.showItemId = 6;
		ui.DuplicateBoxScr = dup;

		// boxes of the mode and copy screens
		AchievementBox ach = Screen<AchievementBox>(UIBoxType.AchievementBox);
		ach.meiriAchievementItemContainer = Node("Items", ach.transform).transform;
		// Both footer buttons get BoxColliders, so whether they can be clicked can be switched
		// through the collider.
		ach.AllReceiveObj = Button("GetAllBt", ach, "AllReceiveBtn", 200, -300).gameObject;
		ach.AllReceiveObj.AddComponent<BoxCollider>();
		ach.buyVipTrans = Button("BuyVipBt", ach, "BuyVipBtnOnClick", -200, -300);
		ach.VipColliderObj = ach.buyVipTrans.gameObject;
		ach.VipColliderObj.AddComponent<BoxCollider>();
		ach.VipColliderObj.AddComponent<tk2dSprite>();
		// Both labels start active under the buy button; which one shows is left to the box.
		ach.hasVipLabel = Node("HasVip", ach.buyVipTrans, true, 0, 40).transform;
		ach.noVipLabel = Node("NoVip", ach.buyVipTrans, true, 0, 40).transform;
		Button("AchievementCloseBt", ach, "CloseOnClick", 300, 350);
		ui.AchievementBoxScr = ach;

		SkillBox skill = Screen<SkillBox>(UIBoxType.SkillBox);
		skill.SkillContainer = Node("Items", skill.transform).transform;
		Button("SkillCloseBt", skill, "CloseBtn", 300, 300);
		ui.SkillBoxScr = skill;

		VipBoxControl vip = Screen<VipBoxControl>(UIBoxType.VipBox);
		vip.preBoxType = UIBoxType.ModelBox;
		vip.noVipCon = Node("NoVip", vip.transform).transform;
		vip.yesVipCon = Node("YesVip", vip.transform).transform;
		// The buy button lives inside noVipCon, so hiding that container hides the button and
		// keeps it from being clicked.
		vip.BuyBtnTrans = Button("VipBuyBt", vip, "BuyBtOnClick", 0, -150, vip.noVipCon);
		vip.CancelButton = Button("VipCloseBt", vip, "CloseBtOnClick", 250, 200);
		ui.VipBoxSrc = vip;

		VipGiftBoxControl vipGift = Screen<VipGiftBoxControl>(UIBoxType.VipGiftBox);
		vipGift.BuyBtnTrans = Button("VipGiftBuyBt", vipGift, "BuyBtOnClick", 0, -150);
		Button("VipGiftCloseBt", vipGift, "CloseBtOnClick", 250, 200);
		ui.VipGiftBoxSrc = vipGift;

		TryRoleBoxControl tryRole = Screen<TryRoleBoxControl>(UIBoxType.TryRoleBox);
		tryRole.sureBtn = Button("TryRoleOkBt", tryRole, "SureBtOnClick", 0, -150);
		ui.TryRoleBoxSrc = tryRole;

		StrengthBoxManage strength = Screen<StrengthBoxManage>(UIBoxType.StrngthBox);
		strength.items = new StrengthItem[3];
		// x is 250 * i - 250, so the three items sit at -250, 0 and 250. Each buy button calls
		// BuyStrengthByCoin on its own item.
		for (int i = 0; i < 3; i++)
		{
			StrengthItem it = strength.items[i] = Add<StrengthItem>("StrengthItem" + (i + 1), strength.transform, 250 * i - 250, 0);
			it.tmStrengthAdd = Text("Add", it.transform, "", 0, 50);
			it.tmCost = Text("Cost", it.transform, "", 0, -50);
			it.AddBtn = Button("BuyStrength" + (i + 1) + "Bt", it, "BuyStrengthByCoin", 0, -120);
		}
		Button("StrengthCloseBt", strength, "Back", 350, 200);
		ui.StrengthBoxScr = strength;

		GiftBox gift = Screen<GiftBox>(UIBoxType.GiftBox);
		gift.buttons = L(Button("GiftBuyBt", gift, "BuyBtOnClick", 0, -150), Button("GiftCloseBt", gift, "Back", 250, 200));
		ui.GiftBoxScr = gift;

		ShopManage shop = Screen<ShopManage>(UIBoxType.ShopBox);
		// Items hang at y 300; the confirm node and the template below start hidden.
		shop.itemContainer = Node("Items", shop.transform, true, 0, 300).transform;
		shop.secondConfirmBuyBox = Node("SecondConfirm", shop.transform, false);
		Button("ShopCloseBt", shop, "Back", 350, 400);
		// The template holds every wired part of a shop row and stays inactive.
		ShopItem t = shop.itemTemplate = Add<ShopItem>("ShopItem", shop.transform, 0, 0, false);
		t.NameText = Text("Name", t.transform, "", -200);
		t.IconSprite = Add<tk2dSprite>("Icon", t.transform, -300, 0);
		t.BuyPartTran = Node("BuyPart", t.transform, true, -50, 20).transform;
		t.BuyCountText = Text("BuyCount", t.BuyPartTran);
		t.BuyIconSprite = Add<tk2dSprite>("BuyIcon", t.BuyPartTran, 16, 0);
		t.GiftPartTran = Node("GiftPart", t.transform, true, -50, -20).transform;
		t.GiftCountText = Text("GiftCount", t.GiftPartTran);
		t.GiftIconSprite = Add<tk2dSprite>("GiftIcon", t.GiftPartTran, 13, 0);
		t.Plus20Percent = Add<tk2dSprite>("Plus20Percent", t.transform, 100, 30, false);
		// The price text is a child of the buy button, and the button's BoxCollider is wired as
		// GetButton.
		t.RMBbtn = Button("BuyBt", t, "BuyOnClick", 250, 0);
		t.BuyButtonText = Text("Price", t.RMBbtn);
		t.GetButton = t.RMBbtn.gameObject.AddComponent<BoxCollider>();
		ui.ShopBoxScr = shop;

		ShopItemShowBox offer = Screen<ShopItemShowBox>(UIBoxType.ShopItemShowBox);
		offer.TitleText = Add<tk2dSprite>("Title", offer.transform, 0, 200);
		offer.GiftType = Add<tk2dSprite>("Icon", offer.transform, -100, 50);
		// The count uses tk2dTextMesh, unlike the EasyFont texts beside it; Look prints both
		// kinds.
		offer.GiftCount = Add<tk2dTextMesh>("Count", offer.transform, 0, 50);
		offer.AddCount = Text("Extra", offer.transform, "", 100, 50);
		offer.DescText = Text("Desc", offer.transform, "", 0, -50);
		offer.buyBtn = Button("OfferBuyBt", offer, "ConfirmBtOnClick", 0, -150);
		offer.GetBtText = Text("Price", offer.buyBtn);
		offer.ButtonCollider = offer.buyBtn.gameObject.AddComponent<BoxCollider>();
		offer.CloseBtSprite = Button("OfferCloseBt", offer, "CloseBtOnClick", 250, 200).gameObject.AddComponent<tk2dSprite>();
		ui.ShopItemShowBoxScr = offer;

		// boxes of the main screen
		LockWuJinBoxControl lockBox = Screen<LockWuJinBoxControl>(UIBoxType.LockWuJinBox);
		lockBox.cancelBtn = Button("XunBaoCancelBt", lockBox, "QuitOnClick", -150, -100);
		lockBox.SureBtn = Button("XunBaoOkBt", lockBox, "ChallengeOnClick", 150, -100);
		ui.LockWuJinBoxScr = lockBox;

		KeyConversionControl key = Screen<KeyConversionControl>(UIBoxType.KeyConversionBox);
		// The empty-input hint sits under the input; the invalid-code hint starts hidden.
		key.KeyInput = Add<tk2dUITextInput>("CodeInput", key.transform, 0, 50).transform;
		Add<TextMesh>("EmptyHint", key.KeyInput).gameObject.AddComponent<EnptyLableControl>();
		key.DisableKeyHint = Text("InvalidHint", key.transform, "", 0, -30).transform;
		key.DisableKeyHint.gameObject.SetActive(false);
		Button("CodeOkBt", key, "SureBtOnClick", 0, -100);
		Button("CodeCloseBt", key, "CloseKeyConversionBoxOnClick", 250, 200);
		// The award panel, and the confirm button inside it, start hidden.
		key.Award = Node("Award", key.transform, false).transform;
		Button("AwardOkBt", key, "GetAwardOnClick", 0, -150, key.Award);
		string[] awards = { "5000金币", "8000金币", "3个磁铁+2个护盾", "50个钻石" };
		Transform[] rewards = new Transform[4];
		// Each reward text starts hidden and goes to reward1 through reward4 in array order.
		for (int i = 0; i < 4; i++)
		{
			rewards[i] = Text("Reward" + (i + 1), key.Award, awards[i]).transform;
			rewards[i].gameObject.SetActive(false);
		}
		key.reward1 = rewards[0];
		key.reward2 = rewards[1];
		key.reward3 = rewards[2];
		key.reward4 = rewards[3];
		ui.KeyConversionBoxScr = key;

		QuitGameBoxControl quit = Screen<QuitGameBoxControl>(UIBoxType.QuitGameBox);
		quit.buttons = L(Button("QuitOkBt", quit, "SureBtOnClick", -150, -100), Button("QuitCancelBt", quit, "Back", 150, -100));
		ui.QuitGameBoxScr = quit;

		FirstGiftBox first = Screen<FirstGiftBox>(UIBoxType.FirstGiftBox);
		// Body starts hidden and holds the close button, so the button cannot be clicked until
		// Body shows.
		first.BodyTran = Node("Body", first.transform, false).transform;
		first.buttons = L(Button("FirstGiftCloseBt", first, "Back", 250, 200, first.BodyTran));
		ui.FirstGiftBoxScr = first;

		// Made with Add rather than Screen, so it is not named after a box type and its boxType is
		// not set here.
		SigninBox sign = Add<SigninBox>("SigninBox", root, 0, 0, false);
		sign.signinItemParent = Node("SigninItems", sign.transform, false).transform;
		sign.awardTran = Node("SigninAward", sign.transform, false).transform;
		// Each button sits inside a hidden part: SigninBt in the items, SigninOkBt in the award.
		sign.buttons = L(Button("SigninBt", sign, "OnClick", 0, -150, sign.signinItemParent), Button("SigninOkBt", sign, "SureButton", 0, -200, sign.awardTran));
		ui.SigninBoxScr = sign;

		// other boxes
		TurnplateBoxControl turn = Screen<TurnplateBoxControl>(UIBoxType.NewTurnplateBox);
		turn.buttons = L(Button("TurnplateCloseBt", turn, "Back", 250, 200));
		ui.TurnplateBoxScr = turn;
		JiaFeiFundBoxControl fund = Screen<JiaFeiFundBoxControl>(UIBoxType.JiaFeiFundBox);
		fund.buttons = L(Button("FundCloseBt", fund, "Back", 250, 200));
		ui.JiaFeiFundBoxSrc = fund;
		AoteJiaZhuBoxControl jiazhu = Screen<AoteJiaZhuBoxControl>(UIBoxType.AoteJiazhuBox);
		jiazhu.buttons = L(Button("JiazhuCloseBt", jiazhu, "Back", 250, 200));
		ui.AoteJiazhuBoxScr = jiazhu;
		LevelInfoBoxControl level = Screen<LevelInfoBoxControl>(UIBoxType.LevelInfoBox);
		level.buttons = L(Button("LevelInfoCloseBt", level, "Back", 250, 200));
		ui.LevelInfoBoxScr = level;
		AotemanZaohuan aoteman = ui.AoteManZhaoHuanSrc = Screen<AotemanZaohuan>(UIBoxType.AotemanZaohuan);
		// Closes through Hide, not Back.
		aoteman.buttons = L(Button("AotemanCloseBt", aoteman, "Hide", 250, 200));
		OneKeyFullLevelBox oneKey = Screen<OneKeyFullLevelBox>(UIBoxType.OneKeyFullLevelBox);
		// Closes through HideSecondSure; this screen is not stored on UIController.
		oneKey.buttons = L(Button("OneKeyCloseBt", oneKey, "HideSecondSure", 250, 200));

		// Plain screens get only a close button that calls Back.
		ui.SettingBoxScr = Plain(UIBoxType.SettingBox);
		ui.ComplainBoxScr = Plain(UIBoxType.ComplainBox);
		ui.ConversionCenterBoxScr = Plain(UIBoxType.ConversionCenterBox);
		ui.RankRewardBoxScr = Plain(UIBoxType.RankRewardBox);
		ui.ActivityNoticeBoxScr = Plain(UIBoxType.NewActivityBox);
		ui.NewAchievementBoxSrc = Plain(UIBoxType.NewAchievementBox);
		ui.RankingBoxScr = Plain(UIBoxType.RankingBox);
		ui.LoginBoxScr = Plain(UIBoxType.LoginBox);
		ui.AwardNameListBoxScr = Plain(UIBoxType.AwardNameListBox);
		ui.AwardNotificationBoxScr = Plain(UIBoxType.AwardNotificationBox);
		ui.AboutUsBoxScr = Plain(UIBoxType.AboutUsBox);

		ui.joyHand = Node("JoyHand", root).transform;
		// Activating the root wakes every active object; the screens stay inactive.
		scene.SetActive(true);
		// oneKey is still inactive, so its Init is called here directly, after the active objects
		// have woken.
		oneKey.Init();
	}
}
