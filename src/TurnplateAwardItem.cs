/*
 * A component whose Start method is empty and does nothing.
 */
using UnityEngine;
using DG.Tweening;

public class TurnplateAwardItem : MonoBehaviour
{
    void Start()
    {

    }
}
