using UnityEngine;

//the component of the "UIScene/LoadingPage" prefab, made once per process
public class LoadingPage : MonoBehaviour
{
    public static LoadingPage Instance;
    public int minLevelStartCount;
    public int enterModelBoxCount;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }
}
