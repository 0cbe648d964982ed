/*
 * Drives the in-run item bar: it binds each item slot to its item type, shows a temporary
 * special-event skill prompt, and handles taps on the magnet, shield, must-kill, multiple-coin and
 * aircraft buttons. Each use handler checks the player state and run flags, then spends an owned
 * item, or buys one from the currency balance when none is owned. When the balance is too low, the
 * handler pauses the game, opens a gift box and stores the item in click_type, so that
 * BuyPropsCallBack can rerun the same handler after a successful purchase. OnEnable and OnDisable
 * subscribe to PlayerData count events that refresh the slot numbers and can raise the protect
 * shield.
 */
using UnityEngine;
using Norneria;
using DG.Tweening;

public class PlayerUI : MonoBehaviour
{
    /// <summary>
    /// Assigned only in Init, and the count-change handlers reach the slots through it, so Init
    /// must run before PlayerData raises any count event.
    /// </summary>
    public static PlayerUI Instance;
    public ParticleSystem ProtectShieldParticle;
    public UIProgress CoinMultipleTimeProgress;
    public UIProgress MagnetTimeProgress;
    public UIProgress ProtectOnceTimeProgress;
    public UIItemData MagnetItemData;
    public UIItemData MultipleCoinItemData;
    public UIItemData ShieldItemData;
    public UIItemData MustKillItemData;
    public UIItemData AircraftItemData;
    /// <summary>
    /// Working copies of the item counts, reread from PlayerData at the start of each use handler;
    /// PlayerData holds the real values.
    /// </summary>
    private int magnetNum;
    private int multipleCoinNum;
    private int ShieldNum;
    private int MustKillNum;
    private int AircraftNum;

    /// <summary>
    /// This slot and the must-kill one below mirror the normal slots' counts through MagnetChange
    /// and MustKillChange.
    /// </summary>
    public UIItemData SpecialEventSkillMagnetItemData;

    public UIItemData SpecialEventSkillMustKillItemData;

    public GameObject SpeicalEventSkillPanel;

    public ParticleSystem SpeicalEventSkillParticle;
    //**************摇杆
    public int joyHandIndex;

    public void Init()
    {
        Instance = this;

        // Each slot is bound to its own item type here; the special-event slots are bound only
        // when ShowSpecialEventSkill runs.
        MagnetItemData.Init(PlayerData.ItemType.Magnet);
        MultipleCoinItemData.Init(PlayerData.ItemType.MultipleCoin);
        ShieldItemData.Init(PlayerData.ItemType.ProtectShield);
        MustKillItemData.Init(PlayerData.ItemType.MustKill);
        AircraftItemData.Init(PlayerData.ItemType.Aircraft);

    }
    #region 显示特殊活动道具

    public void ShowSpecialEventSkill()
    {
        // An AwardEvent shows the magnet slot and any other event type shows the must-kill slot,
        // and the other slot is hidden so only one is visible at a time.
        if (GameData.Instance.speicalEventType == ItemType.AwardEvent)
        {
            SpecialEventSkillMagnetItemData.Init(PlayerData.ItemType.Magnet);
            SpecialEventSkillMagnetItemData.gameObject.SetActive(true);
            SpecialEventSkillMustKillItemData.gameObject.SetActive(false);
        }
        else
        {
            SpecialEventSkillMustKillItemData.Init(PlayerData.ItemType.MustKill);
            SpecialEventSkillMustKillItemData.gameObject.SetActive(true);
            SpecialEventSkillMagnetItemData.gameObject.SetActive(false);
        }
        SpeicalEventSkillPanel.SetActive(true);
        SpeicalEventSkillParticle.gameObject.SetActive(true);
        SpeicalEventSkillParticle.Play();

        // The delayed hide runs as a coroutine on GameData's instance, with 6 passed to
        // HideSpecialEventSkillPannel.
        GameData.Instance.StartCoroutine(GameData.Instance.HideSpecialEventSkillPannel(6));
    }

    /// <summary>
    /// Also called by the magnet and must-kill handlers when their special slot is active, so using
    /// the item dismisses the prompt.
    /// </summary>
    public void HideSpecialEventSkill()
    {
        SpeicalEventSkillPanel.SetActive(false);
        SpeicalEventSkillParticle.gameObject.SetActive(false);
        SpeicalEventSkillParticle.Stop();
    }
    #endregion
    #region 摇杆
    public void joyHandOk()
    {
        // The index is advanced before the switch, so presses starting from 0 go shield,
        // must-kill, magnet. For example, index 2 gives (2+1)%3 = 0, which uses the magnet. C# %
        // keeps the sign, so default is reached only if the public field was set negative, e.g. -2
        // gives -1.
        joyHandIndex = (joyHandIndex + 1) % 3;
        switch (joyHandIndex)
        {
            case 0:
                UseMagnetOnClick();

                break;
            case 1:
                UseShieldOnClick();
                break;
            case 2:
                UseMustKillOnClick();

                break;

            default:
                break;
        }
    }
    #endregion
    #region 购买革命守护者(改成购买珍珠)
    void LongZuBaoZangOnClick()
    {

        ButtonOnClickEventCollectTool.CollectButtonOnClickEvent();

        // Opening the pay box is ignored while the player is enlarged or flying, or when
        // GetNewPlayerState reports true.
        if (GameData.Instance.curPlayerState==PlayerState.Enlarge||GameData.Instance.CurPlayerState == PlayerState.Fly || GameData.Instance.CurPlayerState == PlayerState.LastFly)
        {
            return;
        }
        if (PlayerData.Instance.GetNewPlayerState())
        {
            return;
        }
        GamePayBox.Instance.Show();

    }
    #endregion
    #region 暂停游戏
    void PauseOnClick()
    {
        ButtonOnClickEventCollectTool.CollectButtonOnClickEvent();

        // Pausing is refused until the mission intro has been shown and while a must-kill skill is
        // running.
        if (!ShowMission.Instance.alreadyShowMission||PlayerController.Instance.IsMustKillong)
        {
            return;
        }
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        PauseBox.Instance.Show();
    }
    #endregion
    #region 使用道具
    void UseMagnetOnClick()
    {
        ButtonOnClickEventCollectTool.CollectButtonOnClickEvent();
        // Each guard returns before any item or currency is touched, so a blocked tap costs
        // nothing.
        if (GameData.Instance.curPlayerState == PlayerState.Enlarge)
        {
            return;
        }
        if (!ShowMission.Instance.alreadyShowMission)
        {
            return;
        }
        if (PlayerData.Instance.GetNewPlayerState())
        {
            return;
        }
        if (GameData.Instance.IsDead)
            return;
        // Using the magnet dismisses the special-event prompt if it is showing the magnet slot.
        if (SpecialEventSkillMagnetItemData.gameObject.activeInHierarchy)
        {
            HideSpecialEventSkill();
        }
        magnetNum = PlayerData.Instance.GetItemNum(PlayerData.ItemType.Magnet);
        if (magnetNum <= 0)
        {

            // Slot 7 of BuySkillData gives the magnet's price as a string and its currency key;
            // int.Parse throws if the price text is not an integer.
            int cost = int.Parse(BuySkillData.Instance.GetCost(7));
            // For example, a cost of 30 with a balance of 45 deducts 30 and goes on to start the
            // magnet, while a balance of 20 falls through to the gift box.
            if (PlayerData.Instance.GetItemNum(BuySkillData.Instance.GetBuyType(7)) >= cost)
            {
                PlayerData.Instance.ReduceItemNum(BuySkillData.Instance.GetBuyType(7), cost);
                AndroidConfigureAgent.Instance.TDOnPurchase("游戏中购买磁铁花费" + BuySkillData.Instance.GetBuyType(7), 1, cost);
            }
            else
            {
                // The pause set here is cleared by BuyPropsCallBack, whatever the purchase result.
                GameData.Instance.IsPause = true;
                // Only the "Coin" and "Jewel" buy types open a gift box; any other type still
                // pauses and records click_type.
                if (BuySkillData.Instance.GetBuyType(7).CompareTo("Coin") == 0)
                {
                    GameGiftBox.Instance.Show(PayItemType.CoinGift, true);
                }
                else if (BuySkillData.Instance.GetBuyType(7).CompareTo("Jewel") == 0)
                {
                    GameGiftBox.Instance.Show(PayItemType.JewelGift, true);
                }
                // Stored so that a successful purchase reruns this handler, which then rereads the
                // balance and pays.
                click_type = PlayerData.ItemType.Magnet;
                return;
            }
        }
        else
        {
            magnetNum -= 1;
            PlayerData.Instance.SetItemNum(PlayerData.ItemType.Magnet, magnetNum);
            // The usage event is sent only outside WuJing mode, tagged with the selected level.
            if (!GameData.Instance.IsWuJingMode)
            {
                CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.UseMagnet, new string[] {
                        "寻宝模式中每一关主动使用磁铁的情况.", "Level_"+ PlayerData.Instance.GetSelectedLevel()
                    });

            }

        }
        // Reached after either paying or spending an owned magnet, so both paths count as a prop
        // use.
        GameData.Instance.UsePropsCounts++;
        PlayerController.Instance.StartMagnetCheck(GameData.MagnetUseTime);
    }

    void UseShieldOnClick()
    {
        ButtonOnClickEventCollectTool.CollectButtonOnClickEvent();
        // The shield has no in-place purchase path: when none is owned, it opens ProtectShieldBox
        // instead, and no click_type is stored.
        if (GameData.Instance.curPlayerState == PlayerState.Enlarge || GameData.Instance.CurPlayerState == PlayerState.Fly || GameData.Instance.CurPlayerState == PlayerState.LastFly)
        {
            return;
        }
        if (!ShowMission.Instance.alreadyShowMission)
        {
            return;
        }
        if (PlayerData.Instance.GetNewPlayerState())
        {
            return;
        }
        if (GameData.Instance.IsDead)
            return;
        //***如果已经拥有防护盾　则使用
        if (PlayerData.Instance.GetItemNum(PlayerData.ItemType.ProtectShield) > 0)
        {
            PlayerController.Instance.clickUseProtectShield();
        }
        else
        {
            ProtectShieldBox.Instance.Show();
        }


    }

    void UseMustKillOnClick()
    {
        ButtonOnClickEventCollectTool.CollectButtonOnClickEvent();
        if (GameData.Instance.curPlayerState == PlayerState.Enlarge)
        {
            return;
        }
        // Must-kill is blocked in more states than the magnet, including PreFly and SpringJump.
        if (GameData.Instance.CurPlayerState == PlayerState.Fly || GameData.Instance.CurPlayerState == PlayerState.PreFly ||
            GameData.Instance.CurPlayerState == PlayerState.SpringJump || GameData.Instance.CurPlayerState == PlayerState.LastFly)
        {
            return;
        }
        if (!ShowMission.Instance.alreadyShowMission)
        {
            return;
        }
        if (PlayerData.Instance.GetNewPlayerState())
        {
            return;
        }
        if (GameData.Instance.IsDead)
            return;
        if (SpecialEventSkillMustKillItemData.gameObject.activeInHierarchy)
        {
            HideSpecialEventSkill();
        }
        MustKillNum = PlayerData.Instance.GetItemNum(PlayerData.ItemType.MustKill);
        if (MustKillNum <= 0)
        {

            // Uses price slot 6, with the same pay-or-gift-box flow as the magnet.
            int cost = int.Parse(BuySkillData.Instance.GetCost(6));
            if (PlayerData.Instance.GetItemNum(BuySkillData.Instance.GetBuyType(6)) >= cost)
            {
                PlayerData.Instance.ReduceItemNum(BuySkillData.Instance.GetBuyType(6), cost);
                AndroidConfigureAgent.Instance.TDOnPurchase("游戏中购买必杀花费" + BuySkillData.Instance.GetBuyType(6), 1, cost);
            }
            else
            {
                GameData.Instance.IsPause = true;
                if (BuySkillData.Instance.GetBuyType(6).CompareTo("Coin") == 0)
                {
                    GameGiftBox.Instance.Show(PayItemType.CoinGift, true);
                }
                else if (BuySkillData.Instance.GetBuyType(6).CompareTo("Jewel") == 0)
                {
                    GameGiftBox.Instance.Show(PayItemType.JewelGift, true);
                }
                click_type = PlayerData.ItemType.MustKill;
                return;

            }
        }
        else
        {
            MustKillNum -= 1;
            PlayerData.Instance.SetItemNum(PlayerData.ItemType.MustKill, MustKillNum);
            if (!GameData.Instance.IsWuJingMode)
            {
                CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.UseMustKill, new string[] {
                        "寻宝模式中每一关主动使用必杀的情况.", "Level_"+ PlayerData.Instance.GetSelectedLevel()
                    });
            }
        }

        // The achievement counts every successful use, whether the item was bought or owned.
        NewAchievementCheckManager.Instance.Check(NewAchievementType.Total_UseMust, 1);

        GameData.Instance.UsePropsCounts++;
        PlayerController.Instance.StartMustKillSkill(GameData.MustKillDistance);

    }

    void UseMultipleCoinOnClick()
    {
        ButtonOnClickEventCollectTool.CollectButtonOnClickEvent();
        // Only the death check applies here, so this item can be used before the mission intro and
        // during fly states.
        if (GameData.Instance.IsDead)
            return;
        multipleCoinNum = PlayerData.Instance.GetItemNum(PlayerData.ItemType.MultipleCoin);
        if (multipleCoinNum <= 0)
        {

            // Priced from slot 5 but always paid in Jewel, whatever currency that slot names.
            int cost = int.Parse(BuySkillData.Instance.GetCost(5));
            if (PlayerData.Instance.GetItemNum(PlayerData.ItemType.Jewel) >= cost)
            {
                PlayerData.Instance.ReduceItemNum(PlayerData.ItemType.Jewel, cost);
            }
            else
            {
                GameData.Instance.IsPause = true;
                GameGiftBox.Instance.Show(PayItemType.JewelGift, true);
                click_type = PlayerData.ItemType.MultipleCoin;
                return;

            }
        }
        else
        {
            multipleCoinNum -= 1;
            PlayerData.Instance.SetItemNum(PlayerData.ItemType.MultipleCoin, multipleCoinNum);
        }
        GameData.Instance.UsePropsCounts++;
        PlayerController.Instance.StartMultipleCoin(GameData.MultipleCoinUseTime);
        // The slot is hidden after use, so each run of this object allows one use unless other
        // code shows it again.
        MultipleCoinItemData.gameObject.SetActive(false);

    }

    void UseAircraftOnClick()
    {
        ButtonOnClickEventCollectTool.CollectButtonOnClickEvent();

        if (GameData.Instance.IsDead)
            return;
        if (!ShowMission.Instance.alreadyShowMission)
        {
            return;
        }
        AircraftNum = PlayerData.Instance.GetItemNum(PlayerData.ItemType.Aircraft);

        if (AircraftNum <= 0)
        {

            // Priced from slot 4 and always paid in Jewel.
            int cost = int.Parse(BuySkillData.Instance.GetCost(4));
            if (PlayerData.Instance.GetItemNum(PlayerData.ItemType.Jewel) >= cost)
            {
                PlayerData.Instance.ReduceItemNum(PlayerData.ItemType.Jewel, cost);
            }
            else
            {
                GameData.Instance.IsPause = true;
                GameGiftBox.Instance.Show(PayItemType.JewelGift, true);
                click_type = PlayerData.ItemType.Aircraft;
                return;

            }
        }
        else
        {
            AircraftNum -= 1;
            PlayerData.Instance.SetItemNum(PlayerData.ItemType.Aircraft, AircraftNum);
        }

        GameData.Instance.UsePropsCounts++;
        PlayerController.Instance.StartFly(GameData.AircraftTime);
        // Hidden after use, like the multiple-coin slot.
        AircraftItemData.gameObject.SetActive(false);
    }

    /// <summary>
    /// Set only on the failed-purchase paths; until then it holds the enum's default member.
    /// </summary>
    PlayerData.ItemType click_type;
    #region 购买关卡道具
    public void BuyPropsCallBack(string result)
    {

        GameData.Instance.IsPause = false;
        // Only the exact string "Success" reruns the stored handler, and that rerun repeats all of
        // its state guards and balance checks.
        if (result.CompareTo("Success") == 0)
        {
            switch (click_type)
            {
                case PlayerData.ItemType.Aircraft:
                    UseAircraftOnClick();
                    break;
                case PlayerData.ItemType.Magnet:
                    UseMagnetOnClick();
                    break;
                case PlayerData.ItemType.MultipleCoin:
                    UseMultipleCoinOnClick();
                    break;
                case PlayerData.ItemType.MustKill:
                    UseMustKillOnClick();
                    break;
                case PlayerData.ItemType.ProtectShield:
                    UseShieldOnClick();
                    break;
            }
        }
        else
        {
            // On failure nothing is retried, and the pause has already been cleared above.
            Debug.Log("Buy Jewel Fail!");
        }

    }
    #endregion
    #endregion
    #region 道具数量变化时UI显示变化
    //***什么时候调用都需要判断当前输入和当前道具的关系（虽然两边都算）　
    void OnEnable()
    {
        // Subscribed on enable and removed with the same handlers on disable, so a disabled bar
        // receives no count updates.
        PlayerData.Instance.MagnetChangeEvent += MagnetChange;
        PlayerData.Instance.MultipleCoinChangeEvent += MultipleChange;
        PlayerData.Instance.SheildChangeEvent += SheildChange;
        PlayerData.Instance.MustKillChangeEvent += MustKillChange;
        PlayerData.Instance.AircraftChangeEvent += AircraftChange;
    }

    void OnDisable()
    {
        PlayerData.Instance.MagnetChangeEvent -= MagnetChange;
        PlayerData.Instance.MultipleCoinChangeEvent -= MultipleChange;
        PlayerData.Instance.SheildChangeEvent -= SheildChange;
        PlayerData.Instance.MustKillChangeEvent -= MustKillChange;
        PlayerData.Instance.AircraftChangeEvent -= AircraftChange;
    }

    void MagnetChange(int magnet)
    {
        // Updates both the normal slot and the special-event slot, so they always show the same
        // magnet count.
        Instance.MagnetItemData.SetNumberText(magnet);
        Instance.SpecialEventSkillMagnetItemData.SetNumberText(magnet);
    }
    void MultipleChange(int multipleCoin)
    {
        Instance.MultipleCoinItemData.SetNumberText(multipleCoin);
    }
    void SheildChange(int sheild)
    {
        Instance.ShieldItemData.SetNumberText(sheild);
        // Raises the shield when the count is positive, the run has started and not ended, and no
        // shield is active. The duration is ProtectShieldTime scaled by
        // ProtectShieldTimeAddPercent, e.g. 5 × 1.2 = 6.
        if (sheild > 0 && GameData.Instance.isStartRun
            && !GameData.Instance.IsGameEnd && !PlayerController.Instance.CheckProtectShield())
            PlayerController.Instance.ShowProtectShield(GameData.ProtectShieldTime * GameData.Instance.ProtectShieldTimeAddPercent);
    }
    void MustKillChange(int mustkill)
    {
        Instance.MustKillItemData.SetNumberText(mustkill);
        // Keeps the special-event must-kill slot in step with the normal one.
        Instance.SpecialEventSkillMustKillItemData.SetNumberText(mustkill);

    }
    void AircraftChange(int aircraft)
    {
        Instance.AircraftItemData.SetNumberText(aircraft);
    }
    #endregion
}
