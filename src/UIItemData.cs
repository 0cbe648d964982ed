/*
 * Writes a PlayerData item count, or any number passed to SetNumberText, into a TextMesh as plain
 * digits.
 */
using UnityEngine;

namespace Norneria
{
    public class UIItemData : MonoBehaviour
    {
        public TextMesh numberText;

        public void Init(PlayerData.ItemType type)
        {
            SetNumberText(PlayerData.Instance.GetItemNum(type));
        }

        public void SetNumberText(int num)
        {
            numberText.text = num.ToString();
        }
    }
}
