using UnityEngine;

//模式界面上的倒计时: seconds shown as h:mm:ss, the label hidden at zero or below
public class ModelInfo : MonoBehaviour
{
    public TextMesh timeSalerLabel;
    public TextMesh tryRoleLabel;

    public void setTimeSalerLabel(long seconds)
    {
        SetTime(timeSalerLabel, seconds);
    }

    public void setTryRoleTime(long seconds)
    {
        SetTime(tryRoleLabel, seconds);
    }

    void SetTime(TextMesh label, long seconds)
    {
        label.gameObject.SetActive(seconds > 0);
        label.text = string.Format("{0}:{1:D2}:{2:D2}", seconds / 3600, seconds / 60 % 60, seconds % 60);
    }
}
