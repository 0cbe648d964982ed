/*
 * Shows the daily challenge list as a popup box. Init loads the item prefab once, creates one
 * AchievementItem per daily id, stacks them down from FirstItemPos and keeps their transforms in
 * ItemTranList in the same order as the ids. Show slides the box in, updates the VIP labels and,
 * after a delay, rebuilds the button list UIController uses for joystick-hand navigation;
 * JoyHandOK and the click handlers act on the selected entry. Refresh and GetTotalAchieveCount
 * re-read PlayerData to mark claimed ids and count finished unclaimed ones. Hide, Back and
 * CloseOnClick slide the box out and deactivate it when that tween completes.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class AchievementBox : UIBoxBase
{
    [HideInInspector]
    public static AchievementBox Instance = null;

    public Transform meiriAchievementItemContainer;
    /// <summary>
    /// Claim-all button; GetTotalAchieveCount turns its collider on only when something can be
    /// claimed.
    /// </summary>
    public GameObject AllReceiveObj;

    private UnityEngine.Object achievementItemObj;
    private Transform achievementItemTran;

    /// <summary>
    /// Item i is placed at y = 160 - 140 * i, so the third item (i = 2) sits at y = -120.
    /// </summary>
    Vector3 FirstItemPos = new Vector3(11f, 160f, 0f);
    float ItemHight = 140f;
    float playTime = 0.4f;
    /// <summary>
    /// Show starts the slide-in from here, and Hide slides the box to the mirrored point (0, -1000,
    /// 0).
    /// </summary>
    Vector3 hidePos = new Vector3(0f, 1000f, 0f);

    float scrollableAreaContentLength;
    private int totalAchieveCount;

    public Transform buyVipTrans;
    public Transform hasVipLabel;
    public Transform noVipLabel;

    /// <summary>
    /// 现有的每日挑战id
    /// </summary>
    private int[] curMeiriAchievementIds;
    /// <summary>
    /// 每日挑战的已领取的id
    /// </summary>
    private int[] meiriAlreadyGet;

    /// <summary>
    /// Vip的遮罩层
    /// </summary>
    public GameObject VipColliderObj;

    /// <summary>
    /// One-shot callback: Back and CloseOnClick invoke it once and then clear it.
    /// </summary>
    public static Action afterCloseCallBack;

    /// <summary>
    /// Index i here must match index i of curMeiriAchievementIds, because Refresh and the button
    /// list rely on that pairing.
    /// </summary>
    List<Transform> ItemTranList = new List<Transform>();

    /// <summary>
    /// 更新Vip状态
    /// </summary>
    public void updateBuyVip()
    {
        hasVipLabel.gameObject.SetActive(PlayerData.Instance.getVipValue());
        noVipLabel.gameObject.SetActive(!PlayerData.Instance.getVipValue());
        // With VIP, the mask collider is disabled so it no longer blocks input, and its sprite is
        // set to opaque black; without VIP the collider blocks the area again.
        if(PlayerData.Instance.getVipValue())
        {
            VipColliderObj.GetComponent<Collider>().enabled = false;
            VipColliderObj.GetComponent<tk2dSprite>().color = new Color(0, 0, 0, 1);
        }
        else
        {
            VipColliderObj.GetComponent<Collider>().enabled = true;
        }
    }

    /// <summary>
    /// 点击Vip购买按钮
    /// </summary>
    public void BuyVipBtnOnClick()
    {
        // Already VIP: the button does nothing.
        if(PlayerData.Instance.getVipValue())
        {
            return;
        }
        // This box is hidden before the VIP box is opened over it.
        Hide();
        VipBoxControl.Instance.Show();
    }

	// Use this for initialization
	void InitItem () 
    {
        #region 类中类基础特性
        // The prefab is loaded once and cached for later calls.
        if (achievementItemObj == null)
        {
            achievementItemObj = Resources.Load("UIScene/AchievementItem");
        }
        #endregion


        InitMeiRi();
	}

    //Init 每日挑战
    void InitMeiRi()
    {
        // Items already exist, so a repeated Init does not create duplicates.
        if (meiriAchievementItemContainer.childCount != 0)
        {
            return;
        }
        curMeiriAchievementIds = PlayerData.Instance.GetMeiRiAchievementIds();
        meiriAlreadyGet = PlayerData.Instance.GetMeiRiAlreadyGet();

        // No daily ids means no items; a null claimed list only means nothing was claimed.
        if (curMeiriAchievementIds == null)
        {
            return;
        }

        for (int i = 0, icount = curMeiriAchievementIds.Length; i < icount; i++)
        {
           
            achievementItemTran = ((GameObject)Instantiate(achievementItemObj)).transform;
            achievementItemTran.parent = meiriAchievementItemContainer;
            achievementItemTran.localPosition = new Vector3(FirstItemPos.x, FirstItemPos.y - ItemHight * i, 0f);

            // Linear search of the claimed ids for this slot's id.
            bool isAlreadyGet = false;
            if (meiriAlreadyGet != null)
            {
                for (int j = 0; j < meiriAlreadyGet.Length; j++)
                {
                    if (meiriAlreadyGet[j] == curMeiriAchievementIds[i])
                    {
                        isAlreadyGet = true;
                        break;
                    }
                }
            }
            // The item gets its id, its slot index (used for progress lookup) and whether it was
            // already claimed.
            achievementItemTran.GetComponent<AchievementItem>().Init(curMeiriAchievementIds[i], i, isAlreadyGet);
            ItemTranList.Add(achievementItemTran);
            achievementItemTran.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Re-initialises the existing items in place instead of rebuilding them, then recounts to
    /// update the claim-all collider.
    /// </summary>
    public void Refresh()
    {
        curMeiriAchievementIds = PlayerData.Instance.GetMeiRiAchievementIds();
        meiriAlreadyGet = PlayerData.Instance.GetMeiRiAlreadyGet();
        for (int i = 0; i < ItemTranList.Count; i++ )
        {
            bool isAlreadyGet = false;
            if (meiriAlreadyGet != null)
            {
                for (int j = 0; j < meiriAlreadyGet.Length; j++)
                {
                    if (meiriAlreadyGet[j] == curMeiriAchievementIds[i])
                    {
                        isAlreadyGet = true;
                        break;
                    }
                }
            }
            ItemTranList[i].GetComponent<AchievementItem>().Init(curMeiriAchievementIds[i], i, isAlreadyGet);
        }
        GetTotalAchieveCount();
    }

    /// <summary>
    /// 清除父节点的子节点
    /// </summary>
    /// <param name="parent"></param>
    void RemoveChildren(Transform parent)
    {
        // Destroy only takes effect at the end of the frame, so childCount and the indices stay
        // valid during the loop.
        for (int i = 0, icount = parent.childCount; i < icount; i++)
        {
             Destroy(parent.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// 获得成就Box提示值
    /// </summary>
    /// <returns></returns>
    public int GetTotalAchieveCount()
    {
        // The count is reset on each call; the result is stored in the field and also returned.
        totalAchieveCount = 0;
        int[] tempMeiriIds = PlayerData.Instance.GetMeiRiAchievementIds();
        int[] tempMeiriAlreadyGet = PlayerData.Instance.GetMeiRiAlreadyGet();
        if(tempMeiriIds != null)
        {
            bool isAllFull = true;
            for (int i = 0; i < tempMeiriIds.Length; i++)
            {
                bool isAlreadyGet = false;
                if (tempMeiriAlreadyGet != null)
                {
                    for (int j = 0; j < tempMeiriAlreadyGet.Length; j++)
                    {
                        if (tempMeiriAlreadyGet[j] == tempMeiriIds[i])
                        {
                            isAlreadyGet = true;
                            break;
                        }
                    }
                }
                // Claimed entries are neither counted nor marked unfinished.
                if (isAlreadyGet) continue;
                // Progress is read by slot index and the target by id; for example, progress 30
                // against target 30 counts as claimable.
                int tempState = (int)PlayerData.Instance.GetMeiRiState(i);
                int tempTargetNum = AchievementData.Instance.GetTargetNum(tempMeiriIds[i]);
                if (tempState >= tempTargetNum)
                {
                    totalAchieveCount++;
                }
                else
                {
                    isAllFull = false;
                }
            }
        }
        // The collider is enabled only when at least one entry is claimable.
        if(totalAchieveCount > 0)
        {
            AllReceiveObj.GetComponent<Collider>().enabled = true;
        }
        else
        {
            AllReceiveObj.GetComponent<Collider>().enabled = false;
        }
        return totalAchieveCount;
    }

    #region

    public override void Init()
    {
        Instance = this;
        InitItem();
        AchievementCheckManage.Instance.Init();
    }
    public override void Show()
    {
        // The start position is reset on each show, and any running tween on the transform, such
        // as an unfinished hide, is killed so two moves do not compete.
        transform.localPosition = hidePos;
        gameObject.SetActive(true);
        BlackBGControl.Instance.ShowBlackBG(19, 0.4f, 0.5f, EventLayer.UI);
        DG.Tweening.DOTween.Kill(transform);

        // High quality uses a 0.5 s elastic ease; otherwise a 0.3 s back ease.
        if (QualitySetting.IsHighQuality)
        {
            playTime = 0.5f;
            transform.DOLocalMove(Vector3.zero, playTime).SetEase(Ease.OutElastic);
        }
        else
        {
            playTime = 0.3f;
            transform.DOLocalMove(Vector3.zero, playTime).SetEase(Ease.OutBack);
        }

        updateBuyVip();
        StartCoroutine(InitBoxButtonList());
    }

    IEnumerator InitBoxButtonList()
    {
        yield return new WaitForSeconds(0.3f);
        
        // The shared list is cleared and the index reset, so the hand starts on the first entry.
        UIController.Instance.boxButtonList.Clear();
        UIController.Instance.buttonIndex = 0;

        for (int i = 0; i < ItemTranList.Count;i++)
        {
            Transform trans = ItemTranList[i];
            // Only items whose collider is enabled get an entry; the VIP button is always appended
            // last.
            if(trans.GetComponent<AchievementItem>().colliderObj.GetComponent<Collider>().enabled)
            {
                UIController.Instance.boxButtonList.Add(trans.GetComponent<AchievementItem>().getBtn);
            }
        }
        UIController.Instance.boxButtonList.Add(buyVipTrans);
        UpdateHandPosition();
    }

    public void UpdateHandPosition()
    {
        if (UIController.Instance.buttonIndex >= 0 && UIController.Instance.buttonIndex < UIController.Instance.boxButtonList.Count)
        {
            Transform trans = UIController.Instance.boxButtonList[UIController.Instance.buttonIndex];
            // The hand sits at the button position plus its parent and grandparent offsets,
            // shifted by (+20, -20).
            UIController.Instance.joyHand.localPosition = trans.localPosition - new Vector3(-20,20,0) + trans.parent.localPosition + trans.parent.parent.localPosition;
        }
    }

    public void JoyHandOK()
    {
        Transform trans = UIController.Instance.boxButtonList[UIController.Instance.buttonIndex];
        // An entry whose grandparent holds an AchievementItem is a claim button; any other entry
        // is treated as the VIP button.
        if(trans.parent.parent.GetComponent<AchievementItem>())
        {
            trans.parent.parent.GetComponent<AchievementItem>().GetBtn();
            // The event is sent only while the saved flag is still 0, and the flag is set and
            // saved first.
            if (PlayerPrefs.GetInt("FirstAcheive", 0) == 0)
            {
                PlayerPrefs.SetInt("FirstAcheive", 1);
                PlayerPrefs.Save();
                AndroidConfigureAgent.Instance.sendUmengEvent(44, string.Empty, string.Empty, string.Empty);
            }
            // Rebuilt because claiming may have disabled this item's collider.
            StartCoroutine(InitBoxButtonList());
        }
        else
        {
            BuyVipBtnOnClick();
        }
    }

    public override void Hide()
    {
        BlackBGControl.Instance.HideBlackBG(0.3f);
        UIController.Instance.Hide(UIBoxType.AchievementBox);
        EventLayerController.Instance.SetEventLayer(EventLayer.UI);
        playTime = 0.3f;
		// HideCall deactivates the box only after the slide-out finishes.
		transform.DOLocalMove(-hidePos, playTime).SetEase(Ease.OutBack).OnComplete(HideCall) ;
        // ModelBox rebuilds its own navigation list, because this box cleared the shared one.
        ModelBox.Instance.ReInitBoxButtonList();
    }

    void HideCall()
    {
        gameObject.SetActive(false);
        
    }

    public override void Back()
    {
        ButtonOnClickEventCollectTool.CollectButtonOnClickEvent();
        Hide();
        // The badge count on ModelBox is updated after closing.
        ModelBox.Instance.ShowTotalAchieveCount();
        if (afterCloseCallBack != null)
		{
			afterCloseCallBack();
			afterCloseCallBack = null ;
		}
    }
    #endregion
    #region 按钮中的函数

    ///<summary>
    ///点击关闭按钮
    ///</summary>
    public void CloseOnClick()
    {
        ButtonOnClickEventCollectTool.CollectButtonOnClickEvent();
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);
        Hide();
        ModelBox.Instance.ShowTotalAchieveCount();
        if (afterCloseCallBack != null)
		{
			afterCloseCallBack();
			afterCloseCallBack = null ;
		}
    }

    /// <summary>
    /// 全部领取按钮
    /// </summary>
    public void AllReceiveBtn()
    {
        ButtonOnClickEventCollectTool.CollectButtonOnClickEvent();
        if(PlayerPrefs.GetInt("FirstAcheive",0) == 0)
        {
            PlayerPrefs.SetInt("FirstAcheive", 1);
            PlayerPrefs.Save();
            AndroidConfigureAgent.Instance.sendUmengEvent(44, string.Empty, string.Empty, string.Empty);
        }
        // GetBtn is called on every item in list order.
        for (int i = 0;i < ItemTranList.Count;i++)
        {
            ItemTranList[i].GetComponent<AchievementItem>().GetBtn();
        }
    }
    #endregion
}
