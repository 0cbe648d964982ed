/*
 * Keeps a UnityPlayer Java object, created when the instance is constructed.
 */
using UnityEngine;

//the Android side
public class AndroidObject : SingletonBase<AndroidObject>
{
    public AndroidJavaObject JO = new AndroidJavaObject("com.unity3d.player.UnityPlayer");
}
