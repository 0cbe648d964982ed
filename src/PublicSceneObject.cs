/*
 * Raises AndroidBackKeyEvent on each Escape press while anything is subscribed.
 */
using System;
using UnityEngine;

public class PublicSceneObject : MonoBehaviour
{
    public static event Action AndroidBackKeyEvent;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && AndroidBackKeyEvent != null)
        {
            AndroidBackKeyEvent();
        }
    }
}
