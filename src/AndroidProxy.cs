using System;
using UnityEngine;

//the Android side answers this object by its name
public class AndroidProxy : MonoBehaviour
{
    public static AndroidProxy Instance;
    public Action<string> localCallBack2;

    void Awake()
    {
        Instance = this;
    }

    public void GetResult2(string result)
    {
        localCallBack2(result);
    }
}
