/*
 * Drives the front-end menus of a Unity scene. It starts up every menu box, tracks which one is on
 * top in curBoxType, and routes arrow, confirm and Android back input to that box. Show records
 * the box below in the new box's preBoxType, and Hide reads it back to restore curBoxType, so the
 * two must be called in pairs for the same type. At startup it also runs two countdowns, a 24-hour
 * timed sale and a 2-hour role trial, both measured from timestamps read from PlayerData and shown
 * through ModelBox.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class UIController : MonoBehaviour
{
	//单例
	public static UIController Instance;
	
	public UIBoxBase MainInterfaceScr;				//=主界面=
	
	public UIBoxBase ModelBoxScr;					//=模式选择界面=
	
	public UIBoxBase SettingBoxScr;					//=设置=
	
	public UIBoxBase QuitGameBoxScr;				//=退出游戏=
	
	public UIBoxBase ShopBoxScr;					//=商店=
	
	public UIBoxBase ConversionCenterBoxScr;		//=兑换码中心=
	
	public UIBoxBase DuplicateBoxScr;				//=副本界面=
	
	public UIBoxBase StrengthBoxScr;				//=体力不足界面=
	
	public UIBoxBase GiftBoxScr;					//=礼包界面=
	
	public UIBoxBase FirstGiftBoxScr;				//=第一个礼包界面=
	
	public UIBoxBase RankRewardBoxScr;				//=等级奖励界面=
	
	public UIBoxBase LevelInfoBoxScr;				//=关卡详情界面=
	
	public UIBoxBase AoteJiazhuBoxScr;				//=奥特曼界面=
	
	public UIBoxBase TurnplateBoxScr;				//=转盘界面=
	public UIBoxBase SigninBoxScr;

	public UIBoxBase LockWuJinBoxScr;				//=封锁无尽界面=
	
	public UIBoxBase AchievementBoxScr;				//=成就界面=
	
	public UIBoxBase KeyConversionBoxScr;			//=通用兑换码界面=
	
	public UIBoxBase ActivityNoticeBoxScr;			//=公告界面=
	
	public UIBoxBase ComplainBoxScr;				//=反馈界面=
	
	public UIBoxBase ShopItemShowBoxScr;			//=购物物品展示界面=
	
	public UIBoxBase SkillBoxScr;					//=技能界面=
	
	public UIBoxBase NewAchievementBoxSrc;			//=成就界面 新样式	=
	
	public UIBoxBase RankingBoxScr;					//=排行榜	界面=
	
	public UIBoxBase LoginBoxScr;					//=登录界面=
	
	public UIBoxBase AwardNameListBoxScr;			//=获奖名单界面=
	
	public UIBoxBase AwardNotificationBoxScr;		//=颁奖通知界面=
	
	public UIBoxBase AboutUsBoxScr;					//=关于我们界面=
	
	public UIBoxBase VipBoxSrc;						//Vip界面
	
	public UIBoxBase VipGiftBoxSrc;					//Vip 特惠礼包界面
	
	public UIBoxBase TryRoleBoxSrc;					//试用英雄界面
	
	public UIBoxBase JiaFeiFundBoxSrc;				//嘉飞基金界面
	
	/// <summary>
	/// Type of the box that currently gets joystick and back input. Show sets it after recording
	/// the old value, Hide restores it, and Init resets it to MainInterface.
	/// </summary>
	public UIBoxType curBoxType = UIBoxType.MainInterface;	//当前的UI页面类型
	
	[HideInInspector]
	public List<Transform> boxButtonList = new List<Transform>();	//UI界面上的按钮	
	
	public MoneyBox moneyBox;				//钱行
	
	public BackgroundEffect UIBG;						//UI背景底图	
	
	/// <summary>
	/// Static, so it survives scene reloads and the loading page is created once per process even
	/// if a new controller starts later.
	/// </summary>
	public static bool Loaded = false;
	
	public static bool FirstIn = true;
	
	public Camera playerCamera;
	public Camera UICamera;
	public Camera dialogCamera;
	
	
	public AotemanZaohuan AoteManZhaoHuanSrc;		//奥特曼选择界面
	
	public Transform joyHand;
	
	/// <summary>
	/// Seconds left in the timed sale. It may end below zero because QiaoEnTimer subtracts a whole
	/// minute per step.
	/// </summary>
	public long m_leaveSeconts;
	
	/// <summary>
	/// Seconds left in the role trial, counted down one second at a time by TryTimeCountDown.
	/// </summary>
	public long m_tryRoleLeaveSeconds;
	
	private int i;
	
	void Start()
	//初始化开始
	{
		
		// GetInt with no default returns 0 for a missing key, so a fresh install is treated as the
		// first run. The flag is saved at once so the first-run event is sent only once per
		// install.
		UnityEngine.Debug.Log("lala:" + PlayerPrefs.GetInt("FirstGameIn",0));
		if (PlayerPrefs.GetInt("FirstGameIn") == 0)
		{
			PlayerPrefs.SetInt("FirstGameIn",1);
			PlayerPrefs.Save();
			AndroidConfigureAgent.Instance.sendUmengEvent(1, string.Empty, string.Empty, string.Empty);
		}

		// Set before Loading and Init so box Init code called below can already reach
		// UIController.Instance.
		Instance = this;
		
		AnnouncementAndNewActivityData.refresh();
		
		AndroidConfigureAgent.InitClass();
		
		
		// Order matters: the loading page is created, then the boxes are set up, and only then do
		// the countdowns write to ModelBox.Instance.modelInfo.
		Loading();
		
		Init();
		
		InitTimeSaleCounter();

		InitTryRoleTime();

	}
	
	// 初始化秒杀计时
	public void InitTimeSaleCounter()
	{
		// Sale window is 24*60*60 = 86400 seconds from the first-play time. If first play was 3600
		// s ago, 86400 - 3600 = 82800 seconds remain and the timer starts; at 86400 s or more the
		// sale is marked over at once and no coroutine runs.
		long nowTime = TimeTool.DateTimeToTimestamp(System.DateTime.Now);
		UnityEngine.Debug.Log("NowTime" + nowTime);
		
		long firstGameTime = PlayerData.Instance.GetFirstInTime();
		UnityEngine.Debug.Log("FirstInTime" + firstGameTime);
		
		m_leaveSeconts = 24 * 60 * 60 - (nowTime - firstGameTime);

		UnityEngine.Debug.Log("m_leaveSeconts:" + m_leaveSeconts);
		if (m_leaveSeconts <= 0)
		{
			PlayerData.Instance.setTimeSaler();
		}else
		{
			// The label is filled before the first wait, so it shows the right value during the
			// coroutine's first 60 seconds.
			ModelBox.Instance.modelInfo.setTimeSalerLabel(m_leaveSeconts);
			StartCoroutine(QiaoEnTimer());
		}


		
	}
	
	/// <summary>
	/// Counts down in 60-second steps. From 130: after 60 s it is 70, after 120 s it is 10, after
	/// 180 s it is -50, setTimeSaler fires and the loop ends. setTimeSaler runs once, on the step
	/// that crosses zero. The label is still updated with the zero or negative value.
	/// </summary>
	public IEnumerator QiaoEnTimer()
	{
		while (m_leaveSeconts > 0)
		{
			yield return new WaitForSeconds(60);
			
			m_leaveSeconts -= 60;
			UnityEngine.Debug.Log("m_leaveSeconts2:" + m_leaveSeconts);

			if (m_leaveSeconts <= 0)
			{
				PlayerData.Instance.setTimeSaler();
			}
			ModelBox.Instance.modelInfo.setTimeSalerLabel(m_leaveSeconts);

		}
	}

	
	public void InitTryRoleTime()
	{
		// Trial window is 2*60*60 = 7200 seconds from the stored trial time. A trial started 1800
		// s ago leaves 5400 seconds.
		long nowTime = TimeTool.DateTimeToTimestamp(System.DateTime.Now);
		long tryRoleTime = PlayerData.Instance.GetTryRoleTime();
		m_tryRoleLeaveSeconds = 2 * 60 * 60 - (nowTime - tryRoleTime);
		// The label is set even when time is already up, so the expired state is shown before the
		// early return.
		ModelBox.Instance.modelInfo.setTryRoleTime(m_tryRoleLeaveSeconds);
		if (m_tryRoleLeaveSeconds <= 0)
			return;
		
		// Stopping by name before starting by name keeps a single countdown running if this method
		// is called again.
		StopCoroutine("TryTimeCountDown");
		StartCoroutine("TryTimeCountDown");
	}

	/// <summary>
	/// Ticks once per second. The label is updated after each decrement, so it ends showing 0 when
	/// the loop stops.
	/// </summary>
	public IEnumerator TryTimeCountDown()
	{
		while (m_tryRoleLeaveSeconds > 0)
		{
			yield return new WaitForSeconds(1);

			m_tryRoleLeaveSeconds -= 1;
			ModelBox.Instance.modelInfo.setTryRoleTime(m_tryRoleLeaveSeconds);

		}
	}

	
	private void Loading()
	{
		// The static Loaded flag makes this a no-op on later calls, even from another controller
		// instance.
		if (!Loaded)
		{
			Loaded = true;
			// The prefab is loaded from Resources by path and placed at the world origin. A wrong
			// path would make Resources.Load return null and the cast would fail.
			GameObject p = (GameObject)Instantiate(Resources.Load("UIScene/LoadingPage"));
			p.transform.position = Vector3.zero;
			
			p.SetActive(true);
		}
	}
	
	private void Init()
	//各UI initialize 初始化
	{
		string useToInitTheClass = PayBuild.PayBuildPayManage.Instance.useToInitTheClass;
		
		// Each serialized box must be assigned in the Inspector, because each is dereferenced here
		// without a null check.
		MainInterfaceScr.Init();
		ModelBoxScr.Init();
		ConversionCenterBoxScr.Init();
		ShopBoxScr.Init ();
		DuplicateBoxScr.Init ();
		KeyConversionBoxScr.Init();
		
		StrengthBoxScr.Init();
		GiftBoxScr.Init();
		FirstGiftBoxScr.Init();
		RankRewardBoxScr.Init();
		SettingBoxScr.Init();
		AoteJiazhuBoxScr.Init();
		TurnplateBoxScr.Init();
		SigninBoxScr.Init();
		AchievementBoxScr.Init();
		ActivityNoticeBoxScr.Init();
		ShopItemShowBoxScr.Init();
		NewAchievementBoxSrc.Init();
		RankingBoxScr.Init();
		SkillBoxScr.Init();
		LoginBoxScr.Init();
		AwardNameListBoxScr.Init();
		AwardNotificationBoxScr.Init();
		AboutUsBoxScr.Init();
		VipBoxSrc.Init();
		VipGiftBoxSrc.Init();
		TryRoleBoxSrc.Init();
		JiaFeiFundBoxSrc.Init();
		// Init starts on the main interface no matter what state was there before.
		curBoxType = UIBoxType.MainInterface;
		
		LevelInfoBoxScr.Init();
		LockWuJinBoxScr.Init();
		QuitGameBoxScr.Init();
		
		AoteManZhaoHuanSrc.Init();
		
		// Cleared last so the joystick cursor starts with no buttons until a box refills the list.
		boxButtonList.Clear();
		
	}//初始化闭合
	
	/// <summary>
	/// Cursor into boxButtonList, kept between 0 and Count-1 by JoyHandHandler. With an empty list
	/// it never moves.
	/// </summary>
	public int buttonIndex;
	
	void Update()
	{
		// Polled every frame, since Input.GetKeyDown is true only in the frame the key goes down.
		detectPressedKeyOrButton();
	}

	
		
	public void detectPressedKeyOrButton()
	{
		// Escape is only logged here. Back navigation arrives through AndroidBackOnClick instead.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Debug.Log("KeyCode down: Escape");
		}
		
		if (Input.GetKeyDown(KeyCode.LeftArrow))
		{
			Debug.Log("KeyCode down: LeftArrow");
			JoyHandHandler(JoyHandType.JoyHand_Left);
		}

		if (Input.GetKeyDown(KeyCode.RightArrow))
		{
			Debug.Log("KeyCode down: RightArrow");
			JoyHandHandler(JoyHandType.JoyHand_Right);
		}

		if (Input.GetKeyDown(KeyCode.UpArrow))
		{
			Debug.Log("KeyCode down: UpArrow");
			JoyHandHandler(JoyHandType.JoyHand_Up);
		}

		if (Input.GetKeyDown(KeyCode.DownArrow))
		{
			Debug.Log("KeyCode down: DownArrow");
			JoyHandHandler(JoyHandType.JoyHand_Down);
		}
		
		// A confirm press from any of the three key codes calls the handler once with isPressOK
		// set. The direction is JoyHand_Ok, which matches no case in the cursor switch, so
		// buttonIndex does not move.
		if (Input.GetKeyDown(KeyCode.JoystickButton0) || 
		    Input.GetKeyDown((KeyCode)10) || 
		    Input.GetKeyDown(KeyCode.Return))
		{
			Debug.Log("KeyCode down: Confirm");
			JoyHandHandler(JoyHandType.JoyHand_Ok, true);
		} 
	}
	
	/// <summary>
	/// Moves the shared cursor, then passes control to whichever view is on top. An open first-gift
	/// panel wins, then the sign-in award panel, then the sign-in item list, and only then the box
	/// named by curBoxType. Boxes with no case here ignore joystick input.
	/// </summary>
	public void JoyHandHandler(JoyHandType handType, bool isPressOK = false)
	{
		switch(handType)
		{
			// Left falls through to Up, so both move the cursor back. With buttonIndex 0 it stays
			// at 0.
			case JoyHandType.JoyHand_Left:
				
			case JoyHandType.JoyHand_Up:
				if(buttonIndex>0)
				{
					buttonIndex--;
				}
				break;
			
			// Right falls through to Down. With Count 3 the index stops at 2; with Count 0 the
			// limit is -1 and the index does not move.
			case JoyHandType.JoyHand_Right:
				
			case JoyHandType.JoyHand_Down:
				if(buttonIndex<boxButtonList.Count-1)
				{
					buttonIndex++;
				}	
				break;
		}
		
		// Checked before curBoxType because this panel can be active while curBoxType names
		// another box. The return stops the box below from also handling the press.
		if (FirstGiftBox.Instance.BodyTran.gameObject.activeInHierarchy)
		{
			FirstGiftBox.Instance.UpdateHandPosition();

			if (isPressOK)
			{
				FirstGiftBox.Instance.JoyHandOK();
			}
			
			return;
		}
		
		// The sign-in award view takes only confirm; arrow keys still change buttonIndex above but
		// no hand position is updated here.
		if (SigninBox.Instance.awardTran.gameObject.activeInHierarchy)
		{
			if (isPressOK)
			{
				SigninBox.Instance.SureButton();
			}

			return;
		}
		
		// The sign-in item list takes only confirm here; arrow keys still change buttonIndex
		// above.
		if(SigninBox.Instance.signinItemParent.gameObject.activeInHierarchy)
		{
			if (isPressOK)
			{
				SigninBox.Instance.OnClick();
			}
			
			return;
		}

		
		// Each case asks its box to move its hand marker after buttonIndex has changed, then runs
		// the box's confirm action if OK was pressed.
		switch(curBoxType)
		{
		case UIBoxType.MainInterface:
			MainInterfaceControl.Instance.UpdateHandPosition();
			if(isPressOK)
			{
				MainInterfaceControl.Instance.JoyHandOK();
			}	
			break;
		
		case UIBoxType.FirstGiftBox:
			FirstGiftBox.Instance.UpdateHandPosition();
			if(isPressOK)
			{
				FirstGiftBox.Instance.JoyHandOK();
			}	
			break;
			
		case UIBoxType.NewTurnplateBox:
			TurnplateBoxControl.Instance.UpdateHandPosition();
			if(isPressOK)
			{
				TurnplateBoxControl.Instance.JoyHandOK();
			}	
			break;
			
		case UIBoxType.JiaFeiFundBox:
			JiaFeiFundBoxControl.Instance.UpdateHandPosition();
			if(isPressOK)
			{
				JiaFeiFundBoxControl.Instance.JoyHandOK();
			}	
			break;
			
		case UIBoxType.ModelBox:
			ModelBox.Instance.UpdateHandPosition();
			if(isPressOK)
			{
				ModelBox.Instance.JoyHandOK();
			}	
			break;
			
		case UIBoxType.GiftBox:
			GiftBox.Instance.UpdateHandPosition();
			if(isPressOK)
			{
				GiftBox.Instance.JoyHandOK();
			}	
			break;
			
		case UIBoxType.OneKeyFullLevelBox:
			OneKeyFullLevelBox.Instance.UpdateHandPosition();
			if(isPressOK)
			{
				OneKeyFullLevelBox.Instance.JoyHandOK();
			}	
			break;
			
		case UIBoxType.SkillBox:
			SkillBox.Instance.UpdateHandPosition();
			if(isPressOK)
			{
				SkillBox.Instance.JoyHandOK();
			}	
			break;
			
		case UIBoxType.AchievementBox:
			AchievementBox.Instance.UpdateHandPosition();
			if(isPressOK)
			{
				AchievementBox.Instance.JoyHandOK();
			}	
			break;
			
		case UIBoxType.AoteJiazhuBox:
			AoteJiaZhuBoxControl.Instance.UpdateHandPosition();
			if(isPressOK)
			{
				AoteJiaZhuBoxControl.Instance.JoyHandOK();
			}	
			break;
			
		case UIBoxType.ShopBox:
			ShopManage.Instance.UpdateHandPosition();
			if(isPressOK)
			{
				ShopManage.Instance.JoyHandOK();
			}	
			break;
			
		case UIBoxType.LockWuJinBox:
			// This box is reached through LockInstance rather than Instance.
			LockWuJinBoxControl.LockInstance.UpdateHandPosition();
			if(isPressOK)
			{
				LockWuJinBoxControl.LockInstance.JoyHandOK();
			}
			break;
			
		case UIBoxType.DuplicateBox:
			DuplicateBoxManage.Instance.UpdateHandPosition();
			if(isPressOK)
			{
				DuplicateBoxManage.Instance.JoyHandOK();
			}	
			break;
		
		case UIBoxType.LevelInfoBox:
			LevelInfoBoxControl.Instance.UpdateHandPosition();
			if(isPressOK)
			{
				LevelInfoBoxControl.Instance.JoyHandOK();
			}	
			break;
			
		case UIBoxType.StrngthBox:
			StrengthBoxManage.Instance.UpdateHandPosition();
			if(isPressOK)
			{
				StrengthBoxManage.Instance.JoyHandOK();
			}
			break;
		
		case UIBoxType.ShopItemShowBox:
			ShopItemShowBox.Instance.UpdateHandPosition();
			if(isPressOK)
			{
				ShopItemShowBox.Instance.JoyHandOK();
			}	
			break;
			
		case UIBoxType.QuitGameBox:
			QuitGameBoxControl.Instance.UpdateHandPosition();
			if(isPressOK)
			{
				QuitGameBoxControl.Instance.JoyHandOK();
			}	
			break;
			
		case UIBoxType.AotemanZaohuan:
			AotemanZaohuan.Instance.UpdateHandPosition();
			if(isPressOK)
			{
				AotemanZaohuan.Instance.JoyHandOK();
			}	
			break;
			
		case UIBoxType.VipGiftBox:
			VipGiftBoxControl.Instance.UpdateHandPosition();
			if(isPressOK)
			{
				VipGiftBoxControl.Instance.JoyHandOK();
			}	
			break;
			
		case UIBoxType.VipBox:
			VipBoxControl.Instance.UpdateHandPosition();
			if(isPressOK)
			{
				VipBoxControl.Instance.JoyHandOK();
			}	
			break;
			
		
		case UIBoxType.TryRoleBox:
			TryRoleBoxControl.Instance.UpdateHandPosition();
			if(isPressOK)
			{
				TryRoleBoxControl.Instance.JoyHandOK();
			}	
			break;
			
		
			
		}
		
	}
	
	
	//显示当前页面
	//boxType：UI页面类型
	public void Show(UIBoxType boxType)
	{
		// Each case stores the current top box as the new box's preBoxType before curBoxType is
		// overwritten at the end, which is how Hide later knows where to return.
		switch(boxType)
		{
		case UIBoxType.MainInterface:
			MainInterfaceScr.preBoxType = curBoxType;
			MainInterfaceScr.Show();
			moneyBox.Hide();
			EventLayerController.Instance.SetEventLayer(EventLayer.UI);
			break;
		case UIBoxType.ModelBox:
			// Entries to the mode box are counted only when the current challenge level is above
			// LoadingPage's minimum.
			if(PlayerData.Instance.GetCurrentChallengeLevel() > LoadingPage.Instance.minLevelStartCount)
			{
				LoadingPage.Instance.enterModelBoxCount += 1;
			}
			ModelBoxScr.preBoxType = curBoxType;
			ModelBoxScr.Show();
			// The money bar gets this box's Back as its callback.
			moneyBox.Show(ModelBoxScr.Back);
			EventLayerController.Instance.SetEventLayer(EventLayer.UI);
			break;
		case UIBoxType.SettingBox:
			SettingBoxScr.preBoxType = curBoxType;
			SettingBoxScr.Show();
			// Dialog boxes switch both the event layer and the dialog camera's layer so input goes
			// to the dialog and not to the UI behind it.
			EventLayerController.Instance.SetEventLayer(EventLayer.Dialog);
			DialogCameraLayerControl.Instance.SetEventLayer(DialogCameraLayerControl.DialogEventLayer.Dialog);
			break;
		case UIBoxType.ComplainBox:
			ComplainBoxScr.preBoxType = curBoxType;
			ComplainBoxScr.Show();
			EventLayerController.Instance.SetEventLayer(EventLayer.Dialog);
			DialogCameraLayerControl.Instance.SetEventLayer(DialogCameraLayerControl.DialogEventLayer.Dialog);
			break;
		
		case UIBoxType.QuitGameBox:
			// On the official Android channel the box is shown and the method returns before
			// curBoxType is updated, so input keeps going to the previous box and preBoxType is
			// not refreshed.
			if (PlatformSetting.Instance.ChannelType == _ChanelType.Android_Official)
			{
				QuitGameBoxScr.Show();
				return;
			}else
			{
				QuitGameBoxScr.preBoxType = curBoxType;
				QuitGameBoxScr.Show();
				EventLayerController.Instance.SetEventLayer(EventLayer.Dialog);
				DialogCameraLayerControl.Instance.SetEventLayer(DialogCameraLayerControl.DialogEventLayer.Dialog);
			}
			break;
		
		case UIBoxType.NewTurnplateBox:
			TurnplateBoxScr.preBoxType = curBoxType;
			TurnplateBoxScr.Show();
			EventLayerController.Instance.SetEventLayer(EventLayer.Dialog);
			DialogCameraLayerControl.Instance.SetEventLayer(DialogCameraLayerControl.DialogEventLayer.Dialog);
			break;
			
		case UIBoxType.JiaFeiFundBox:
			JiaFeiFundBoxSrc.preBoxType = curBoxType;
			JiaFeiFundBoxSrc.Show();
			EventLayerController.Instance.SetEventLayer(EventLayer.Dialog);
			DialogCameraLayerControl.Instance.SetEventLayer(DialogCameraLayerControl.DialogEventLayer.Dialog);
			break;
			
		
		
		case UIBoxType.KeyConversionBox:
			KeyConversionBoxScr.preBoxType = curBoxType;
			KeyConversionBoxScr.Show();
			EventLayerController.Instance.SetEventLayer(EventLayer.Dialog);
			DialogCameraLayerControl.Instance.SetEventLayer(DialogCameraLayerControl.DialogEventLayer.Dialog);
			break;
			
		case UIBoxType.ConversionCenterBox:
			ConversionCenterBoxScr.preBoxType = curBoxType;
			ConversionCenterBoxScr.Show();
			EventLayerController.Instance.SetEventLayer(EventLayer.Dialog);
			DialogCameraLayerControl.Instance.SetEventLayer(DialogCameraLayerControl.DialogEventLayer.Dialog);
			break;
			
		case UIBoxType.ShopBox:
			ShopBoxScr.preBoxType = curBoxType;
			ShopBoxScr.Show();
			EventLayerController.Instance.SetEventLayer(EventLayer.Dialog);
			DialogCameraLayerControl.Instance.SetEventLayer(DialogCameraLayerControl.DialogEventLayer.Dialog);
			break;
			
		// No event layer change here, unlike the dialog boxes, so the layer stays as the caller
		// left it.
		case UIBoxType.DuplicateBox:
			DuplicateBoxScr.preBoxType = curBoxType;
			DuplicateBoxScr.Show();
			moneyBox.Show(DuplicateBoxScr.Back);
			break;
			
		case UIBoxType.StrngthBox:
			// Return target is fixed to the duplicate box instead of whatever is on top.
			StrengthBoxScr.preBoxType = UIBoxType.DuplicateBox;
			StrengthBoxScr.Show();
			EventLayerController.Instance.SetEventLayer(EventLayer.Dialog);
			break;
			
		case UIBoxType.GiftBox:
			GiftBoxScr.preBoxType = curBoxType;
			// These boxes use the second dialog layer on both controllers.
			EventLayerController.Instance.SetEventLayer(EventLayer.SecondDialog);
			DialogCameraLayerControl.Instance.SetEventLayer(DialogCameraLayerControl.DialogEventLayer.SecondDialog);
			break;
			
		case UIBoxType.FirstGiftBox:
			FirstGiftBoxScr.preBoxType = curBoxType;
			EventLayerController.Instance.SetEventLayer(EventLayer.SecondDialog);
			DialogCameraLayerControl.Instance.SetEventLayer(DialogCameraLayerControl.DialogEventLayer.SecondDialog);
			break;
			
		case UIBoxType.RankRewardBox:
			RankRewardBoxScr.preBoxType = curBoxType;
			EventLayerController.Instance.SetEventLayer(EventLayer.SecondDialog);
			DialogCameraLayerControl.Instance.SetEventLayer(DialogCameraLayerControl.DialogEventLayer.SecondDialog);
			break;
			
		case UIBoxType.LevelInfoBox:
			LevelInfoBoxScr.preBoxType = curBoxType;
			LevelInfoBoxScr.Show();
			EventLayerController.Instance.SetEventLayer(EventLayer.Dialog);
			DialogCameraLayerControl.Instance.SetEventLayer(DialogCameraLayerControl.DialogEventLayer.Dialog);
			break;
			
		case UIBoxType.AoteJiazhuBox:
			AoteJiazhuBoxScr.preBoxType = curBoxType;
			AoteJiazhuBoxScr.Show();
			EventLayerController.Instance.SetEventLayer(EventLayer.Dialog);
			DialogCameraLayerControl.Instance.SetEventLayer(DialogCameraLayerControl.DialogEventLayer.Dialog);
			break;
		
		case UIBoxType.LockWuJinBox:
			LockWuJinBoxScr.preBoxType = curBoxType;
			LockWuJinBoxScr.Show();
			EventLayerController.Instance.SetEventLayer(EventLayer.Dialog);
			DialogCameraLayerControl.Instance.SetEventLayer(DialogCameraLayerControl.DialogEventLayer.Dialog);
			break;
			
		case UIBoxType.AchievementBox:
			AchievementBoxScr.preBoxType = curBoxType;
			AchievementBoxScr.Show();
			EventLayerController.Instance.SetEventLayer(EventLayer.Dialog);
			DialogCameraLayerControl.Instance.SetEventLayer(DialogCameraLayerControl.DialogEventLayer.Dialog);
			break;
		case UIBoxType.NewActivityBox:
			ActivityNoticeBoxScr.preBoxType = curBoxType;
			ActivityNoticeBoxScr.Show();
			EventLayerController.Instance.SetEventLayer(EventLayer.Dialog);
			DialogCameraLayerControl.Instance.SetEventLayer(DialogCameraLayerControl.DialogEventLayer.Dialog);
			break;
			
		case UIBoxType.ShopItemShowBox:
			ShopItemShowBoxScr.preBoxType = curBoxType;
			ShopItemShowBoxScr.Show();
			EventLayerController.Instance.SetEventLayer(EventLayer.Dialog);
			DialogCameraLayerControl.Instance.SetEventLayer(DialogCameraLayerControl.DialogEventLayer.Dialog);
			break;
			
		case UIBoxType.SkillBox:
			SkillBoxScr.preBoxType = curBoxType;
			SkillBoxScr.Show();
			EventLayerController.Instance.SetEventLayer(EventLayer.Dialog);
			DialogCameraLayerControl.Instance.SetEventLayer(DialogCameraLayerControl.DialogEventLayer.Dialog);
			break;
		
		case UIBoxType.NewAchievementBox:
			NewAchievementBoxSrc.preBoxType = curBoxType;
			NewAchievementBoxSrc.Show();
			EventLayerController.Instance.SetEventLayer(EventLayer.Dialog);
			DialogCameraLayerControl.Instance.SetEventLayer(DialogCameraLayerControl.DialogEventLayer.Dialog);
			break;
			
		case UIBoxType.RankingBox:
			RankingBoxScr.preBoxType = curBoxType;
			RankingBoxScr.Show();
			EventLayerController.Instance.SetEventLayer(EventLayer.Dialog);
			DialogCameraLayerControl.Instance.SetEventLayer(DialogCameraLayerControl.DialogEventLayer.Dialog);
			break;
			
		case UIBoxType.AwardNameListBox:
			AwardNameListBoxScr.preBoxType = curBoxType;
			AwardNameListBoxScr.Show();
			EventLayerController.Instance.SetEventLayer(EventLayer.Dialog);
			DialogCameraLayerControl.Instance.SetEventLayer(DialogCameraLayerControl.DialogEventLayer.Dialog);
			break;
			
		case UIBoxType.AwardNotificationBox:
			AwardNotificationBoxScr.preBoxType = curBoxType;
			AwardNotificationBoxScr.Show();
			EventLayerController.Instance.SetEventLayer(EventLayer.Dialog);
			DialogCameraLayerControl.Instance.SetEventLayer(DialogCameraLayerControl.DialogEventLayer.Dialog);
			break;
			
		case UIBoxType.LoginBox:
			LoginBoxScr.preBoxType = curBoxType;
			LoginBoxScr.Show();
			EventLayerController.Instance.SetEventLayer(EventLayer.Dialog);
			DialogCameraLayerControl.Instance.SetEventLayer(DialogCameraLayerControl.DialogEventLayer.Dialog);
			// Login, About Us and VIP also call BlackBGControl.ShowBlackBG with their own first
			// argument and the same other arguments.
			BlackBGControl.Instance.ShowBlackBG(50, 0.5f, 0.5f, EventLayer.UI);
			break;
			
		case UIBoxType.AboutUsBox:
			AboutUsBoxScr.preBoxType = curBoxType;
			AboutUsBoxScr.Show();
			EventLayerController.Instance.SetEventLayer(EventLayer.Dialog);
			DialogCameraLayerControl.Instance.SetEventLayer(DialogCameraLayerControl.DialogEventLayer.Dialog);
			BlackBGControl.Instance.ShowBlackBG(19, 0.5f, 0.5f, EventLayer.UI);
			break;
			
		case UIBoxType.VipBox:
			VipBoxSrc.preBoxType = curBoxType;
			VipBoxSrc.Show();
			EventLayerController.Instance.SetEventLayer(EventLayer.Dialog);
			DialogCameraLayerControl.Instance.SetEventLayer(DialogCameraLayerControl.DialogEventLayer.Dialog);
			BlackBGControl.Instance.ShowBlackBG(60, 0.5f, 0.5f, EventLayer.UI);
			break;
			
		case UIBoxType.VipGiftBox:
			VipGiftBoxSrc.preBoxType = curBoxType;
			VipGiftBoxSrc.Show();
			EventLayerController.Instance.SetEventLayer(EventLayer.Dialog);
			DialogCameraLayerControl.Instance.SetEventLayer(DialogCameraLayerControl.DialogEventLayer.Dialog);
			break;
			
		case UIBoxType.TryRoleBox:
			// Like the strength box, the trial-role box always returns to the duplicate box.
			TryRoleBoxSrc.preBoxType = UIBoxType.DuplicateBox;
			TryRoleBoxSrc.Show();
			EventLayerController.Instance.SetEventLayer(EventLayer.Dialog);
			DialogCameraLayerControl.Instance.SetEventLayer(DialogCameraLayerControl.DialogEventLayer.Dialog);
			break;
			
		}
		
		
		// Runs for every case, including any type with no case, but not for the early return in
		// the QuitGameBox branch.
		curBoxType = boxType;
	}
	
	//关闭当前页面
	//返回到前一个页面
	//boxType：UI页面类型
	public void Hide(UIBoxType boxType)
	{
		// Hide only restores curBoxType and rebuilds the cursor's button list; showing and hiding
		// the box objects is left to the boxes. Main interface and mode box leave curBoxType
		// unchanged.
		switch(boxType)
		{
		case UIBoxType.MainInterface:
			break;
		case UIBoxType.ModelBox:
			break;
		case UIBoxType.SettingBox:
			curBoxType = SettingBoxScr.preBoxType;
			break;
		case UIBoxType.ComplainBox:
			curBoxType = ComplainBoxScr.preBoxType;
			break;
		case UIBoxType.QuitGameBox:
			curBoxType = QuitGameBoxScr.preBoxType;
			break;
			
		case UIBoxType.NewTurnplateBox:
			curBoxType = TurnplateBoxScr.preBoxType;
			break;
			
		case UIBoxType.JiaFeiFundBox:
			curBoxType = JiaFeiFundBoxSrc.preBoxType;
			break;
			
		case UIBoxType.KeyConversionBox:
			curBoxType = KeyConversionBoxScr.preBoxType;
			break;
			
		case UIBoxType.ShopBox:
			curBoxType = ShopBoxScr.preBoxType;
			break;
			
		case UIBoxType.ConversionCenterBox:
			curBoxType = ConversionCenterBoxScr.preBoxType;
			break;
			
		case UIBoxType.DuplicateBox:
			// Fixed links: closing the duplicate box returns to the mode box, and closing level
			// info returns to the duplicate box, whatever their preBoxType holds.
			curBoxType = UIBoxType.ModelBox;
			break;
			
		case UIBoxType.StrngthBox:
			curBoxType = StrengthBoxScr.preBoxType;
			break;
			
		case UIBoxType.GiftBox:
			curBoxType = GiftBoxScr.preBoxType;
			break;
			
		case UIBoxType.FirstGiftBox:
			curBoxType = FirstGiftBoxScr.preBoxType;
			break;
			
		case UIBoxType.RankRewardBox:
			curBoxType = RankRewardBoxScr.preBoxType;
			break;
			
		case UIBoxType.LevelInfoBox:
			curBoxType = UIBoxType.DuplicateBox;
			break;
			
		case UIBoxType.AoteJiazhuBox:
			curBoxType = AoteJiazhuBoxScr.preBoxType;
			break;
		
		case UIBoxType.LockWuJinBox:
			curBoxType = LockWuJinBoxScr.preBoxType;
			break;
			
		case UIBoxType.AchievementBox:
			curBoxType = AchievementBoxScr.preBoxType;
			break;
			
		case UIBoxType.NewActivityBox:
			curBoxType = ActivityNoticeBoxScr.preBoxType;
			break;
			
		case UIBoxType.ShopItemShowBox:
			curBoxType = ShopItemShowBoxScr.preBoxType;
			break;
			
		case UIBoxType.SkillBox:
			curBoxType = SkillBoxScr.preBoxType;
			break;
			
		case UIBoxType.NewAchievementBox:
			curBoxType = NewAchievementBoxSrc.preBoxType;
			break;
			
		case UIBoxType.RankingBox:
			curBoxType = RankingBoxScr.preBoxType;
			break;
			
		case UIBoxType.AwardNameListBox:
			curBoxType = AwardNameListBoxScr.preBoxType;
			break;
			
		case UIBoxType.AwardNotificationBox:
			curBoxType = AwardNotificationBoxScr.preBoxType;
			break;
			
		case UIBoxType.LoginBox:
			curBoxType = LoginBoxScr.preBoxType;
			// Only the login box restores the UI event layer and removes the dark backdrop here;
			// other boxes do not change layers in this method.
			EventLayerController.Instance.SetEventLayer(EventLayer.UI);
			BlackBGControl.Instance.HideBlackBG(0.5f);
			break;
		case UIBoxType.AboutUsBox:
			curBoxType = AboutUsBoxScr.preBoxType;
			break;
		case UIBoxType.VipBox:
			curBoxType = VipBoxSrc.preBoxType;
			break;
		case UIBoxType.VipGiftBox:
			curBoxType = VipGiftBoxSrc.preBoxType;
			break;
		case UIBoxType.TryRoleBox:
			curBoxType = TryRoleBoxSrc.preBoxType;
			break;
		}
		
		// The button list is rebuilt for whatever now has focus, with the sign-in panels first, in
		// the same priority order as JoyHandHandler. Other boxes get no rebuild here.
		if(SigninBox.Instance.awardTran.gameObject.activeInHierarchy)
		{
			SigninBox.Instance.ReInitSiginBoxButtonList2();
		}
		else if(SigninBox.Instance.signinItemParent.gameObject.activeInHierarchy)
		{
			SigninBox.Instance.ReInitSiginBoxButtonList();
		}
		else if(curBoxType == UIBoxType.MainInterface)
		{
			MainInterfaceControl.Instance.delayInitBoxButtonList();
		}
		else if(curBoxType == UIBoxType.DuplicateBox)
		{
			DuplicateBoxManage.Instance.InitDuplicateBoxButtonList();
		}
	}
	
	
	#region 物理返回按钮事件 
	
	/// <summary>
	/// Runs on the Android back key through the event subscribed in OnEnable. The press is logged
	/// with the current box name, then the current box is closed through its Back method.
	/// </summary>
	void AndroidBackOnClick()
	{
		
		ButtonOnClickEventCollectTool.CollectAndroidBackButtonOnClick(curBoxType.ToString());
		
		switch(curBoxType)
		{
		case UIBoxType.MainInterface:
			MainInterfaceScr.Back();
			break;
		case UIBoxType.ModelBox:
			ModelBoxScr.Back();
			break;
		case UIBoxType.SettingBox:
			SettingBoxScr.Back();
			break;
		case UIBoxType.ComplainBox:
			ComplainBoxScr.Back();
			break;
		case UIBoxType.QuitGameBox:
			QuitGameBoxScr.Back();
			break;
		// The activity center case does nothing, like any type with no case.
		case UIBoxType.ActivityCenterBox:
			break;
		case UIBoxType.NewTurnplateBox:
			TurnplateBoxScr.Back();
			break;
			
		case UIBoxType.JiaFeiFundBox:
			JiaFeiFundBoxSrc.Back();
			break;
			
		case UIBoxType.KeyConversionBox:
			KeyConversionBoxScr.Back();
			break;
			
		case UIBoxType.ShopBox:
			ShopBoxScr.Back();
			break;
			
		case UIBoxType.ConversionCenterBox:
			ConversionCenterBoxScr.Back();
			break;
			
		case UIBoxType.DuplicateBox:
			DuplicateBoxScr.Back();
			break;
			
		case UIBoxType.StrngthBox:
			StrengthBoxScr.Back();
			break;
			
		case UIBoxType.GiftBox:
			GiftBoxScr.Back();
			break;
			
		case UIBoxType.FirstGiftBox:
			FirstGiftBoxScr.Back();
			break;
			
		case UIBoxType.RankRewardBox:
			RankRewardBoxScr.Back();
			break;
			
		case UIBoxType.LevelInfoBox:
			LevelInfoBoxScr.Back();
			break;
			
		case UIBoxType.AoteJiazhuBox:
			AoteJiazhuBoxScr.Back();
			break;
		
		case UIBoxType.AotemanZaohuan:
			// These two boxes are not UIBoxBase fields, so their own instance methods are called
			// directly.
			AotemanZaohuan.Instance.Hide();
			break;
			
		
		case UIBoxType.LockWuJinBox:
			LockWuJinBoxScr.Back();
			break;
			
		case UIBoxType.OneKeyFullLevelBox:
			OneKeyFullLevelBox.Instance.HideSecondSure();
			break;
			
		case UIBoxType.AchievementBox:
			AchievementBoxScr.Back();
			break;
			
		case UIBoxType.NewActivityBox:
			ActivityNoticeBoxScr.Back();
			break;
			
		case UIBoxType.ShopItemShowBox:
			ShopItemShowBoxScr.Back();
			break;
			
		case UIBoxType.SkillBox:
			SkillBoxScr.Back();
			break;
			
		case UIBoxType.NewAchievementBox:
			NewAchievementBoxSrc.Back();
			break;
			
		case UIBoxType.RankingBox:
			RankingBoxScr.Back();
			break;

		case UIBoxType.AwardNameListBox:
			AwardNameListBoxScr.Back();
			break;
			
		case UIBoxType.AwardNotificationBox:
			AwardNotificationBoxScr.Back();
			break;
			
		case UIBoxType.LoginBox:
			LoginBoxScr.Back();
			break;
			
		case UIBoxType.VipBox:
			VipBoxSrc.Back();
			break;
			
		case UIBoxType.VipGiftBox:
			VipGiftBoxSrc.Back();
			break;
			
		case UIBoxType.TryRoleBox:
			TryRoleBoxSrc.Back();
			break;
		}
	}
	
	void OnEnable()
	{
		// Paired with the removal in OnDisable so a disabled or destroyed controller gets no
		// back-key calls and re-enabling does not add a second handler.
		PublicSceneObject.AndroidBackKeyEvent += AndroidBackOnClick;
	}
	
	void OnDisable()
	{
		PublicSceneObject.AndroidBackKeyEvent -= AndroidBackOnClick;
	}
	
	/// <summary>
	/// Turns off the player and UI cameras and limits the dialog camera's culling mask to the
	/// single layer at bit 14, so only objects on that layer still render.
	/// </summary>
	public void HideOtherCamera()
	{
		playerCamera.enabled = false;
		UICamera.enabled = false;
		dialogCamera.cullingMask = 1 << 14;
	}
	
	#endregion					
	
}
