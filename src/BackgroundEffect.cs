/*
 * Has no members; MenuScene adds it to UIBG for UIController.
 */
using UnityEngine;

public class BackgroundEffect : MonoBehaviour
{
}
