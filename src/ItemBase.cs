/*
 * Tags a scene object with the ItemType it stands for.
 */
using UnityEngine;

public class ItemBase : MonoBehaviour
{
    public ItemType itemType;
}
