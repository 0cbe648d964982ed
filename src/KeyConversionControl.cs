/*
 * Runs a code-redemption dialog. Show slides the box in from hidePos over a dimmed backdrop.
 * SureBtOnClick sends the typed text to an Android call and registers CallBack to receive the
 * result string. CallBack then either fades in an invalid-code hint for a moment, or shows one of
 * four reward panels, grants the items to PlayerData and saves. GetAwardOnClick closes the reward
 * panel and restores the event layers, and Hide slides the box away.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;

public class KeyConversionControl : UIBoxBase 
{
    /// <summary>
    /// Assigned only when still null, so after the first Init it keeps pointing at the first
    /// instance.
    /// </summary>
    [HideInInspector]public static KeyConversionControl Instance;
    /// <summary>
    /// Looked up scene-wide with FindObjectOfType, so it is whichever tk2dUITextInput the scene
    /// returns, not necessarily a child of this box.
    /// </summary>
    tk2dUITextInput KeyConversion;
    public Transform KeyInput;
    public Transform DisableKeyHint;
    public Transform Award;
    public Transform reward1;
    public Transform reward2;
    public Transform reward3;
    public Transform reward4;
    /// <summary>
    /// Tween duration shared by Show and Hide. Show sets it to 0.5 or 0.3 depending on quality, and
    /// Hide sets it to 0.3.
    /// </summary>
    float playTime = 0.4f;
    Vector3 hidePos = new Vector3(0,1000,0);
    
    void OnEnable()
    {
        if (KeyConversion == null)
        {
            KeyConversion = FindObjectOfType<tk2dUITextInput>();
        }


    }

    public override void Init()
    {
        if (Instance == null)
        {
            Instance = this;
        }

    }

    public override void Show()
    {
        // Placing the box 1000 units up before activating it makes every slide-in start from the
        // same off-screen point.
        transform.localPosition = hidePos;
        gameObject.SetActive(true);
        // This reads playTime before the quality branch below changes it, so the backdrop uses the
        // previous duration (0.4 on the first Show).
        BlackBGControl.Instance.ShowBlackBG(24, playTime, 0.5f, EventLayer.SecondDialog);
        // Clears any reward panel left over from an earlier redemption.
        Award.gameObject.SetActive(false);

        // Killing any running tween first stops a Show that interrupts Hide from fighting over
        // localPosition.
        HOTween.Kill(transform);
        if (QualitySetting.IsHighQuality)
        {
            playTime = 0.5f;
            HOTween.To(transform, playTime, new TweenParms()
                .Prop("localPosition", Vector3.zero)
                .Ease(EaseType.EaseOutElastic));
        }
        else
        {
            playTime = 0.3f;
            HOTween.To(transform, playTime, new TweenParms()
                .Prop("localPosition", Vector3.zero)
                .Ease(EaseType.EaseInOutBack));
        }

    }

    public override void Hide()
    {
        BlackBGControl.Instance.HideBlackBG(playTime, null);
        UIController.Instance.Hide(UIBoxType.KeyConversionBox);
        EventLayerController.Instance.SetEventLayer(EventLayer.UI);

        playTime = 0.3f;
        HOTween.Kill(transform);
        // The box slides to -hidePos, 1000 units below centre, not back to the point Show starts
        // from.
        HOTween.To(transform, playTime, new TweenParms()
            .Prop("localPosition", -hidePos)
            .Ease(EaseType.EaseInOutBack));

        BlackBGControl.Instance.HideBlackBG(playTime, null);
    }

    public override void Back()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        this.Hide();
    }

    /// <summary>
    /// Sets the hint colours fully transparent and then fades them to opaque over 0.3 s. The
    /// outline keeps its RGB and only its alpha changes.
    /// </summary>
    void ShowDisableKeyHint()
    {
        DisableKeyHint.gameObject.SetActive(true);
        DisableKeyHint.GetComponent<EasyFontTextMesh>().text = "兑换码无效或已被使用";
        DisableKeyHint.GetComponent<EasyFontTextMesh>().FontColorTop = new Color(1, 1, 1, 0);
        DisableKeyHint.GetComponent<EasyFontTextMesh>().FontColorBottom = new Color(1, 1, 1, 0);
        DisableKeyHint.GetComponent<EasyFontTextMesh>().OutlineColor = new Color(0.6392157f, 0.20392157f, 0, 0);

        // Killing the earlier tweens stops a fade-out still running from HideDisableKeyHint from
        // overriding this fade-in.
        HOTween.Kill(DisableKeyHint.GetComponent<EasyFontTextMesh>());
        HOTween.To(DisableKeyHint.GetComponent<EasyFontTextMesh>(), 0.3f, new TweenParms().Prop("FontColorTop", new Color(1, 1, 1, 1)));
        HOTween.To(DisableKeyHint.GetComponent<EasyFontTextMesh>(), 0.3f, new TweenParms().Prop("FontColorBottom", new Color(1, 1, 1, 1)));
        HOTween.To(DisableKeyHint.GetComponent<EasyFontTextMesh>(), 0.3f, new TweenParms().Prop("OutlineColor", new Color(0.6392157f, 0.20392157f, 0, 1)));
    
    }

    void HideDisableKeyHint()
    {
        HOTween.Kill(DisableKeyHint.GetComponent<EasyFontTextMesh>());
        HOTween.To(DisableKeyHint.GetComponent<EasyFontTextMesh>(), 0.3f, new TweenParms().Prop("FontColorTop", new Color(1, 1, 1, 0)));
        HOTween.To(DisableKeyHint.GetComponent<EasyFontTextMesh>(), 0.3f, new TweenParms().Prop("FontColorBottom", new Color(1, 1, 1, 0)));
        // Only the outline tween carries OnComplete. All three tweens last 0.3 s, so the object is
        // deactivated once, when they finish together.
        HOTween.To(DisableKeyHint.GetComponent<EasyFontTextMesh>(), 0.3f, new TweenParms().Prop("OutlineColor", new Color(0.6392157f, 0.20392157f, 0, 0))
            .OnComplete(HideCall));

    }

    void HideCall()
    {
        DisableKeyHint.gameObject.SetActive(false);
    }

    /// <summary>
    /// Started alongside the fade-in, so the hint is fully shown from 0.3 s to 0.8 s, fades out,
    /// and is gone at about 1.1 s.
    /// </summary>
    IEnumerator HideDisableKeyHintIE()
    {
        yield return new WaitForSeconds(0.8f);
        HideDisableKeyHint();
    }


    #region 按钮事件响应

    void CloseKeyConversionBoxOnClick()
    {
        ButtonOnClickEventCollectTool.CollectButtonOnClickEvent();

        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);

        this.Hide();
    }

    void SureBtOnClick()
    {
        ButtonOnClickEventCollectTool.CollectButtonOnClickEvent();

        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);

        // The key is sent exactly as typed, with no trimming or character check here.
        string tempKey = KeyConversion.Text;
        Debug.Log("NewRequestExchangeCode tempKey :" + tempKey);
        // CallBack is registered before the Java call is made. The receiver GameObject name and
        // the method name GetResult2 are passed along as arguments.
        AndroidProxy.Instance.localCallBack2 = CallBack;


        AndroidObject.Instance.JO.Call("NewRequestExchangeCode", AndroidProxy.Instance.gameObject.name, "GetResult2", tempKey);
    }

    /// <summary>
    /// Only the strings "0" to "4" do anything. Any other result falls into default and leaves the
    /// box unchanged.
    /// </summary>
    public void CallBack(string result)
    {
        Debug.Log("NewRequestExchangeCode result " + result);

        switch (result)
        {
            case "0":           //无效
                // The award panel is turned off and the hint is scheduled to fade out after 0.8 s.
                ShowDisableKeyHint();
                Award.gameObject.SetActive(false);
                StartCoroutine(HideDisableKeyHintIE());
                break;
            case "1":           //获得5000金币

    

                // Each success case hides the hint and shows the reward panel matching the result
                // number. It raises the dialog camera and backdrop above this box, then adds the
                // items and saves right away.
                HideDisableKeyHint();
                setAwardShow(1);
                Award.gameObject.SetActive(true);

                DialogCameraLayerControl.Instance.SetEventLayer(DialogCameraLayerControl.DialogEventLayer.SecondDialog);
                BlackBGControl.Instance.ShowBlackBG(29, 0f, 0.7f, EventLayer.Dialog);
                PlayerData.Instance.AddItemNum(PlayerData.ItemType.Coin, 5000);
                PlayerData.Instance.SaveData();
                break;
            case "2":           //获得8000金币

                HideDisableKeyHint();
                setAwardShow(2);
                Award.gameObject.SetActive(true);
                DialogCameraLayerControl.Instance.SetEventLayer(DialogCameraLayerControl.DialogEventLayer.SecondDialog);
                BlackBGControl.Instance.ShowBlackBG(29, 0f, 0.7f, EventLayer.Dialog);

                PlayerData.Instance.AddItemNum(PlayerData.ItemType.Coin, 8000);
                PlayerData.Instance.SaveData();

                break;
            case "3":           //获得3个磁铁+2个护盾
                HideDisableKeyHint();
                setAwardShow(3);
                Award.gameObject.SetActive(true);
                DialogCameraLayerControl.Instance.SetEventLayer(DialogCameraLayerControl.DialogEventLayer.SecondDialog);
                BlackBGControl.Instance.ShowBlackBG(29, 0f, 0.7f, EventLayer.Dialog);

                PlayerData.Instance.AddItemNum(PlayerData.ItemType.Magnet, 3);
                PlayerData.Instance.AddItemNum(PlayerData.ItemType.ProtectShield, 2);
                PlayerData.Instance.SaveData();

                break;
            case "4":           //获得50个钻石
                HideDisableKeyHint();
                setAwardShow(4);
                Award.gameObject.SetActive(true);
                DialogCameraLayerControl.Instance.SetEventLayer(DialogCameraLayerControl.DialogEventLayer.SecondDialog);
                BlackBGControl.Instance.ShowBlackBG(29, 0f, 0.7f, EventLayer.Dialog);

                PlayerData.Instance.AddItemNum(PlayerData.ItemType.Jewel, 50);
                PlayerData.Instance.SaveData();

                break;
            default:
                break;
        }
    }

    /// <summary>
    /// All four panels are deactivated first so at most one is shown. An index outside 1–4 leaves
    /// all of them hidden.
    /// </summary>
    public void setAwardShow(int index)
    {
        reward1.gameObject.SetActive(false);
        reward2.gameObject.SetActive(false);
        reward3.gameObject.SetActive(false);
        reward4.gameObject.SetActive(false);

        switch (index)
        {
            case 1:
                reward1.gameObject.SetActive(true);
                break;
            case 2:
                reward2.gameObject.SetActive(true);
                break;
            case 3:
                reward3.gameObject.SetActive(true);
                break;
            case 4:
                reward4.gameObject.SetActive(true);
                break;
        }
    }


    /// <summary>
    /// Undoes CallBack's layering by returning the event layer and dialog camera to Dialog and
    /// re-showing the backdrop at depth 19 on the UI layer. The redemption box itself stays open.
    /// </summary>
    void GetAwardOnClick()
    {
        ButtonOnClickEventCollectTool.CollectButtonOnClickEvent();

        Award.gameObject.SetActive(false);
        EventLayerController.Instance.SetEventLayer(EventLayer.Dialog);
        DialogCameraLayerControl.Instance.SetEventLayer(DialogCameraLayerControl.DialogEventLayer.Dialog);

        BlackBGControl.Instance.ShowBlackBG(19, 0f, 0.5f, EventLayer.UI);
    }


    #endregion


    /// <summary>
    /// Accepts only lowercase ASCII letters and digits. Uppercase letters, spaces and punctuation
    /// return false.
    /// </summary>
    bool CheckInputWordIsOK(char word)
    {
        if (word >= 'a' && word <= 'z')
        {
            return true;
        }
        else if(word >= '0' && word <= '9')
        {
            return true;
        }
        return false;

    }
}
