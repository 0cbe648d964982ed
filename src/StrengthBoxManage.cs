//=体力不足界面=: its items are BuySkillData rows 1 to 3, the hand walks their buy buttons
public class StrengthBoxManage : JoyHandBoxBase
{
    public static StrengthBoxManage Instance;
    public StrengthItem[] items;

    public override void Init()
    {
        Instance = this;
        buttons.Clear();
        for (int i = 0; i < items.Length; i++)
        {
            items[i].InitItem(this, int.Parse(BuySkillData.Instance.GetAddNum(i + 1)), int.Parse(BuySkillData.Instance.GetCost(i + 1)));
            buttons.Add(items[i].AddBtn);
        }
    }
}
